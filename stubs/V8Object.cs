// Stand-in for the script host that loads the plugin: a script object whose members native code
// declares and answers through its V8Callback.
using System;
using System.Collections.Generic;

namespace valratia.plugin.net
{
    public class V8Object
    {
        private V8Callback m_callback;
        private object m_holder;
        private bool m_weak;
        private HashSet<string> m_methods = new HashSet<string>();
        private Dictionary<string, bool> m_properties = new Dictionary<string, bool>();
        private Dictionary<string, V8Object> m_attached = new Dictionary<string, V8Object>();
        private Dictionary<string, object> m_values = new Dictionary<string, object>();

        public void SetCallback(V8Callback callback) { m_callback = callback; }
        public V8Callback Callback() { return m_callback; }

        public void SetHolder(object holder) { m_holder = holder; }
        public object GetHolder() { return m_holder; }

        public void AddMethod(string name) { m_methods.Add(name); }
        public bool HasMethod(string name) { return m_methods.Contains(name); }

        public void AddProperty(string name, bool readOnly) { m_properties[name] = readOnly; }
        public bool HasProperty(string name) { return m_properties.ContainsKey(name); }
        public bool IsReadOnly(string name) { return m_properties.ContainsKey(name) && m_properties[name]; }

        /// <summary>
        /// A weak object may be collected by the engine once the script drops it.
        /// </summary>
        public void SetWeak(bool weak) { m_weak = weak; }

        public void Attach(string name, V8Object obj) { m_attached[name] = obj; }
        public V8Object Attached(string name)
        {
            V8Object obj;
            return m_attached.TryGetValue(name, out obj) ? obj : null;
        }

        /// <summary>
        /// A value that is a Func&lt;object[], object&gt; is a script method, which CallMethod runs.
        /// </summary>
        public void Set(string name, object value) { m_values[name] = value; }

        public object CallMethod(string name, Array parms)
        {
            object value;
            Func<object[], object> method;
            if (!m_values.TryGetValue(name, out value) || (method = value as Func<object[], object>) == null) {
                return null;
            }
            object[] args = new object[parms == null ? 0 : parms.Length];
            if (parms != null) {
                parms.CopyTo(args, 0);
            }
            return method(args);
        }
    }
}
