/*
 * Creates a flow-document List with text-element, block and framework-content-element property
 * sets, a marker property that maps TextMarkerStyle to strings, and an items collection of
 * ListItem children.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows;

namespace valratia.plugin.net.bridge.UI {
    public class WPFList {
        public static V8ObjectImp Create(V8 v8) {
            // A new List starts with WPF's default marker style, Disc, so marker reads disc until
            // it is set.
            var list = new List();
            var imp = new V8ObjectImp(v8, list);
            new WPFTextElement<List>(imp, list, v8);
            new WPFBlock<List>(imp, list, v8);
            new WPFFrameworkContentElement<List>(imp, list, v8);
            imp.Property("marker", delegate() {
                // The getter yields one of ten names, or unknown for any other style. Every name
                // it yields is accepted by the setter, so values round-trip.
                switch(list.MarkerStyle) {
                case System.Windows.TextMarkerStyle.None:	return "none";
                case System.Windows.TextMarkerStyle.Disc:	return "disc";	
                case System.Windows.TextMarkerStyle.Circle:	return "circle";
                case System.Windows.TextMarkerStyle.Square:	return "square";
                case System.Windows.TextMarkerStyle.Box:	return "box";
                case System.Windows.TextMarkerStyle.LowerRoman:	return "lowerRoman";
                case System.Windows.TextMarkerStyle.UpperRoman:	return "upperRoman";
                case System.Windows.TextMarkerStyle.LowerLatin:	return "lowerLatin";
                case System.Windows.TextMarkerStyle.UpperLatin:	return "upperLatin";
                case System.Windows.TextMarkerStyle.Decimal:	return "decimal";
                default: return "unknown";
                }
            }, delegate(dynamic m) {
                // Matching is case-sensitive and unmatched text is ignored. For example,
                // lowerRoman gives i, ii, iii numbering, while LowerRoman or roman leaves the
                // style unchanged.
                switch(m.ToString()) {
                case "none": list.MarkerStyle = System.Windows.TextMarkerStyle.None; break;
                case "disc": list.MarkerStyle = System.Windows.TextMarkerStyle.Disc; break;
                case "circle": list.MarkerStyle = System.Windows.TextMarkerStyle.Circle; break;
                case "square": list.MarkerStyle = System.Windows.TextMarkerStyle.Square; break;
                case "box": list.MarkerStyle = System.Windows.TextMarkerStyle.Box; break;
                case "lowerRoman": list.MarkerStyle = System.Windows.TextMarkerStyle.LowerRoman; break;
                case "upperRoman": list.MarkerStyle = System.Windows.TextMarkerStyle.UpperRoman; break;
                case "lowerLatin": list.MarkerStyle = System.Windows.TextMarkerStyle.LowerLatin; break;
                case "upperLatin": list.MarkerStyle = System.Windows.TextMarkerStyle.UpperLatin; break;
                case "decimal": list.MarkerStyle = System.Windows.TextMarkerStyle.Decimal; break;
                default: break;
                }
            });
            // The collection is typed to ListItem, which is the element type of List.ListItems.
            Property.Collection<ListItem>.Attach(imp, list.ListItems, "items", v8);
            return imp;
        }
    }
}
