/*
 * Lets script run a nested WPF message loop: Run pushes a DispatcherFrame and blocks until script
 * sets "continue" to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFDispatcherFrame
    {
        public static V8ObjectImp Create(V8 v8)
        {
            // Passing true makes the frame also end when the dispatcher is asked to shut down.
            DispatcherFrame frame = new DispatcherFrame(true);

            V8ObjectImp imp = new V8ObjectImp(v8, frame);
            imp.Property("continue",
                new V8ObjectImp.getter(() => { return frame.Continue; }),
                new V8ObjectImp.setter((object c) => { frame.Continue = Convert.ToBoolean(c); }));
            imp.Method("Run",
                new V8ObjectImp.method_m0(() =>
                {
                    // Control returns to script, with null, only after the frame has ended.
                    Dispatcher.PushFrame(frame);
                    return null;
                }));

            return imp;
        }
    }
}
