/*
 * Creates a Label and one script object for it, then layers the control, content-control and
 * framework-element property sets onto that object.
 */
namespace valratia.plugin.net.bridge.UI {
    public class WPFLabel {
        public static V8ObjectImp Create(V8 v8) {
            var label = new System.Windows.Controls.Label();
            var imp = new V8ObjectImp(v8, label);
            new WPFControl<System.Windows.Controls.Label>(imp, label, v8);
            new WPFContentControl<System.Windows.Controls.Label>(imp, label, v8);
            new WPFFrameworkElement<System.Windows.Controls.Label>(imp, label, v8);
          
            return imp;
        }
    }
}
