using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFTreeView
    {
        /// <summary>
        /// A TreeView. Its items come from the items-control layer; each change of the selected
        /// item calls the script's "selected" method with that item's wrapper, as WPFSelector does
        /// for lists.
        /// </summary>
        public static V8ObjectImp Create(V8 v8)
        {
            TreeView tree = new TreeView();
            V8ObjectImp obj = new V8ObjectImp(v8, tree);
            new WPFFrameworkElement<TreeView>(obj, tree, v8);
            new WPFControl<TreeView>(obj, tree, v8);
            new WPFItemsControl<TreeView>(obj, tree, v8);

            // The selected item's attached wrapper, else a new one; null without a selection.
            V8ObjectImp.getter selected = () =>
            {
                if (tree.SelectedItem == null)
                {
                    return null;
                }
                V8ObjectImp item = V8ObjectAttached.Get(tree.SelectedItem as DependencyObject);
                if (item == null)
                {
                    item = new V8ObjectImp(v8, tree.SelectedItem);
                }
                return item;
            };
            obj.Property("selectedItem", selected, null);
            tree.SelectedItemChanged += (sender, ev) =>
            {
                V8ObjectImp item = (V8ObjectImp)selected();
                object[] args = { item == null ? null : item.Base() };
                obj.CallMethod("selected", args);
            };

            return obj;
        }
    }
}
