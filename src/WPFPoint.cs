/*
 * Creates a script object that holds a boxed Point and exposes x and y properties.
 */
using System;
using System.Windows;

namespace valratia.plugin.net.bridge.UI {
    class WPFPoint {
        public static V8ObjectImp Create(V8 v8) {
            Point point = new Point();
            var imp = new V8ObjectImp(v8, point);
            // Point is a struct, so each setter unboxes a copy, changes it and stores it back with
            // SetHolder. Without the store, the change would be lost.
            imp.Property("x", delegate() { return ((Point)imp.GetHolder()).X; }, delegate(dynamic v) { var p = (Point)imp.GetHolder(); p.X = Convert.ToDouble(v); imp.SetHolder(p); });
            imp.Property("y", delegate() { return ((Point)imp.GetHolder()).Y; }, delegate(dynamic v) { var p = (Point)imp.GetHolder(); p.Y = Convert.ToDouble(v); imp.SetHolder(p); });
            return imp;
        }
    }
}
