/*
 * Registers the members shared by every ContentElement on the script object. enabled and focusable
 * are read/write flags converted with Convert.ToBoolean, and Focus is a method.
 */
using System;
using System.Windows;
using System.Runtime.Serialization.Formatters.Binary;

namespace valratia.plugin.net.bridge.UI
{
    /* unified method to all ContentElements */
    public class WPFContentElement<T> where T : System.Windows.ContentElement
    {
        public WPFContentElement(V8ObjectImp o, T e, V8 v8)
        {
            const string enabled = "enabled";
            const string focusable = "focusable";
            const string focus = "Focus";

            o.Property(enabled, () => e.IsEnabled, (v) => { e.IsEnabled = Convert.ToBoolean(v); });
            o.Property(focusable, () => e.Focusable, (v) => { e.Focusable = Convert.ToBoolean(v); });
            // The boolean that Focus returns is dropped, so the script always receives null.
            o.Method(focus, () => { e.Focus(); return null; });
        }
    }
}
