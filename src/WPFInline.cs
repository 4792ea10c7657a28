/*
 * Exposes an Inline's BaselineAlignment to script as a string and translates each of the eight
 * enum members in both directions.
 */
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI {
    public class WPFInline<T> where T: Inline {
        public WPFInline(V8ObjectImp o, T e, V8 v8) {
            // The getter returns the same names the setter accepts, so a value that is read can be
            // written back unchanged. Any other enum value reads as unknown.
            o.Property("baselineAlignment", delegate() {
                switch(e.BaselineAlignment) {
                case System.Windows.BaselineAlignment.Baseline:	return "baseline";
                case System.Windows.BaselineAlignment.Bottom:	return "bottom";
                case System.Windows.BaselineAlignment.Center:	return "center";
                case System.Windows.BaselineAlignment.Subscript:	return "subscript";
                case System.Windows.BaselineAlignment.Superscript:	return "superscript";
                case System.Windows.BaselineAlignment.TextBottom:	return "textBottom";
                case System.Windows.BaselineAlignment.TextTop:	return "textTop";
                case System.Windows.BaselineAlignment.Top:	return "top";
                default: return "unknown";
                }
            }, delegate(dynamic a) {
                // Matching is case-sensitive and unmatched text is ignored. For example, textTop
                // sets TextTop, while TextTop or middle leaves the alignment as it was, and no
                // error is raised.
                switch(a.ToString()) {
                case "baseline": e.BaselineAlignment = System.Windows.BaselineAlignment.Baseline; break;
                case "bottom": e.BaselineAlignment = System.Windows.BaselineAlignment.Bottom; break;
                case "center": e.BaselineAlignment = System.Windows.BaselineAlignment.Center; break;
                case "subscript": e.BaselineAlignment = System.Windows.BaselineAlignment.Subscript; break;
                case "superscript": e.BaselineAlignment = System.Windows.BaselineAlignment.Superscript; break;
                case "textBottom": e.BaselineAlignment = System.Windows.BaselineAlignment.TextBottom; break;
                case "textTop": e.BaselineAlignment = System.Windows.BaselineAlignment.TextTop; break;
                case "top": e.BaselineAlignment = System.Windows.BaselineAlignment.Top; break;
                default: break;
                }
            });
        }
    }
}
