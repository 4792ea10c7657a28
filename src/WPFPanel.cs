using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// The members every panel shares: its "children" and its "background".
    /// </summary>
    public class WPFPanel<T> where T : Panel
    {
        public WPFPanel(V8ObjectImp o, T e, V8 v8)
        {
            Property.List<UIElement>.Attach(o, e.Children, "children", v8);
            o.Property("background", () =>
            {
                return WPFBrush.MakeBrush(e.Background, v8);
            }, (object b) =>
            {
                e.Background = WPFBrush.MakeBrush(b);
            });
        }
    }
}
