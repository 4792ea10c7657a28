/*
 * Adds to a script wrapper the members shared by flow-document blocks: line height, border brush,
 * hyphenation, margin, padding, border thickness and text alignment. Each member reads from and
 * writes to the wrapped block directly.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFBlock<T> where T : System.Windows.Documents.Block
    {
        public WPFBlock(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("lineHeight", () =>
            {
                return e.LineHeight;
            }, (object h) =>
            {
                e.LineHeight = System.Convert.ToDouble(h);
            });
            o.Property("borderBrush", () =>
            {
                return WPFBrush.MakeBrush(e.BorderBrush, v8);
            }, (object b) =>
            {
                e.BorderBrush = WPFBrush.MakeBrush(b);
            });
            // "hypher" and "hyphenation" are two script names for the same IsHyphenationEnabled
            // flag. Both accept anything System.Convert.ToBoolean accepts, such as true or "True".
            o.Property("hypher", () =>
            {
                return e.IsHyphenationEnabled;
            }, (object h) =>
            {
                e.IsHyphenationEnabled = System.Convert.ToBoolean(h);
            });
            o.Property("hyphenation", () =>
            {
                return e.IsHyphenationEnabled;
            }, (object h) =>
            {
                e.IsHyphenationEnabled = System.Convert.ToBoolean(h);
            });
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(e, "Margin"), "margin", v8);
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(e, "Padding"), "padding", v8);
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(e, "BorderThickness"), "borderThickness", v8);
            Property.TextAlignment.Attach(o, new Property.Accessor<System.Windows.TextAlignment>(e, "TextAlignment"), "textAlignment", v8);
        }
    }
}
