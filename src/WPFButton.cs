/*
 * Creates script wrappers for push buttons with the shared element, content, control and click
 * members. It also adds "default" and "cancel" flags and a "style" member that switches between a
 * flat style and a stored default style.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFButton
    {
        protected V8 m_v8;
        /// <summary>
        /// Built once, when the class is first used, by constructing a WPFFlatButton control and
        /// taking its "s_flatStyle" resource.
        /// </summary>
        private static System.Windows.Style m_flat_style = (System.Windows.Style)new WPFFlatButton().Resources["s_flatStyle"];
        private static System.Windows.Style m_default_style = null;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.Button btn = new System.Windows.Controls.Button();
            var o = new V8ObjectImp(v8, btn);
            new WPFFrameworkElement<System.Windows.Controls.Button>(o, btn, v8);
            new WPFContentControl<System.Windows.Controls.Button>(o, btn, v8);
            new WPFControl<System.Windows.Controls.Button>(o, btn, v8);
            new WPFButtonBase<System.Windows.Controls.Button>(o, btn, v8);

            // Records the new button's own Style. Every later Create replaces it, so the value
            // used by all wrappers is the one from the most recently created button.
            m_default_style = btn.Style;
            o.Property("default", () =>
            {
                return btn.IsDefault;
            }, (object d) =>
            {
                btn.IsDefault = System.Convert.ToBoolean(d);
            });
            o.Property("cancel", () =>
            {
                return btn.IsCancel;
            }, (object d) =>
            {
                btn.IsCancel = System.Convert.ToBoolean(d);
            });
            o.Property("style", () =>
            {
                return btn.Style;
            }, (object d) =>
            {
                var sd = System.Convert.ToString(d);
                if ("FlatStyle".Equals(sd, System.StringComparison.Ordinal))
                {
                    btn.Style = m_flat_style;
                }
                else if ("DefaultStyle".Equals(sd, System.StringComparison.Ordinal))
                {
                    btn.Style = m_default_style;
                }
                else
                {
                    btn.Style = m_default_style;
                }
            });
            return o;
        }
    }
}
