/*
 * Creates script wrappers for Canvas panels and offers static helpers that place a wrapped element
 * by setting its Top, Bottom, Left or Right canvas value. Each helper takes the element's wrapper
 * and a number and returns null to the script. A helper does nothing when the wrapper or its
 * holder is null.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFCanvas
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.Canvas canvas = new System.Windows.Controls.Canvas();
            var o = new V8ObjectImp(v8, canvas);
            new WPFFrameworkElement<System.Windows.Controls.Canvas>(o, canvas, v8);
            new WPFPanel<System.Windows.Controls.Canvas>(o, canvas, v8);
            return o;
        }

        /// <summary>
        /// n is converted with Convert.ToInt32, which rounds to the nearest integer and rounds
        /// halves to even, so 10.5 becomes 10 and 11.5 becomes 12. The value takes effect only
        /// while the element's parent is a Canvas.
        /// </summary>
        public static object SetTop(object c, object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                System.Windows.UIElement ue = (System.Windows.UIElement)o.GetHolder();
                if (ue != null)
                {
                    System.Windows.Controls.Canvas.SetTop(ue, System.Convert.ToInt32(n));
                }
            }
            return null;
        }

        /// <summary>
        /// Works like SetTop but measures from the canvas's bottom edge. When both Top and Bottom
        /// are set, WPF positions the element by Top.
        /// </summary>
        public static object SetBottom(object c, object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                System.Windows.UIElement ue = (System.Windows.UIElement)o.GetHolder();
                if (ue != null)
                {
                    System.Windows.Controls.Canvas.SetBottom(ue, System.Convert.ToInt32(n));
                }
            }
            return null;
        }

        public static object SetLeft(object c, object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                System.Windows.UIElement ue = (System.Windows.UIElement)o.GetHolder();
                if (ue != null)
                {
                    System.Windows.Controls.Canvas.SetLeft(ue, System.Convert.ToInt32(n));
                }
            }
            return null;
        }

        public static object SetRight(object c, object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                System.Windows.UIElement ue = (System.Windows.UIElement)o.GetHolder();
                if (ue != null)
                {
                    System.Windows.Controls.Canvas.SetRight(ue, System.Convert.ToInt32(n));
                }
            }
            return null;
        }
    }
}
