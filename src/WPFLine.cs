/*
 * Creates a Line shape with the framework-element and shape property sets, plus its endpoint
 * coordinates x1, y1, x2 and y2.
 */
using System;
using System.Windows.Shapes;

namespace valratia.plugin.net.bridge.UI {
    public class WPFLine {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8) {
            var line = new System.Windows.Shapes.Line();
            var imp = new V8ObjectImp(v8, line);
            new WPFFrameworkElement<System.Windows.Shapes.Line>(imp, line, v8);
           new WPFShape<System.Windows.Shapes.Line>(imp, line, v8);
            imp.Property("x1", delegate () { return line.X1; }, delegate(dynamic v) { line.X1 = Convert.ToDouble(v); });
            imp.Property("x2", delegate () { return line.X2; }, delegate(dynamic v) { line.X2 = Convert.ToDouble(v); });
            imp.Property("y1", delegate () { return line.Y1; }, delegate(dynamic v) { line.Y1 = Convert.ToDouble(v); });
            imp.Property("y2", delegate () { return line.Y2; }, delegate(dynamic v) { line.Y2 = Convert.ToDouble(v); });
            return imp;
        }
    }
}
