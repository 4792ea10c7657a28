/*
 * Adds range properties to any RangeBase script object and forwards each value change to the
 * script's changed method with the new value.
 */
using System;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI {
    public class WPFRangeBase<T> where T: RangeBase {
        public WPFRangeBase(V8ObjectImp o, T e, V8 v8) {
            o.Property("minimum", delegate() { return e.Minimum; }, delegate(dynamic m) { e.Minimum = Convert.ToDouble(m); });
            // min and max are aliases of minimum and maximum.
            o.Property("min", delegate() { return e.Minimum; }, delegate(dynamic m) { e.Minimum = Convert.ToDouble(m); });
            o.Property("maximum", delegate() { return e.Maximum; }, delegate(dynamic m) { e.Maximum = Convert.ToDouble(m); });
            o.Property("max", delegate() { return e.Maximum; }, delegate(dynamic m) { e.Maximum = Convert.ToDouble(m); });
            // WPF coerces Value into the range. For example, with min 0 and max 10, setting value
            // to 15 stores 10.
            o.Property("value", delegate() { return e.Value; }, delegate(dynamic v) { e.Value = Convert.ToDouble(v); });
            o.Property("smallChange", delegate() { return e.SmallChange; }, delegate(dynamic v) { e.SmallChange = Convert.ToDouble(v); });
            o.Property("largeChange", delegate() { return e.LargeChange; }, delegate(dynamic v) { e.LargeChange = Convert.ToDouble(v); });
            // ValueChanged also fires for values set from script, so assigning a different value
            // calls changed, while assigning the current value does not.
            e.ValueChanged += delegate(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> val) {
                o.CallMethod("changed", new object[] { val.NewValue });
            };
        }
    }
}
