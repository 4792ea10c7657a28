/*
 * Publishes an ItemCollection to script as a list property named items on the given object.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
    public class WPFItemCollection {
        public WPFItemCollection(V8ObjectImp o, ItemCollection e, V8 v8) {
            Property.List<object>.Attach(o, e, "items", v8);
        }
    }
}
