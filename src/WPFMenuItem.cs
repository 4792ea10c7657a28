/*
 * Creates a script wrapper for a MenuItem with the element, control, items and headered items
 * members, so items can nest into submenus. It calls the script's "clicked" method whenever the
 * item is clicked.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFMenuItem
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem();
            var o = new V8ObjectImp(v8, item);
            new WPFFrameworkElement<System.Windows.Controls.MenuItem>(o, item, v8);
            new WPFControl<System.Windows.Controls.MenuItem>(o, item, v8);
            new WPFItemsControl<System.Windows.Controls.MenuItem>(o, item, v8);
            new WPFHeaderedItemsControl<System.Windows.Controls.MenuItem>(o, item, v8);
            item.Click += new System.Windows.RoutedEventHandler((System.Object sender, System.Windows.RoutedEventArgs e) =>
            {
                o.CallMethod("clicked", null);
            });
            return o;
        }
    }
}
