/*
 * Creates a Rectangle and one script object for it, then layers the framework-element and shape
 * property sets onto that object.
 */
using System.Windows.Shapes;

namespace valratia.plugin.net.bridge.UI {
    public class WPFRectangle {
        public static V8ObjectImp Create(V8 v8) {
            var rectangle = new System.Windows.Shapes.Rectangle();
            var imp = new V8ObjectImp(v8, rectangle);
            new WPFFrameworkElement<System.Windows.Shapes.Rectangle>(imp, rectangle, v8);
            new WPFShape<System.Windows.Shapes.Rectangle>(imp, rectangle, v8);
            return imp;
        }
    }
}
