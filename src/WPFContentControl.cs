namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// WPFContentControl
    /// </summary>
    public class WPFContentControl<T> where T : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// WPFContentControl
        /// </summary>
        public WPFContentControl(V8ObjectImp obj, T e, V8 v8)
        {
            // Reading returns the content's attached script object when one exists, and otherwise
            // a new wrapper.
            obj.Property("content", () =>
            {
                if (e.Content != null)
                {
                    V8ObjectImp r0 = V8ObjectAttached.Get(e.Content as System.Windows.DependencyObject);
                    if (r0 == null)
                    {
                        r0 = new V8ObjectImp(v8, e.Content);
                    }
                    return r0;
                }
                return null;
            }, (object c) =>
            {
                // A wrapped object stores the element it holds. A plain value such as a string
                // fails the cast and is stored as it is. Null leaves Content unchanged.
                try
                {
                    V8ObjectImp r0 = (V8ObjectImp)c;
                    if (r0 != null)
                    {
                        e.Content = r0.GetHolder();
                    }
                }
                catch (System.Exception)
                {
                    e.Content = c;
                }
            });
        }
    }
}
