using System;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFTreeViewItem
    {
        public static V8ObjectImp Create(V8 v8)
        {
            return Wrap(new TreeViewItem(), v8);
        }

        /// <summary>
        /// The members of a tree item, also for WPFTreeViewItemWide. Child items are added through
        /// "items", and the row's content is the "header".
        /// </summary>
        internal static V8ObjectImp Wrap(TreeViewItem item, V8 v8)
        {
            V8ObjectImp obj = new V8ObjectImp(v8, item);
            new WPFFrameworkElement<TreeViewItem>(obj, item, v8);
            new WPFControl<TreeViewItem>(obj, item, v8);
            new WPFItemsControl<TreeViewItem>(obj, item, v8);
            new WPFHeaderedItemsControl<TreeViewItem>(obj, item, v8);

            obj.Property("expanded", () => item.IsExpanded, (x) => { item.IsExpanded = Convert.ToBoolean(x); });
            obj.Property("selected", () => item.IsSelected, (s) => { item.IsSelected = Convert.ToBoolean(s); });

            return obj;
        }
    }
}
