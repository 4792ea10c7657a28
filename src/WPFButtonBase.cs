namespace valratia.plugin.net.bridge.UI
{
    public class WPFButtonBase<T> where T : System.Windows.Controls.Primitives.ButtonBase
    {
        public WPFButtonBase(V8ObjectImp obj, T e, V8 v8)
        {
            obj.Property("command", () =>
            {
                if (e.Command != null)
                {
                    return new V8ObjectImp(v8, e.Command);
                }
                return null;
            }, (object c) =>
            {
                // A wrapped command object is assigned to Command. If a cast fails, the value itself
                // is taken as the command. Null leaves Command unchanged.
                try
                {
                    V8ObjectImp v8o = (V8ObjectImp)c;
                    if (v8o != null)
                    {
                        e.Command = (System.Windows.Input.ICommand)v8o.GetHolder();
                    }
                }
                catch (System.Exception)
                {
                    e.Command = (System.Windows.Input.ICommand)c;
                }
            });
            // Every click calls the script's clicked method with no arguments. Its return value is
            // ignored.
            e.Click += new System.Windows.RoutedEventHandler((System.Object sender, System.Windows.RoutedEventArgs ev) =>
            {
                obj.CallMethod("clicked", null);
            });
        }
    }
}
