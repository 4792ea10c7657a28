/*
 * Builds script wrappers for a FlowDocument and for a FlowDocumentScrollViewer that displays one.
 * The document wrapper exposes its block collection, hyphenation, line height and font settings.
 * The viewer wrapper exposes horizontal and vertical scroll-bar visibility, plus a "document"
 * property that converts in both directions between script wrappers and the WPF document object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFFlowDocument
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            FlowDocument doc = new FlowDocument();

            V8ObjectImp imp = new V8ObjectImp(v8, doc);
            new WPFFrameworkContentElement<FlowDocument>(imp, doc, v8);
            new WPFContentElement<FlowDocument>(imp, doc, v8);

            // Script reaches the document's Blocks collection as "blocks".
            UI.Property.Collection<Block>.Attach(imp, doc.Blocks, "blocks", v8);

            // "hypher" and "hyphenation" are two names for the same IsHyphenationEnabled flag.
            imp.Property("hypher",
                      new V8ObjectImp.getter(() => { return doc.IsHyphenationEnabled; }),
                      new V8ObjectImp.setter((object h) => { doc.IsHyphenationEnabled = Convert.ToBoolean(h); }));

            imp.Property("hyphenation",
                      new V8ObjectImp.getter(() => { return doc.IsHyphenationEnabled; }),
                      new V8ObjectImp.setter((object h) => { doc.IsHyphenationEnabled = Convert.ToBoolean(h); }));

            imp.Property("lineHeight",
                      new V8ObjectImp.getter(() => { return doc.LineHeight; }),
                      new V8ObjectImp.setter((object h) => { doc.LineHeight = Convert.ToDouble(h); }));

            imp.Property("fontSize",
                      new V8ObjectImp.getter(() => { return doc.FontSize; }),
                      new V8ObjectImp.setter((object s) => { doc.FontSize = Convert.ToDouble(s); }));

            // The getter hands back the FontFamily object itself, while the setter builds a new
            // FontFamily from the string form of whatever value script passes.
            imp.Property("fontFamily",
                      new V8ObjectImp.getter(() => { return doc.FontFamily; }),
                      new V8ObjectImp.setter((object s) => { doc.FontFamily = new FontFamily(s.ToString()); }));

            UI.Property.FontStyle.Attach(imp,
                new UI.Property.Accessor<FontStyle>(doc, "FontStyle"),
                "fontStyle",
                v8);

            UI.Property.FontWeight.Attach(imp,
                new UI.Property.Accessor<FontWeight>(doc, "FontWeight"),
                "fontWeight",
                v8);

            UI.Property.FontStretch.Attach(imp,
                new UI.Property.Accessor<FontStretch>(doc, "FontStretch"),
                "fontStretch",
                v8);

            return imp;
        }
    }

    public class WPFFlowDocumentScrollViewer
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            FlowDocumentScrollViewer scrollViewer = new FlowDocumentScrollViewer();

            V8ObjectImp imp = new V8ObjectImp(v8, scrollViewer);
            new WPFFrameworkElement<FlowDocumentScrollViewer>(imp, scrollViewer, v8);
            new WPFControl<FlowDocumentScrollViewer>(imp, scrollViewer, v8);

            // "hscroll" and "vscroll" map to the viewer's horizontal and vertical
            // ScrollBarVisibility.
            UI.Property.ScrollBarVisibility.Attach(imp,
                new UI.Property.Accessor<ScrollBarVisibility>(scrollViewer, "HorizontalScrollBarVisibility"),
                "hscroll");
            UI.Property.ScrollBarVisibility.Attach(imp,
                new UI.Property.Accessor<ScrollBarVisibility>(scrollViewer, "VerticalScrollBarVisibility"),
                "vscroll");

            imp.Property("document",
                new V8ObjectImp.getter(() =>
                {
                    // Reuses a wrapper already attached to the current document; otherwise the
                    // document is wrapped in a new V8ObjectImp.
                    V8ObjectImp obj = V8ObjectAttached.Get(scrollViewer.Document);
                    if (obj == null)
                    {
                        obj = new V8ObjectImp(v8, scrollViewer.Document);
                    }

                    return obj;
                }),
                new V8ObjectImp.setter((object d) =>
                {
                    // A V8ObjectImp is unwrapped to the FlowDocument it holds. A null value passes
                    // the cast but fails the check, so the document stays unchanged.
                    try
                    {
                        V8ObjectImp obj = (V8ObjectImp)d;
                        if(obj != null)
                        {
                            scrollViewer.Document = (FlowDocument)obj.GetHolder();
                        }
                    }
                    catch (Exception)
                    {
                        // Reached when d is not a V8ObjectImp or its holder is not a FlowDocument.
                        // d itself is then cast to FlowDocument, which throws again for any other
                        // type.
                        scrollViewer.Document = (FlowDocument)d;
                    }
                }));
              
            return imp;
        }
    }
}
