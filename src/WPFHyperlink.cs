/*
 * Builds a script wrapper for a Hyperlink with text, content and inline properties and a
 * navigation URI. A style setting switches between a shared flat style and the default, and
 * navigation requests are forwarded to a script "clicked" method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFHyperlink
    {
        protected V8 m_v8;
        /// <summary>
        /// Read once from a WPFFlatButton instance's resources and shared by every hyperlink.
        /// </summary>
        private static Style m_flat_style = (Style)new UI.WPFFlatButton().Resources["s_flatHyperlinkStyle"];
        /// <summary>
        /// Null, so assigning it clears the hyperlink's local style and WPF falls back to the
        /// default.
        /// </summary>
        private static Style m_default_style = null;

        public static V8ObjectImp Create(V8 v8)
        {
            Hyperlink hyper = new Hyperlink();
            V8ObjectImp imp = new V8ObjectImp(v8, hyper);


            new WPFTextElement<Hyperlink>(imp, hyper, v8);
            new WPFContentElement<Hyperlink>(imp, hyper, v8);
            UI.Property.Collection<Inline>.Attach(imp, hyper.Inlines, "inlines", v8);

            // The one-argument Uri constructor needs an absolute URI; a relative string throws a
            // UriFormatException.
            imp.Property("uri",
                new V8ObjectImp.getter(() => { return hyper.NavigateUri == null ? null : hyper.NavigateUri.ToString(); }),
                new V8ObjectImp.setter((object t) => { hyper.NavigateUri = new Uri(t.ToString()); }));

            // On each navigation request, script's "clicked" method is called with the URI as a
            // string and the target name.
            hyper.RequestNavigate +=
                         new RequestNavigateEventHandler((sender, e) =>
                         {
                             imp.CallMethod(
                                 "clicked",
                                 new object[]{ e.Uri.ToString(), e.Target });
                         });

            imp.Property("style",
                new V8ObjectImp.getter(() => { return hyper.Style; }),
                new V8ObjectImp.setter((object d) =>
                {
                    // Only "FlatStyle" selects the flat style; every other value, including null,
                    // restores the default.
                    switch(System.Convert.ToString(d))
                    {
                        case "FlatStyle":
                            hyper.Style = m_flat_style;
                            break;
                        case "DefaultStyle":
                            hyper.Style = m_default_style;
                            break;
                        default:
                            hyper.Style = m_default_style;
                            break;
                    }
                }));

            return imp;
        }
    }
}
