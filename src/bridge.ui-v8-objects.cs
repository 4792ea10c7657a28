/*
 * Bridges script-side objects to WPF objects that live on the UI thread. V8ObjectImp creates a
 * V8Object, gives it a V8CallbackImp, and registers itself as that object's holder, while it keeps
 * the WPF element as its own holder and tags the element back through V8ObjectAttached. Each
 * method or property it registers goes both to the V8Object, which learns the name, and to
 * V8CallbackImp, which stores the delegate. On a call from script, V8CallbackImp unwraps V8Object
 * arguments to their holders, runs the delegate on InitUI.dispatcher unless the name is marked
 * direct, and turns a V8ObjectImp result back into its V8Object. While InitUI.dispatcher is null,
 * every entry point returns null or does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Runtime.Serialization.Formatters.Binary;

namespace valratia.plugin.net.bridge.UI
{
    /// \ingroup bridge_ui bridge.ui-v8-callback-imp.cs
    /// Encapsulate u8 object and callback.
    ///
    public class V8CallbackImp : V8Callback
    {
        // all interface functions guarded with GUI dispatcher callback - to prevent function access
        // from other threads.

        /* call  v8 Method() function.
         * args
         * 0 - name (to instance), 
         * (1-5) - 'method()' arguments.
         * result
         * any value. if not equal to V8::NotResult function will be ignored
         * */
        object V8Callback.Method(string name, object p1, object p2, object p3, object p4, object p5)
        {
            // InitUI.dispatcher is null before StartUI has run and after Shutdown, so a call at
            // those times returns null without looking up the name.
            if (InitUI.dispatcher == null) {
                return null;
            }

            // An unknown name also yields null.
            if (m_callbacks.ContainsKey(name))
            {
                object res = null;
                try {
                    // Names marked through SetDirect skip the dispatcher and run on the calling
                    // thread. All other names go through a synchronous Invoke, so the caller
                    // blocks until the UI thread has run the callback and set res.
                    if (!m_direct_calls.Contains(name)) {
                        InitUI.dispatcher.Invoke(new Action(() =>
                        {
                            try {
                                // Each argument passes through v82o. A script object therefore
                                // arrives as its holder, which for objects built by V8ObjectImp is
                                // the wrapper itself.
                                res = m_callbacks[name](v82o(p1), v82o(p2), v82o(p3), v82o(p4), v82o(p5));
                            }
                            catch (Exception e)
                            {
                                // A throwing callback is logged and leaves res null, so the script
                                // receives null.
                                m_v8.Log(V8LogMessage.Warning, "V8Callback.Method: " + name + ": Exception handled: " + e.Message.ToString());
                            }
                        }));
                    }
                    else {
                        // Direct calls have no inner handler, so their exceptions reach the outer
                        // catch below, which logs them the same way.
                        res = m_callbacks[name](v82o(p1), v82o(p2), v82o(p3), v82o(p4), v82o(p5));
                    }
                }
                catch (Exception e)
                {
                    // Also covers a failure of Invoke itself.
                    m_v8.Log(V8LogMessage.Warning, "V8Callback.Method: " + name + ": Exception handled: " + e.Message.ToString());
                }
                // extract V8 objects from result
                return o2v8(res);
            }
            return null;
        }

        /* return a V8 property */
        object V8Callback.Get(string name)
        {
            // Unlike Method, this checks the name before the dispatcher, but both checks end in
            // null.
            if (m_getters.ContainsKey(name))
            {
                object res = null;
                if (InitUI.dispatcher == null) {
                    return res;
                }

                try
                {
                    // Getters always run on the UI thread through a blocking Invoke, and SetDirect
                    // has no effect on them.
                    InitUI.dispatcher.Invoke(new Action(() =>
                    {
                        try {
                            res = m_getters[name]();
                        } catch (Exception e) {
                            m_v8.Log(V8LogMessage.Warning, "V8Callback.Get: " + name + ": Exception handled: " + e.Message.ToString());
                        }
                    }));
                } catch (Exception e)
                {
                    m_v8.Log(V8LogMessage.Warning, "V8Callback.Get: " + name + ": Exception handled: " + e.Message.ToString());
                }
                // extract V8 objects from result
                return o2v8(res);
            }
            return null;
        }
        void V8Callback.Set(string name, object value)
        {
            if (InitUI.dispatcher == null) {
                return;
            }
            // The action is built before the name check but invoked only when a setter is
            // registered. When it runs, it looks the setter up again and unwraps the value with
            // v82o.
            Action set_value = new Action(() => { try { m_setters[name](v82o(value)); } catch (Exception e) { m_v8.Log(V8LogMessage.Warning, "V8Callback.Set: " + name + ": Exception handled: " + e.Message.ToString()); } });
            // Writing to a name without a setter, such as one registered read-only, is silently
            // ignored.
            if (m_setters.ContainsKey(name))
            {
                try {
                    // When the V8 side requests asynchronous setters, BeginInvoke queues the
                    // action and returns at once. Otherwise Invoke blocks until the setter has
                    // finished. In both cases exceptions inside the setter are logged by set_value
                    // itself.
                    if (m_v8.AsyncSetter()) { InitUI.dispatcher.BeginInvoke(set_value); }
                    else { InitUI.dispatcher.Invoke(set_value); }
                } catch (Exception e) {
                    m_v8.Log(V8LogMessage.Warning, "V8Callback.Set: " + name + ": Exception handled: " + e.Message.ToString());
                }
            }
        }

        void V8Callback.Detach()
        {
            if (InitUI.dispatcher == null) {
                return;
            }
            // m_detach is set by V8ObjectImp.AttachWeak to OnDetach, which then runs synchronously
            // on the UI thread.
            if (m_detach != null) {
                InitUI.dispatcher.Invoke(new Action(() =>
                {
                    try {
                        m_detach();
                    } catch (Exception e) {
                        m_v8.Log(V8LogMessage.Warning, "V8Callback.Detach: Exception handled: " + e.Message.ToString());
                    }
                }));
            }
        }

        /* interface to V8 */

        // adds a method callback
        public delegate object method_t(object p1, object p2, object p3, object p4, object p5);
        /// <summary>
        /// The first registration wins: a second AddMethod with the same name is logged and
        /// dropped, and the earlier delegate stays in force. A null name makes the dictionary
        /// throw, and the catch logs that.
        /// </summary>
        public void AddMethod(string name, method_t meth)
        {
            try {
                if (!m_callbacks.ContainsKey(name))
                {
                    m_callbacks.Add(name, meth);
                } 
                else { m_v8.Log(V8LogMessage.Warning, "AddMethod: " + name + ": Method exists. Ignore second request"); }
            }
            catch (Exception e)
            {
                m_v8.Log(V8LogMessage.Warning, "AddMethod: " + name + ": Exception handled: "+e.Message.ToString());
                m_v8.Log(V8LogMessage.Warning, "  AddMethod request ignored");
            }
        }
        
        // adds a property callback
        public delegate object getter_t();
        public delegate void   setter_t(object value);
        /// <summary>
        /// Getter and setter are registered independently. A duplicate getter is ignored while its
        /// setter can still be added, and passing no setter leaves the name readable only.
        /// </summary>
        public void AddProperty(string name, getter_t get, setter_t set = null)
        {
            try {
                if (!m_getters.ContainsKey(name))
                {
                    m_getters.Add(name, get);
                }
                else
                {
                    m_v8.Log(V8LogMessage.Warning, "AddProperty Getter: " + name + ": Property exists. Ignore second request");
                }
                if (set != null) {
                    if (!m_setters.ContainsKey(name)) {
                        m_setters.Add(name, set);
                    }
                    else {
                        m_v8.Log(V8LogMessage.Warning, "AddProperty Setter: " + name + ": Property exists. Ignore second request");
                    }
                }
            }
            catch (Exception e)
            {
                m_v8.Log(V8LogMessage.Warning, "AddMethod: " + name + ": Exception handled: " + e.Message.ToString());
                m_v8.Log(V8LogMessage.Warning, "  AddMethod request ignored");
            }
        }

        // set() result is dicarded. Method execude in plugin diectrly
        public void SetDirect(string name) { m_direct_calls.Add(name); }

        // atache detach function
        public delegate void detach_t();
        /// <summary>
        /// Only one detach handler is kept, so a later call replaces the earlier one.
        /// </summary>
        public void AddDetach(detach_t d) { m_detach = d; }

        public V8CallbackImp(V8 v8) { m_v8 = v8; }

        /// <summary>
        /// Turns a V8ObjectImp result into the V8Object the script knows. Anything else, including
        /// null and values that fail the cast, is returned unchanged.
        /// </summary>
        private object o2v8(object o)
        {
            try {
                V8ObjectImp v = (V8ObjectImp)o;
                if (v != null) { return v.Base(); }
            } catch (Exception) { }
            return o;
        }
        /// <summary>
        /// The reverse of o2v8: a V8Object argument becomes its holder. Other values fail the cast
        /// and pass through as given.
        /// </summary>
        private object v82o(object v8)
        {
            try {
                V8Object v = (V8Object)v8;
                if (v8 != null) { return v.GetHolder(); }
            } catch (Exception) { }
            return v8;
        }
        protected V8                                        m_v8;
        protected detach_t                                  m_detach;
        /// <summary>
        /// The three maps and the set below are keyed by script-visible name. They are filled
        /// during setup and read from the dispatcher thread or, for direct calls, the calling
        /// thread.
        /// </summary>
        private System.Collections.Generic.Dictionary<string,method_t>             m_callbacks = new System.Collections.Generic.Dictionary<string,method_t>();
        private System.Collections.Generic.Dictionary<string,getter_t>             m_getters = new System.Collections.Generic.Dictionary<string,getter_t>();
        private System.Collections.Generic.Dictionary<string,setter_t>             m_setters = new System.Collections.Generic.Dictionary<string,setter_t>();
        /// <summary>
        /// Names whose Method calls bypass the dispatcher. HashSet ignores repeated additions.
        /// </summary>
        private HashSet<string>                             m_direct_calls = new HashSet<string>();
    }

    /// \ingoup bridge_ui bridge.ui-v8-object-imp.cs
    /// Intermediate
    ///
    public class V8ObjectImp
    {
        /// <summary>
        /// Delegate shapes for 0 to 5 arguments. Each Method overload adapts its shape to the
        /// five-argument method_t.
        /// </summary>
        public delegate object method_m0();
        public delegate object method_m1(object p1);
        public delegate object method_m2(object p1, object p2);
        public delegate object method_m3(object p1, object p2, object p3);
        public delegate object method_m4(object p1, object p2, object p3, object p4);
        public delegate object method_m5(object p1, object p2, object p3, object p4, object p5);
        public delegate object getter();
        public delegate void   setter(object value);
        
        /// <summary>
        /// Gives every wrapped object a write-only weak flag: reading it yields null, and writing
        /// converts the value to bool and passes it to V8Object.SetWeak while m_base is still set.
        /// </summary>
        protected void AttachWeak()
        {
            const string weak = "weak";
            m_callback.AddProperty(weak, 
                                   () => null, 
                                   (w) => { bool v = Convert.ToBoolean(w);
                                            if (m_base != null) { m_base.SetWeak(v); }
            });
            // False here matches the convention used by Property, where the flag is true only when
            // no setter exists.
            m_base.AddProperty(weak, false);
            // Makes OnDetach the cleanup that V8CallbackImp.Detach runs on the UI thread.
            m_callback.AddDetach(OnDetach);
        }

        protected V8CallbackImp                        m_callback;
        protected V8Object                             m_base;
        protected object                               m_holder;
        protected V8                                   m_v8;

        /// <summary>
        /// Constructor without a holder. GetHolder returns null until SetHolder is called, and
        /// until then OnDetach clears nothing.
        /// </summary>
        public V8ObjectImp(V8 v8)
        {
            m_v8 = v8;
            m_base = v8.CreateObject();
            m_callback = new V8CallbackImp(v8);
            // Callback first, then holder: the V8Object's holder is this wrapper, and that is what
            // v82o hands to callbacks.
            m_base.SetCallback(m_callback);
            m_base.SetHolder(this);
            AttachWeak();
        }

        public V8ObjectImp(V8 v8, object holder)
        {
            m_v8 = v8;
            m_base = v8.CreateObject();
            m_callback = new V8CallbackImp(v8);
            m_base.SetCallback(m_callback);
            m_base.SetHolder(this);
            // Stores the WPF object and, when it is a DependencyObject, tags it with this wrapper.
            SetHolder(holder);
            // AttachWeak uses m_base and m_callback, so it runs after both exist.
            AttachWeak();
        }

        public void Set(string name, object val)
        {
            // Becomes a no-op once OnDetach has cleared m_base.
            if (m_base != null) { m_base.Set(name, val); }
        }
        
        public void Attach(string name, V8ObjectImp obj)
        {
            // Links another wrapper's V8Object under the given name.
            if (m_base != null) { m_base.Attach(name, obj.m_base); }
        }

        public void Property(string name, getter get, setter set=null)
        {
            if (m_base != null) {
                // Declares the name on the V8Object, passing true when no setter is given.
                m_base.AddProperty(name, set == null);
            }

            if (m_callback != null) {
                // Stores lambdas that call the supplied get and set delegates when V8CallbackImp
                // invokes them.
                m_callback.AddProperty(name, 
                                     () => get(), 
                    (v) => set(v)
                );
            }
        }

        public void Method(string name, method_m0 m)
        {
            if (m_base != null) { m_base.AddMethod(name); }
            // Extra script arguments are dropped by each overload. For example, calling a
            // one-argument method with three values passes only the first.
            m_callback.AddMethod(name, 
                                (a,b,c,d,e) => m());
        }
        
        public void Method(string name, method_m1 m)
        {
            if (m_base != null) { m_base.AddMethod(name); }
            
            if (m_callback != null) {
                m_callback.AddMethod(name, 
                                    (p1,p2,p3,p4,p5) => m(p1));
            }
        }
        public void Method(string name, method_m2 m)
        {
            if (m_base != null) { m_base.AddMethod(name); }
            
            if (m_callback != null) {
                m_callback.AddMethod(name, 
                                    (p1,p2,p3,p4,p5) => m(p1, p2));
            }
        }
        public void Method(string name, method_m3 m)
        {
            if (m_base != null) { m_base.AddMethod(name); }
            
            if (m_callback != null) {
                m_callback.AddMethod(name, 
                                    (p1,p2,p3,p4,p5) => m(p1, p2, p3));
            }
        }
        public void Method(string name, method_m4 m)
        {
            if (m_base != null) { m_base.AddMethod(name); }
            
            if (m_callback != null) {
                m_callback.AddMethod(name, 
                                    (p1,p2,p3,p4,p5) => m(p1, p2, p3, p4));
            }
        }
        public void Method(string name, method_m5 m)
        {
            if (m_base != null) { m_base.AddMethod(name); }
            
            if (m_callback != null) {
                m_callback.AddMethod(name, 
                                    (p1, p2, p3, p4, p5) => m(p1, p2, p3, p4, p5));
            }
        }
        // p do not expected from GUI thread - function executed in plugin thread
        // plugin execution context may change the function result.
        // The function may used for change a wpf object content
        // Deprecated to use with ajax function (while all latter expectes p value).
        // The method is supported for historical reasons to support existent modules and 
        // to prevent massive modification to support VALRATIA unification requirements of 
        // the ajax style callbacks.
        // Deprecated
        public void SetDirectMethod(string name) {
            // Marks the name so that V8CallbackImp.Method runs its callback on the calling thread.
            if (m_callback != null) { m_callback.SetDirect(name); }
        }
        
        /// <summary>
        /// The script-side object, or null after OnDetach.
        /// </summary>
        public V8Object Base() { return m_base; }
        
        /// <summary>
        /// The wrapped WPF object, or null after OnDetach.
        /// </summary>
        public object GetHolder() { return m_holder; }
        public void SetHolder(object h)
        {
            m_holder = h;
            // attach holder to object. cannot call ancestor's attach as 'this' is V8ObjectImp
            try {
                // The cast throws for a holder that is not a DependencyObject, and the catch
                // swallows it. Such holders are stored but not tagged.
                DependencyObject elem = (DependencyObject)h;
                if (elem != null) {
                    V8ObjectAttached.Attach(elem, this);
                }
            } catch(Exception) {}
        }

        public object CallMethod(string name, System.Array parms)
        {
            if (m_base == null) { return null; }
            // Forwards to the V8Object and returns null once OnDetach has cleared it.
            return m_base.CallMethod(name, parms);
        }
        
        protected void OnDetach()
        {
            // Runs only when a holder was set. It removes the attached tag from the element, then
            // drops the base, holder and callback references, so later Set, Attach and CallMethod
            // calls do nothing.
            if (m_holder != null)
            {
                V8ObjectAttached.Clear(m_holder);
                m_base = null;
                m_holder = null;
                m_callback = null;
            }
        }
    }
}
