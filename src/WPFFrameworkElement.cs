/*
 * Gives a script object the members that every FrameworkElement-based wrapper shares by
 * registering getter and setter lambdas that read and write the element directly. The constructed
 * instance keeps no state; its only effect is the members it adds to o. Each lambda captures e, so
 * later script reads and writes reach the live element. The Create methods elsewhere build the
 * V8ObjectImp first, then run this layer, then the Control layer and any more specific ones.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// The first layer of every window, control, panel and shape: the FrameworkElement twin of
    /// WPFContentElement and WPFFrameworkContentElement, with size, layout and display members.
    /// </summary>
    public class WPFFrameworkElement<T> where T : FrameworkElement
    {
        public WPFFrameworkElement(V8ObjectImp o, T e, V8 v8)
        {
            // Setters use Convert.ToBoolean, so true, false, numbers and the strings "true" or
            // "false" in any case are accepted. Other strings throw a FormatException, and null
            // gives false.
            o.Property("enabled", () => e.IsEnabled, (v) => { e.IsEnabled = Convert.ToBoolean(v); });
            o.Property("focusable", () => e.Focusable, (v) => { e.Focusable = Convert.ToBoolean(v); });
            o.Method("Focus", () => { e.Focus(); return null; });

            // Both read the held object's wrapper and take a wrapper or a raw value.
            Property.Base.Attach(o, new Property.Accessor<object>(e, "ToolTip"), "tooltip", v8);
            Property.Base.Attach(o, new Property.Accessor<object>(e, "ContextMenu"), "menu", v8);
            Property.Cursor.Attach(o, new Property.Accessor<Cursor>(e, "Cursor"), "cursor", v8);
            Property.Parent.Attach(o, new Property.Accessor<DependencyObject>(e, "Parent"), "parent", v8);

            o.Property("width", () => e.Width, (v) => { e.Width = Convert.ToDouble(v); });
            o.Property("height", () => e.Height, (v) => { e.Height = Convert.ToDouble(v); });
            o.Property("minWidth", () => e.MinWidth, (v) => { e.MinWidth = Convert.ToDouble(v); });
            o.Property("minHeight", () => e.MinHeight, (v) => { e.MinHeight = Convert.ToDouble(v); });
            o.Property("maxWidth", () => e.MaxWidth, (v) => { e.MaxWidth = Convert.ToDouble(v); });
            o.Property("maxHeight", () => e.MaxHeight, (v) => { e.MaxHeight = Convert.ToDouble(v); });
            // No setter is passed, so the engine sees these two as read-only; they report the size
            // after layout.
            o.Property("actualWidth", () => e.ActualWidth, null);
            o.Property("actualHeight", () => e.ActualHeight, null);

            Property.Thickness.Attach(o, new Property.Accessor<Thickness>(e, "Margin"), "margin", v8);
            Property.HorizontalAlignment.Attach(o, new Property.Accessor<HorizontalAlignment>(e, "HorizontalAlignment"), "horizontalAlignment");
            Property.VerticalAlignment.Attach(o, new Property.Accessor<VerticalAlignment>(e, "VerticalAlignment"), "verticalAlignment");

            // On a Window, "visible" shows it and "hidden" hides it.
            o.Property("visibility", () =>
            {
                switch (e.Visibility)
                {
                    case Visibility.Visible: return "visible";
                    case Visibility.Hidden: return "hidden";
                    case Visibility.Collapsed: return "collapsed";
                }
                return "unknown";
            }, (v) =>
            {
                // Only the three exact lowercase names change the element, so "Visible" or any
                // other text leaves Visibility as it was.
                switch (v.ToString())
                {
                    case "visible": e.Visibility = Visibility.Visible; break;
                    case "hidden": e.Visibility = Visibility.Hidden; break;
                    case "collapsed": e.Visibility = Visibility.Collapsed; break;
                }
            });
            o.Property("opacity", () => e.Opacity, (v) => { e.Opacity = Convert.ToDouble(v); });

            // What WPF.KeyBinding() and WPF.CommandBinding() make reaches the element here.
            Property.List<InputBinding>.Attach(o, e.InputBindings, "inputBindings", v8);
            Property.List<CommandBinding>.Attach(o, e.CommandBindings, "commandBindings", v8);
        }
    }
}
