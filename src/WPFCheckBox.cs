/*
 * Creates a script wrapper for a new CheckBox by stacking the framework element, content control,
 * control, toggle button and button base binders onto one wrapper. The check box adds no members
 * of its own.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFCheckBox
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.CheckBox cb = new System.Windows.Controls.CheckBox();
            var o = new V8ObjectImp(v8, cb);
            new WPFFrameworkElement<System.Windows.Controls.CheckBox>(o, cb, v8);
            new WPFContentControl<System.Windows.Controls.CheckBox>(o, cb, v8);
            new WPFControl<System.Windows.Controls.CheckBox>(o, cb, v8);
            new WPFToggleButton<System.Windows.Controls.CheckBox>(o, cb, v8);
            new WPFButtonBase<System.Windows.Controls.CheckBox>(o, cb, v8);
            return o;
        }
    }
}
