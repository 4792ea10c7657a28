// Stand-in for the script host that loads the plugin: the engine that makes script objects,
// keeps the global ones, logs, and binds progress reports.
using System;
using System.Collections.Generic;

namespace valratia.plugin.net
{
    public class V8
    {
        private bool m_async_setter;
        private Dictionary<string, V8Object> m_globals = new Dictionary<string, V8Object>();

        public V8Object CreateObject() { return new V8Object(); }

        public void Log(V8LogMessage level, string text)
        {
            Console.WriteLine(level + ": " + text);
        }

        public bool AsyncSetter() { return m_async_setter; }
        public void AsyncSetter(bool async) { m_async_setter = async; }

        public void Attach(string name, V8Object obj) { m_globals[name] = obj; }
        public V8Object Attached(string name)
        {
            V8Object obj;
            return m_globals.TryGetValue(name, out obj) ? obj : null;
        }

        public V8ProgressBinder BindProgress(V8ProgressCallbacks callbacks)
        {
            return new V8ProgressBinder(callbacks);
        }
    }

    /// <summary>
    /// Ties one V8ProgressCallbacks to the progress channels it is connected to.
    /// </summary>
    public class V8ProgressBinder
    {
        private static int s_last_id;
        private string m_id;
        private V8ProgressCallbacks m_callbacks;
        private HashSet<string> m_channels = new HashSet<string>();

        public V8ProgressBinder(V8ProgressCallbacks callbacks)
        {
            m_callbacks = callbacks;
            m_id = "progress-" + System.Threading.Interlocked.Increment(ref s_last_id);
        }

        public void Connect(string id) { m_channels.Add(id); }
        public void Disconnect(string id) { m_channels.Remove(id); }
        public string Id() { return m_id; }
    }
}
