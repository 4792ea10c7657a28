/*
 * Adds a "content" member to a content control's wrapper. Reading reuses the wrapper attached to
 * dependency-object content, or otherwise wraps the value anew. Writing stores a wrapper's holder;
 * a non-wrapper such as a string fails the cast and is stored as it is, and null leaves Content
 * unchanged.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFContentControl<T> where T : System.Windows.Controls.ContentControl
    {
        public WPFContentControl(V8ObjectImp obj, T e, V8 v8)
        {
            obj.Property("content", () =>
            {
                if (e.Content != null)
                {
                    V8ObjectImp content = V8ObjectAttached.Get(e.Content as System.Windows.DependencyObject);
                    if (content == null)
                    {
                        content = new V8ObjectImp(v8, e.Content);
                    }
                    return content;
                }
                return null;
            }, (object c) =>
            {
                try
                {
                    V8ObjectImp v8o = (V8ObjectImp)c;
                    if (v8o != null)
                    {
                        e.Content = v8o.GetHolder();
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
