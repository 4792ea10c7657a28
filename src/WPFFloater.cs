/*
 * Wraps a new Floater for script, giving it text, content, anchored-block, framework-content and
 * inline properties from helper classes, plus a horizontalAlignment property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFFloater
    {
        public static V8ObjectImp Create(V8 v8)
        {
            Floater floater = new Floater();

            V8ObjectImp imp = new V8ObjectImp(v8, floater);
            new WPFTextElement<Floater>(imp, floater, v8);
            new WPFContentElement<Floater>(imp, floater, v8);
            new WPFAnchoredBlock<Floater>(imp, floater, v8);
            new WPFFrameworkContentElement<Floater>(imp, floater, v8);
            new WPFInline<Floater>(imp, floater, v8);

            // The accessor names the Floater's HorizontalAlignment property, which script sees as
            // "horizontalAlignment".
            UI.Property.HorizontalAlignment.Attach(imp,
                new UI.Property.Accessor<HorizontalAlignment>(floater, "HorizontalAlignment"),
                "horizontalAlignment");

            return imp;
        }
    }
}
