using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// A tree item whose row, header included, stretches over the tree's full width. It has the
    /// members of WPFTreeViewItem.
    /// </summary>
    public class WPFTreeViewItemWide
    {
        /// <summary>
        /// The default template lays the item out in a grid whose second column, the header's, is
        /// sized to its content, with an empty star column after it. Once the template is applied,
        /// the header column takes the star width instead.
        /// </summary>
        private class WideItem : TreeViewItem
        {
            public WideItem()
            {
                HorizontalContentAlignment = HorizontalAlignment.Stretch;
            }

            public override void OnApplyTemplate()
            {
                base.OnApplyTemplate();
                Grid grid = (VisualTreeHelper.GetChildrenCount(this) > 0) ? VisualTreeHelper.GetChild(this, 0) as Grid : null;
                if (grid != null && grid.ColumnDefinitions.Count > 2)
                {
                    grid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
                    grid.ColumnDefinitions[2].Width = GridLength.Auto;
                }
            }
        }

        public static V8ObjectImp Create(V8 v8)
        {
            return WPFTreeViewItem.Wrap(new WideItem(), v8);
        }
    }
}
