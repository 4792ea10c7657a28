using System;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// The checked state of check boxes and radio buttons. Clicks reach the script through
    /// WPFButtonBase's "clicked".
    /// </summary>
    public class WPFToggleButton<T> where T : ToggleButton
    {
        public WPFToggleButton(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("checked", () => e.IsChecked, (v) => { e.IsChecked = Convert.ToBoolean(v); });
        }
    }
}
