/*
 * Builds script objects for a WPF grid and its row and column definitions. Also supplies static
 * helpers that set a child element's grid position, span, z-order and shared-size scope. Each
 * factory creates the WPF object and wraps it in a V8ObjectImp. It then lets the shared
 * WPFFrameworkElement, WPFPanel or WPFContentElement registrations add their members to that same
 * wrapper before adding its own. Several script names are aliases bound to the same getter and
 * setter. Through V8CallbackImp, getters run on the UI dispatcher, and setters run there too,
 * either blocking or queued.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.ObjectModel;

namespace valratia.plugin.net.bridge.UI
{
    /// \ingroup UI_WPF
    /// 
    /// WPF.Grid provider to v8
    /// 
    public class WPFGrid
    {
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            V8ObjectImp o = new V8ObjectImp(v8, grid);

            // The shared registrations run first, and V8CallbackImp keeps only the first delegate
            // for a name. So if a name is defined both here and in one of these helpers, the
            // helper's version stays in force.
            new WPFFrameworkElement<System.Windows.Controls.Grid>(o, grid, v8);
            new WPFPanel<System.Windows.Controls.Grid>(o, grid, v8);

            const string showGridLines = "showGridLines";
            const string lines = "lines";

            // showGridLines and lines are aliases for one flag. Convert.ToBoolean turns 0 into
            // false and any other number into true, while a string must read True or False in any
            // letter case.
            o.Property(showGridLines, () => { return grid.ShowGridLines; }, (s) => { grid.ShowGridLines = Convert.ToBoolean(s); });
            o.Property(lines, () => { return grid.ShowGridLines; }, (s) => { grid.ShowGridLines = Convert.ToBoolean(s); });

            const string rows = "rows";
            const string columns = "columns";

            // External properties names
            Property.Collection<System.Windows.Controls.RowDefinition>.Attach(o, grid.RowDefinitions, rows, v8);
            // Exposes the grid's own RowDefinitions and ColumnDefinitions collections to script
            // under the names rows and columns.
            Property.Collection<System.Windows.Controls.ColumnDefinition>.Attach(o, grid.ColumnDefinitions, columns, v8);

            return o;
        }
        /// <summary>
        /// Wraps a new ColumnDefinition. It gets only the ContentElement members, not the
        /// framework-element ones the grid receives.
        /// </summary>
        public static V8ObjectImp ColumnDefinition(V8 v8)
        {
            // A new converter is made for each wrapper and captured by the width setter.
            GridLengthConverter conv = new GridLengthConverter();
            System.Windows.Controls.ColumnDefinition column = new System.Windows.Controls.ColumnDefinition();
            V8ObjectImp o = new V8ObjectImp(v8, column);

            new WPFContentElement<System.Windows.Controls.ColumnDefinition>(o, column, v8);

            const string width = "width";
            const string shared = "shared";
            const string group = "group";
            const string sharedSizeGroup = "sharedSizeGroup";
            const string actualWidth = "actualWidth";
            const string maxWidth = "maxWidth";
            const string minWidth = "minWidth";
            // The setter parses through GridLengthConverter, so Auto, star values such as 2* and
            // plain numbers are accepted. The getter returns only GridLength.Value and drops the
            // unit: after setting 2* the script reads 2, and after Auto it reads 1.
            o.Property(width, () => column.Width.Value, (w) => { column.Width = (GridLength) conv.ConvertFrom(w); });
            o.Property(sharedSizeGroup, () => column.SharedSizeGroup, (s) => { column.SharedSizeGroup = s.ToString(); });
            o.Property(shared, () => column.SharedSizeGroup, (s) => { column.SharedSizeGroup = s.ToString(); });
            o.Property(group, () => column.SharedSizeGroup, (s) => { column.SharedSizeGroup = s.ToString(); });
            // With a null setter, actualWidth is declared read-only. Its value is whatever the
            // last layout pass produced.
            o.Property(actualWidth, () => column.ActualWidth, null);
            o.Property(maxWidth, () => column.MaxWidth, (w) => { column.MaxWidth = Convert.ToDouble(w); });
            o.Property(minWidth, () => column.MinWidth, (w) => { column.MinWidth = Convert.ToDouble(w); });

            return o;
        }
        /// <summary>
        /// Same structure as ColumnDefinition, with height in place of width.
        /// </summary>
        public static V8ObjectImp RowDefinition(V8 v8)
        {
            GridLengthConverter conv = new GridLengthConverter();
            System.Windows.Controls.RowDefinition row = new System.Windows.Controls.RowDefinition();
            V8ObjectImp o = new V8ObjectImp(v8, row);

            new WPFContentElement<System.Windows.Controls.RowDefinition>(o, row, v8);

            const string height = "height";
            const string shared = "shared";
            const string group = "group";
            const string sharedSizeGroup = "sharedSizeGroup";
            const string actualHeight = "actualHeight";
            const string maxHeight = "maxHeight";
            const string minHeight = "minHeight";
            // The unit is lost here as it is for column width, so a height set to * reads back as
            // 1.
            o.Property(height, () => row.Height.Value, (w) => { row.Height = (GridLength) conv.ConvertFrom(w); });
            o.Property(sharedSizeGroup, () => row.SharedSizeGroup, (s) => { row.SharedSizeGroup = s.ToString(); });
            o.Property(shared, () => row.SharedSizeGroup, (s) => { row.SharedSizeGroup = s.ToString(); });
            o.Property(group, () => row.SharedSizeGroup, (s) => { row.SharedSizeGroup = s.ToString(); });
            // Read-only, filled in by layout.
            o.Property(actualHeight, () => row.ActualHeight, null);
            o.Property(maxHeight, () => row.MaxHeight, (h) => { row.MaxHeight = Convert.ToDouble(h); });
            o.Property(minHeight, () => row.MinHeight, (h) => { row.MinHeight = Convert.ToDouble(h); });

            return o;
        }
        
        /// <summary>
        /// Script-callable helper for the Grid.Column attached property. c is expected to be the
        /// V8ObjectImp that V8CallbackImp.v82o produces from a script object, and its holder is the
        /// WPF element that receives the index n.
        /// </summary>
        public static Object SetColumn(Object c, Object n)
        {
            // A null c, or a wrapper whose holder is null (never set, or cleared by OnDetach),
            // makes the call do nothing. The result is null in every case.
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                UIElement ue = (UIElement) o.GetHolder();
                if (ue != null)
                {
                    // Convert.ToInt32 rounds a fractional number to the nearest even integer, so
                    // 2.5 selects column 2 and 3.5 selects column 4. Grid throws for a negative
                    // index.
                    Grid.SetColumn(ue, Convert.ToInt32(n));
                }
            }
            return null;
        }
        public static Object SetColumnSpan(Object c, Object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                UIElement ue = (UIElement)o.GetHolder();
                if (ue != null)
                {
                    // Spans go through the same conversion, and Grid rejects a span below 1 with
                    // an exception.
                    Grid.SetColumnSpan(ue, Convert.ToInt32(n));
                }
            }
            return null;
        }
        public static Object SetRow(Object c, Object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                UIElement ue = (UIElement)o.GetHolder();
                if (ue != null)
                {
                    // Row indexes follow the same rules as columns: rounded to even and never
                    // negative.
                    Grid.SetRow(ue, Convert.ToInt32(n));
                }
            }
            return null;
        }
        public static Object SetRowSpan(Object c, Object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                UIElement ue = (UIElement)o.GetHolder();
                if (ue != null)
                {
                    // A row span must be 1 or more.
                    Grid.SetRowSpan(ue, Convert.ToInt32(n));
                }
            }
            return null;
        }
        public static Object SetZIndex(Object c, Object n)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                UIElement ue = (UIElement)o.GetHolder();
                if (ue != null)
                {
                    // Z-order is Panel's attached property, so it takes effect for a child of any
                    // panel, not only a grid.
                    Panel.SetZIndex(ue, Convert.ToInt32(n));
                }
            }
            return null;
        }
        public static Object SharedSizeScope(Object c, Object g)
        {
            V8ObjectImp o = (V8ObjectImp)c;
            if (o != null)
            {
                UIElement ue = (UIElement)o.GetHolder();
                if (ue != null)
                {
                    // Marks the element as the scope within which rows or columns that carry the
                    // same SharedSizeGroup name share one size.
                    Grid.SetIsSharedSizeScope(ue, Convert.ToBoolean(g));
                }
            }
            return null;
        }
    }
}
