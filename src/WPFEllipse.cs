/*
 * Creates an Ellipse and one script object for it, then layers the framework-element and shape
 * property sets onto that object.
 */
using System.Windows.Shapes;
using System.Windows;

namespace valratia.plugin.net.bridge.UI {
    public class WPFEllipse {
        public static V8ObjectImp Create(V8 v8) {
            var ellipse = new System.Windows.Shapes.Ellipse();
            var imp = new V8ObjectImp(v8, ellipse);
            new WPFFrameworkElement<Ellipse>(imp, ellipse, v8);
            new WPFShape<Ellipse>(imp, ellipse, v8);
          
            return imp;
        }
    }
}
