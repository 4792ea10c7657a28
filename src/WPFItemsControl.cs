/*
 * Adds a read-only hasItems flag, which has a null setter, and the items list to an ItemsControl's
 * script object.
 */
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
    public class WPFItemsControl<T> where T: ItemsControl {
        public WPFItemsControl(V8ObjectImp o, T e, V8 v8) {
            o.Property("hasItems", delegate() { return e.HasItems; }, null);
            new WPFItemCollection(o, e.Items, v8);
        }
    }
}
