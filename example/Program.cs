using System;
using System.Threading;
using valratia.plugin.net;
using valratia.plugin.net.bridge.UI;

namespace Example
{
    /// <summary>
    /// Plays the script host: starts the plugin, then, as a script would, shows a window with a
    /// text and a button through the "WPF" object, waits for a click or a close, and shuts down.
    /// </summary>
    class Program
    {
        static object Call(V8Object o, string method, object arg)
        {
            return o.Callback().Method(method, arg, null, null, null, null);
        }

        static void Main()
        {
            V8 host = new V8();
            InitUI.Start(host);
            InitUI.StartUI();
            V8Object wpf = host.Attached("WPF");

            V8Object window = (V8Object)Call(wpf, "Window", null);
            window.Callback().Set("title", "Example");
            V8Object panel = (V8Object)Call(wpf, "StackPanel", null);
            V8Object text = (V8Object)Call(wpf, "TextBlock", null);
            text.Callback().Set("text", "Hello from the plugin.");
            V8Object button = (V8Object)Call(wpf, "Button", null);
            button.Callback().Set("content", "Close");
            Call(panel.Attached("children"), "Add", text);
            Call(panel.Attached("children"), "Add", button);
            window.Callback().Set("content", panel);

            // Script methods run on the UI thread, so they only signal this thread.
            ManualResetEvent done = new ManualResetEvent(false);
            Func<object[], object> signal = (args) => { done.Set(); return null; };
            button.Set("clicked", signal);
            window.Set("closing", signal);

            window.Callback().Set("visibility", "visible");
            done.WaitOne();
            Call(wpf, "Shutdown", null);
        }
    }
}
