/*
 * Creates a ListBoxItem with framework-element, control and content-control property sets. Each
 * time the item becomes selected, it calls the script object's onSelected method with no
 * arguments.
 */
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
    public class WPFListBoxItem {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8) {
            var item = new System.Windows.Controls.ListBoxItem();
            var imp = new V8ObjectImp(v8, item);
            new WPFFrameworkElement<ListBoxItem>(imp, item, v8);
            new WPFControl<ListBoxItem>(imp, item, v8);
            new WPFContentControl<ListBoxItem>(imp, item, v8);
            item.Selected += delegate(object sender, System.Windows.RoutedEventArgs e) {
                imp.CallMethod("onSelected", null);
            };
            return imp;
        }
    }
}
