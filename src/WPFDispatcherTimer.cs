/*
 * Wraps a DispatcherTimer that runs on InitUI.dispatcher at normal priority. The wrapper exposes
 * the timer's interval, Start and Stop, and calls the script's "tick" method each time the timer
 * fires.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFDispatcherTimer
    {
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, InitUI.dispatcher);
            var o = new V8ObjectImp(v8, timer);
            // "interval" and "timeout" are the same value in milliseconds: writing 1500 sets a
            // TimeSpan of 1.5 seconds, and reading truncates TotalMilliseconds to an int.
            o.Property("interval", () =>
            {
                return (int)timer.Interval.TotalMilliseconds;
            }, (object c) =>
            {
                timer.Interval = new System.TimeSpan(0, 0, 0, 0, System.Convert.ToInt32(c));
            });
            o.Property("timeout", () =>
            {
                return (int)timer.Interval.TotalMilliseconds;
            }, (object c) =>
            {
                timer.Interval = new System.TimeSpan(0, 0, 0, 0, System.Convert.ToInt32(c));
            });

            o.Method("Start", new V8ObjectImp.method_m0(() =>
            {
                timer.Start();
                return null;
            }));
            o.Method("Stop", new V8ObjectImp.method_m0(() =>
            {
                timer.Stop();
                return null;
            }));

            // Tick is raised through the dispatcher, so "tick" runs on that dispatcher's thread.
            timer.Tick += new System.EventHandler((System.Object sender, System.EventArgs ev) =>
            {
                o.CallMethod("tick", null);
            });
            return o;
        }
    }
}
