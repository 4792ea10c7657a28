/*
 * Creates a flow-document Paragraph with text, block, content and framework-content property sets,
 * a first-line indent, and an inlines collection of its Inline children.
 */
using System;
using System.Windows.Documents;
using System.Windows;

namespace valratia.plugin.net.bridge.UI {
    public class WPFParagraph {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8) {
            var par = new Paragraph();
            var imp = new V8ObjectImp(v8, par);
            new WPFTextElement<Paragraph>(imp, par, v8);
            new WPFBlock<Paragraph>(imp, par, v8);
            new WPFContentElement<Paragraph>(imp, par, v8);
            new WPFFrameworkContentElement<Paragraph>(imp, par, v8);
            // indent maps to TextIndent, so setting 16 offsets only the first line by 16
            // device-independent units.
            imp.Property("indent", delegate() { return par.TextIndent; }, delegate(dynamic i) { par.TextIndent = Convert.ToDouble(i); });
            Property.Collection<Inline>.Attach(imp, par.Inlines, "inlines", v8);
            return imp;
        }
    }
}
