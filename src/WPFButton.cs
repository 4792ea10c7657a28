namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// WPFButton
    /// </summary>
    public class WPFButton
    {
        /// <summary>
        /// m_v8
        /// </summary>
        protected V8 m_v8;
        /// <summary>
        /// The flat style is read once, from the s_flatStyle resource of a WPFFlatButton created
        /// when this class is first used.
        /// </summary>
        private static System.Windows.Style m_flat_style = (System.Windows.Style)new WPFFlatButton().Resources["s_flatStyle"];
        private static System.Windows.Style m_default_style = null;

        /// <summary>
        /// Create
        /// </summary>
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.Button o = new System.Windows.Controls.Button();
            var jo = new V8ObjectImp(v8, o);
            new WPFFrameworkElement<System.Windows.Controls.Button>(jo, o, v8);
            new WPFContentControl<System.Windows.Controls.Button>(jo, o, v8);
            new WPFControl<System.Windows.Controls.Button>(jo, o, v8);
            new WPFButtonBase<System.Windows.Controls.Button>(jo, o, v8);

            // Stores the style of the newly created button as the default to restore. Every Create
            // overwrites it.
            m_default_style = o.Style;
            jo.Property("default", () =>
            {
                return o.IsDefault;
            }, (object d) =>
            {
                o.IsDefault = System.Convert.ToBoolean(d);
            });
            jo.Property("cancel", () =>
            {
                return o.IsCancel;
            }, (object d) =>
            {
                o.IsCancel = System.Convert.ToBoolean(d);
            });
            jo.Property("style", () =>
            {
                return o.Style;
            }, (object d) =>
            {
                var sd = System.Convert.ToString(d);
                // Only "FlatStyle" selects the flat style, and the match is ordinal and
                // case-sensitive. "DefaultStyle", or any other string, restores the stored
                // default.
                if ("FlatStyle".Equals(sd, System.StringComparison.Ordinal))
                {
                    o.Style = m_flat_style;
                }
                else if ("DefaultStyle".Equals(sd, System.StringComparison.Ordinal))
                {
                    o.Style = m_default_style;
                }
                else
                {
                    o.Style = m_default_style;
                }
            });
            return jo;
        }
    }
}
