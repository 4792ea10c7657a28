/*
 * Creates a script wrapper for a ComboBox with item and selection members plus "editable" and
 * "text", and reports text changes to the script.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFComboBox
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.ComboBox cb = new System.Windows.Controls.ComboBox();
            var o = new V8ObjectImp(v8, cb);
            new WPFFrameworkElement<System.Windows.Controls.ComboBox>(o, cb, v8);
            new WPFControl<System.Windows.Controls.ComboBox>(o, cb, v8);
            new WPFItemsControl<System.Windows.Controls.ComboBox>(o, cb, v8);
            new WPFSelector<System.Windows.Controls.ComboBox>(o, cb, v8);
            o.Property("editable", () =>
            {
                return cb.IsEditable;
            }, (object e) =>
            {
                cb.IsEditable = System.Convert.ToBoolean(e);
            });
            o.Property("text", () =>
            {
                return cb.Text;
            }, (object s) =>
            {
                cb.Text = s.ToString();
            });
            // TextChanged belongs to TextBoxBase, so here it is caught as a routed event bubbling
            // up from the combo box's inner text box. Each change calls the script's "changed"
            // method with the combo box's current Text.
            cb.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent,
                            new System.Windows.Controls.TextChangedEventHandler((System.Object ob, System.Windows.Controls.TextChangedEventArgs ev) =>
            {
                o.CallMethod("changed", new object[] { cb.Text });
            }));
            return o;
        }
    }
}
