/*
 * Builds a script wrapper around a new BlockUIContainer, a flow-document block that hosts one UI
 * element, by layering on members from the framework content element, block, text element and
 * content element binders.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFBlockUIContainer
    {
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Documents.BlockUIContainer e = new System.Windows.Documents.BlockUIContainer();
            var o = new V8ObjectImp(v8, e);
            new WPFFrameworkContentElement<System.Windows.Documents.BlockUIContainer>(o, e, v8);
            new WPFBlock<System.Windows.Documents.BlockUIContainer>(o, e, v8);
            new WPFTextElement<System.Windows.Documents.BlockUIContainer>(o, e, v8);
            new WPFContentElement<System.Windows.Documents.BlockUIContainer>(o, e, v8);

            // "child" reads and writes the container's hosted element through a generic accessor.
            Property.Base.Attach(o, new Property.Accessor<object>(e, "Child"), "child", v8);
            return o;
        }
    }
}
