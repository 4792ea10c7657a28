/*
 * Creates a script wrapper for a single ComboBoxItem with the framework element, control and
 * content control members. Its "content" member holds the text or element shown in the list.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFComboBoxItem
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.ComboBoxItem item = new System.Windows.Controls.ComboBoxItem();
            var o = new V8ObjectImp(v8, item);
            new WPFFrameworkElement<System.Windows.Controls.ComboBoxItem>(o, item, v8);
            new WPFControl<System.Windows.Controls.ComboBoxItem>(o, item, v8);
            new WPFContentControl<System.Windows.Controls.ComboBoxItem>(o, item, v8);
            return o;
        }
    }
}
