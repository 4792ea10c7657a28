/*
 * Creates a script wrapper for a new Border, giving it the framework element members plus its
 * brushes, padding, border thickness, corner radius and single child.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFBorder
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.Border b = new System.Windows.Controls.Border();
            var o = new V8ObjectImp(v8, b);
            new WPFFrameworkElement<System.Windows.Controls.Border>(o, b, v8);
            // Brushes are read back as wrappers through WPFBrush.MakeBrush and are written from a
            // wrapper or a color string.
            o.Property("borderBrush", () =>
            {
                return WPFBrush.MakeBrush(b.BorderBrush, v8);
            }, (object val) =>
            {
                b.BorderBrush = WPFBrush.MakeBrush(val);
            });
            o.Property("background", () =>
            {
                return WPFBrush.MakeBrush(b.Background, v8);
            }, (object val) =>
            {
                b.Background = WPFBrush.MakeBrush(val);
            });
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(b, "Padding"), "padding", v8);
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(b, "BorderThickness"), "borderThickness", v8);
            Property.CornerRadius.Attach(o, new Property.Accessor<System.Windows.CornerRadius>(b, "CornerRadius"), "cornerRadius", v8);
            // Reading "child" returns the wrapper already attached to the child element if there
            // is one, and otherwise a new wrapper around it. With no child, it returns null.
            o.Property("child", () =>
            {
                if (b.Child != null)
                {
                    var child = V8ObjectAttached.Get(b.Child);
                    if (child == null)
                    {
                        child = new V8ObjectImp(v8, b.Child);
                    }
                    return child;
                }
                return null;
            }, (object c) =>
            {
                // The setter expects a wrapper whose holder is a UIElement. Any other value makes
                // a cast throw, and the empty catch then leaves Child as it was. Null also leaves
                // Child unchanged.
                try
                {
                    V8ObjectImp v8o = (V8ObjectImp)c;
                    if (v8o != null)
                    {
                        b.Child = (System.Windows.UIElement)v8o.GetHolder();
                    }
                }
                catch (System.Exception)
                {
                }
            });
            return o;
        }
    }
}
