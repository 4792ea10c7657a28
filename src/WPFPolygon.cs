/*
 * Creates a Polygon with framework-element and shape property sets, a fillRule property, and a
 * points collection.
 */
using System.Windows.Shapes;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI {
    public class WPFPolygon {
        public static V8ObjectImp Create(V8 v8) {
            var polygon = new System.Windows.Shapes.Polygon();
            var imp = new V8ObjectImp(v8, polygon);
            new WPFFrameworkElement<Polygon>(imp, polygon, v8);
            new WPFShape<Polygon>(imp, polygon, v8);
            // Points must be assigned before the attach below, because the attach receives this
            // instance. A later reassignment would leave points tied to the old collection.
            polygon.Points = new PointCollection();
            Property.FillRule.Attach(imp, new Property.Accessor<System.Windows.Media.FillRule>(polygon, "FillRule"), "fillRule");
            Property.Collection<System.Windows.Point>.Attach(imp, polygon.Points, "points", v8);
          
            return imp;
        }
    }
}
