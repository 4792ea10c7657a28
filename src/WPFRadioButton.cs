/*
 * Creates a RadioButton with framework-element, content-control, control, toggle-button and
 * button-base property sets, plus a group property for its GroupName.
 */
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
    public class WPFRadioButton {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8) {
            var button = new System.Windows.Controls.RadioButton();
            var imp = new V8ObjectImp(v8, button);
            new WPFFrameworkElement<RadioButton>(imp, button, v8);
            new WPFContentControl<RadioButton>(imp, button, v8);
            new WPFControl<RadioButton>(imp, button, v8);
            new WPFToggleButton<RadioButton>(imp, button, v8);
            new WPFButtonBase<RadioButton>(imp, button, v8);
            // Radio buttons with the same group string are mutually exclusive. The value goes
            // through ToString, so a number such as 1 becomes the group 1.
            imp.Property("group", delegate () { return button.GroupName; }, delegate(dynamic g) { button.GroupName = g.ToString(); });
            return imp;
        }

    }
}
