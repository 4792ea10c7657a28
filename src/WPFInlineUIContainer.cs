/*
 * Creates an InlineUIContainer and its script object, adds the text-element, inline,
 * content-element and framework-content-element property sets, and exposes the container's Child
 * member.
 */
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI {
    public class WPFInlineUIContainer {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8) {
            var container = new InlineUIContainer();
            var imp = new V8ObjectImp(v8, container);
            new WPFTextElement<InlineUIContainer>(imp, container, v8);
            new WPFInline<InlineUIContainer>(imp, container, v8);
            new WPFContentElement<InlineUIContainer>(imp, container, v8);
            new WPFFrameworkContentElement<InlineUIContainer>(imp, container, v8);
            // The accessor gets the container and the member name Child, and the result is
            // published to script under the name child.
            Property.Base.Attach(imp, new Property.Accessor<object>(container, "Child"), "child", v8);
            return imp;
        }
    }
}
