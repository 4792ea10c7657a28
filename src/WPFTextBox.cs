using System;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFTextBox
    {
        /// <summary>
        /// A TextBox. The "changed" callback and the scroll members come from WPFTextBoxBase.
        /// </summary>
        public static V8ObjectImp Create(V8 v8)
        {
            TextBox box = new TextBox();
            V8ObjectImp obj = new V8ObjectImp(v8, box);
            new WPFFrameworkElement<TextBox>(obj, box, v8);
            new WPFControl<TextBox>(obj, box, v8);
            new WPFTextBoxBase<TextBox>(obj, box, v8);

            obj.Property("text", () => box.Text, (t) => { box.Text = t.ToString(); });
            // Both spellings set IsReadOnly, as on WPFRichTextBox.
            obj.Property("readonly", () => box.IsReadOnly, (r) => { box.IsReadOnly = Convert.ToBoolean(r); });
            obj.Property("readOnly", () => box.IsReadOnly, (r) => { box.IsReadOnly = Convert.ToBoolean(r); });

            return obj;
        }
    }
}
