using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// The members TextBox and RichTextBox share. Each change of the text calls the script's
    /// "changed" method with no arguments.
    /// </summary>
    public class WPFTextBoxBase<T> where T : TextBoxBase
    {
        public WPFTextBoxBase(V8ObjectImp o, T e, V8 v8)
        {
            Property.ScrollBarVisibility.Attach(o, new Property.Accessor<ScrollBarVisibility>(e, "HorizontalScrollBarVisibility"), "hscroll");
            Property.ScrollBarVisibility.Attach(o, new Property.Accessor<ScrollBarVisibility>(e, "VerticalScrollBarVisibility"), "vscroll");
            e.TextChanged += (sender, ev) =>
            {
                o.CallMethod("changed", null);
            };
        }
    }
}
