/*
 * Creates a Polyline with framework-element and shape property sets, a fillRule property, and a
 * points collection.
 */
using System.Windows.Shapes;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI {
    public class WPFPolyline {
        public static V8ObjectImp Create(V8 v8) {
            var polyline = new System.Windows.Shapes.Polyline();
            var imp = new V8ObjectImp(v8, polyline);
            new WPFFrameworkElement<Polyline>(imp, polyline, v8);
            new WPFShape<Polyline>(imp, polyline, v8);
            // Points must be assigned before the attach below, because the attach receives this
            // instance. A later reassignment would leave points tied to the old collection.
            polyline.Points = new PointCollection();
            Property.FillRule.Attach(imp, new Property.Accessor<System.Windows.Media.FillRule>(polyline, "FillRule"), "fillRule");
            Property.Collection<System.Windows.Point>.Attach(imp, polyline.Points, "points", v8);
           
            return imp;
        }
    }
}
