/*
 * Adds font and brush members to the script object of a document TextElement, each as a pair of
 * lambdas over the captured element, so the script reads and writes the element live.
 */
namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// The font and brush members that Run, Span, Paragraph, Table and the other document elements
    /// share, as WPFControl gives them to controls.
    /// </summary>
    public class WPFTextElement<T> where T : System.Windows.Documents.TextElement
    {
        public WPFTextElement(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("fontSize", () =>
            {
                return e.FontSize;
            }, (object s) =>
            {
                e.FontSize = System.Convert.ToDouble(s);
            });
            o.Property("fontFamily", () =>
            {
                // The getter returns the FontFamily object itself, while the setter builds a new
                // one from the value's text, so reads and writes do not use the same shape.
                return e.FontFamily;
            }, (object s) =>
            {
                e.FontFamily = new System.Windows.Media.FontFamily(s.ToString());
            });
            Property.FontStyle.Attach(o, new Property.Accessor<System.Windows.FontStyle>(e, "FontStyle"), "fontStyle", v8);
            Property.FontWeight.Attach(o, new Property.Accessor<System.Windows.FontWeight>(e, "FontWeight"), "fontWeight", v8);
            Property.FontStretch.Attach(o, new Property.Accessor<System.Windows.FontStretch>(e, "FontStretch"), "fontStretch", v8);
            o.Property("foreground", () =>
            {
                // Reading wraps the element's current brush for the engine; writing turns the
                // script's value back into a Brush through the other MakeBrush overload.
                return WPFBrush.MakeBrush(e.Foreground, v8);
            }, (object b) =>
            {
                e.Foreground = WPFBrush.MakeBrush(b);
            });
            o.Property("background", () =>
            {
                return WPFBrush.MakeBrush(e.Background, v8);
            }, (object b) =>
            {
                e.Background = WPFBrush.MakeBrush(b);
            });
        }
    }
}
