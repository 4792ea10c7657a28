/*
 * Gives a script wrapper of an anchored block the members it adds over a plain block: its "blocks"
 * child collection, "borderThickness" and "borderBrush". The brush is read back as a wrapper
 * through WPFBrush.MakeBrush and written from a wrapper or a color string.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFAnchoredBlock<T> where T : System.Windows.Documents.AnchoredBlock
    {
        public WPFAnchoredBlock(V8ObjectImp o, T e, V8 v8)
        {
            Property.Collection<System.Windows.Documents.Block>.Attach(o, e.Blocks, "blocks", v8);
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(e, "BorderThickness"), "borderThickness", v8);
            o.Property("borderBrush", () =>
            {
                return WPFBrush.MakeBrush(e.BorderBrush, v8);
            }, (object b) =>
            {
                e.BorderBrush = WPFBrush.MakeBrush(b);
            });
        }
    }
}
