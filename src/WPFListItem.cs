/*
 * Creates a flow-document ListItem with text, content and framework-content property sets, and
 * exposes its Blocks as a blocks collection.
 */
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI {
    public class WPFListItem {
        public static V8ObjectImp Create(V8 v8) {
            var li = new ListItem();
            var imp = new V8ObjectImp(v8, li);
            new WPFTextElement<ListItem>(imp, li, v8);
            new WPFContentElement<ListItem>(imp, li, v8);
            new WPFFrameworkContentElement<ListItem>(imp, li, v8);
            Property.Collection<Block>.Attach(imp, li.Blocks, "blocks", v8);
            return imp;
        }
    }
}
