/*
 * Adds to a control's wrapper the members common to all controls: brushes, padding, content
 * alignment, tab order, font settings and border thickness. It also forwards double-clicks to the
 * script. The button, combo box, menu and other Create methods apply it alongside their other
 * binders.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFControl<T> where T : System.Windows.Controls.Control
    {
        public WPFControl(V8ObjectImp o, T e, V8 v8)
        {
            // Brushes go through WPFBrush.MakeBrush: reads give a brush wrapper, and writes take a
            // wrapper or a color string such as "White".
            o.Property("borderBrush", () =>
            {
                return WPFBrush.MakeBrush(e.BorderBrush, v8);
            }, (object b) =>
            {
                e.BorderBrush = WPFBrush.MakeBrush(b);
            });
            o.Property("background", () =>
            {
                return WPFBrush.MakeBrush(e.Background, v8);
            }, (object b) =>
            {
                e.Background = WPFBrush.MakeBrush(b);
            });
            o.Property("foreground", () =>
            {
                return WPFBrush.MakeBrush(e.Foreground, v8);
            }, (object b) =>
            {
                e.Foreground = WPFBrush.MakeBrush(b);
            });
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(e, "Padding"), "padding", v8);
            // Each content alignment is bound twice, under a long name and a short alias, and both
            // names write the same control property.
            Property.HorizontalAlignment.Attach(o, new Property.Accessor<System.Windows.HorizontalAlignment>(e, "HorizontalContentAlignment"), "horizontalContentAlignment");
            Property.VerticalAlignment.Attach(o, new Property.Accessor<System.Windows.VerticalAlignment>(e, "VerticalContentAlignment"), "verticalContentAlignment");
            Property.HorizontalAlignment.Attach(o, new Property.Accessor<System.Windows.HorizontalAlignment>(e, "HorizontalContentAlignment"), "hContentAlign");
            Property.VerticalAlignment.Attach(o, new Property.Accessor<System.Windows.VerticalAlignment>(e, "VerticalContentAlignment"), "vContentAlign");
            o.Property("tabIndex", () =>
            {
                return e.TabIndex;
            }, (object t) =>
            {
                e.TabIndex = System.Convert.ToInt32(t);
            });
            o.Property("tabStop", () =>
            {
                return e.IsTabStop;
            }, (object t) =>
            {
                e.IsTabStop = System.Convert.ToBoolean(t);
            });
            o.Property("fontSize", () =>
            {
                return e.FontSize;
            }, (object s) =>
            {
                e.FontSize = System.Convert.ToDouble(s);
            });
            // The getter returns the FontFamily object itself, while the setter builds one from a
            // string such as "Segoe UI" or a comma-separated fallback list.
            o.Property("fontFamily", () =>
            {
                return e.FontFamily;
            }, (object s) =>
            {
                e.FontFamily = new System.Windows.Media.FontFamily(s.ToString());
            });
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(e, "BorderThickness"), "borderThickness", v8);
            Property.FontStretch.Attach(o, new Property.Accessor<System.Windows.FontStretch>(e, "FontStretch"), "fontStretch", v8);
            Property.FontStyle.Attach(o, new Property.Accessor<System.Windows.FontStyle>(e, "FontStyle"), "fontStyle", v8);
            Property.FontWeight.Attach(o, new Property.Accessor<System.Windows.FontWeight>(e, "FontWeight"), "fontWeight", v8);
            // The result of the script's "mouseDoubleClick" method sets Handled. A result that
            // Convert.ToBoolean turns into true stops further routing of the event, and a null
            // result gives false.
            e.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler((System.Object sender, System.Windows.Input.MouseButtonEventArgs ev) =>
            {
                ev.Handled = System.Convert.ToBoolean(o.CallMethod("mouseDoubleClick", null));
            });
        }
    }
}
