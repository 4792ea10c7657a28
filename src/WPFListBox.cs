/*
 * Creates a ListBox whose script object combines the framework-element, control, items-control and
 * selector property sets, in that order.
 */
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
    public class WPFListBox {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8) {
            var box = new ListBox();
            var imp = new V8ObjectImp(v8, box);
            new WPFFrameworkElement<ListBox>(imp, box, v8);
            new WPFControl<ListBox>(imp, box, v8);
            new WPFItemsControl<ListBox>(imp, box, v8);
            new WPFSelector<ListBox>(imp, box, v8);
            return imp;
        }
    }
}
