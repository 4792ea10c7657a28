/*
 * Wraps a new WPF TextBlock for script use, adding text, wrapping, alignment, font, brush,
 * padding, hyphenation and trimming properties on top of the framework-element members.
 * Enumerations are exposed in one of two ways: as fixed lower-camel strings mapped by hand in
 * switch statements, or through the Property helpers, which receive the block and the name of the
 * WPF property. Several script names are aliases that share one getter and setter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
    /// \ingroup UI_WPF
    /// 
    /// WPF.TextBlock provider to v8
    /// 
    public class WPFTextBlock
    {
        // text wrapping property exposed under given name
        private static void wrap(V8ObjectImp o, System.Windows.Controls.TextBlock block, string name)
        {
            // Registers the wrapping mapping under the given name, and is called twice so that
            // wrap and textWrapping read and write the same value.
            o.Property(name, () =>
            {
                switch (block.TextWrapping) {
                    case System.Windows.TextWrapping.NoWrap: return "nowrap";
                    case System.Windows.TextWrapping.Wrap: return "wrap";
                    case System.Windows.TextWrapping.WrapWithOverflow: return "wrapWithOverflow";
                    // Reached only for a value outside the three named members.
                    default: return "unknown";
                }
            }, (w) =>
            {
                // Matching is exact and case-sensitive. For example, setting Wrap or NoWrap
                // matches no case and leaves TextWrapping unchanged, without any error.
                switch (w.ToString()) {
                    case "nowrap": block.TextWrapping = System.Windows.TextWrapping.NoWrap; break;
                    case "wrap": block.TextWrapping = System.Windows.TextWrapping.Wrap; break;
                    case "wrapWithOverflow": block.TextWrapping = System.Windows.TextWrapping.WrapWithOverflow; break;
                }
            });
        }

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.TextBlock block = new System.Windows.Controls.TextBlock();
            V8ObjectImp o = new V8ObjectImp(v8, block);

            // Framework-element members go in first, so the names added below extend that set.
            new WPFFrameworkElement<System.Windows.Controls.TextBlock>(o, block, v8);

            const string inlines = "inlines";
            const string text = "text";
            const string wrapName = "wrap";
            const string textWrapping = "textWrapping";
            const string textAlignment = "textAlignment";
            const string fontSize = "fontSize";
            const string fontFamily = "fontFamily";
            const string fontStretch = "fontStretch";
            const string fontStyle = "fontStyle";
            const string fontWeight = "fontWeight";
            const string background = "background";
            const string foreground = "foreground";
            const string padding = "padding";
            const string hypher = "hypher";
            const string hyphenation = "hyphenation";
            const string textTrimming = "textTrimming";

            // Inline content is exposed as a collection over block.Inlines, alongside the plain
            // text property.
            Property.Collection<System.Windows.Documents.Inline>.Attach(o, block.Inlines, inlines, v8);

            // Reading text returns the block's content as a string, and writing replaces the
            // inlines with that text. A null value throws in ToString, and V8CallbackImp.Set logs
            // the exception.
            o.Property(text, () => block.Text, (t) => { block.Text = t.ToString(); });
            wrap(o, block, wrapName);
            wrap(o, block, textWrapping);
            // The Property helpers receive the block and the WPF property name rather than a
            // getter and setter pair.
            Property.TextAlignment.Attach(o, new Property.Accessor<System.Windows.TextAlignment>(block, "TextAlignment"), textAlignment, v8);

            // font
            o.Property(fontSize, () => block.FontSize, (s) => { block.FontSize = Convert.ToDouble(s); });
            // The setter takes a family name string. The getter returns the FontFamily object
            // itself, which o2v8 passes on unchanged because it is not a V8ObjectImp.
            o.Property(fontFamily, () => block.FontFamily, (s) => { block.FontFamily = new System.Windows.Media.FontFamily(s.ToString()); });
            // Stretch, style and weight go through the Property helpers the same way alignment
            // does.
            Property.FontStretch.Attach(o, new Property.Accessor<System.Windows.FontStretch>(block, "FontStretch"), fontStretch, v8);
            Property.FontStyle.Attach(o, new Property.Accessor<System.Windows.FontStyle>(block, "FontStyle"), fontStyle, v8);
            Property.FontWeight.Attach(o, new Property.Accessor<System.Windows.FontWeight>(block, "FontWeight"), fontWeight, v8);

            // brushes
            o.Property(background, () => WPFBrush.MakeBrush(block.Background, v8), (b) => { block.Background = WPFBrush.MakeBrush(b); });
            // background above and foreground both convert through WPFBrush.MakeBrush. The getter
            // builds a script value from the current brush using v8, and the setter builds a brush
            // from the script value.
            o.Property(foreground, () => WPFBrush.MakeBrush(block.Foreground, v8), (b) => { block.Foreground = WPFBrush.MakeBrush(b); });

            // Padding is a Thickness and is handled by Property.Thickness.
            Property.Thickness.Attach(o, new Property.Accessor<System.Windows.Thickness>(block, "Padding"), padding, v8);

            // hypher and hyphenation are aliases for IsHyphenationEnabled.
            o.Property(hypher, () => block.IsHyphenationEnabled, (h) => { block.IsHyphenationEnabled = Convert.ToBoolean(h); });
            o.Property(hyphenation, () => block.IsHyphenationEnabled, (h) => { block.IsHyphenationEnabled = Convert.ToBoolean(h); });

            // Uses the same hand-written string mapping as wrap. The strings are exact and
            // case-sensitive, and an unrecognized one leaves TextTrimming unchanged.
            o.Property(textTrimming, () =>
            {
                switch (block.TextTrimming) {
                    case System.Windows.TextTrimming.CharacterEllipsis: return "characterEllipsis";
                    case System.Windows.TextTrimming.WordEllipsis: return "wordEllipsis";
                    case System.Windows.TextTrimming.None: return "none";
                    default: return "unknown";
                }
            }, (f) =>
            {
                switch (f.ToString()) {
                    case "characterEllipsis": block.TextTrimming = System.Windows.TextTrimming.CharacterEllipsis; break;
                    case "wordEllipsis": block.TextTrimming = System.Windows.TextTrimming.WordEllipsis; break;
                    case "none": block.TextTrimming = System.Windows.TextTrimming.None; break;
                }
            });

            return o;
        }
    }
}
