/*
 * Adds tooltip, context menu, cursor and parent properties to the script wrapper of any
 * FrameworkContentElement. The tooltip and menu properties translate in both directions between
 * script wrappers and the WPF objects they hold.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFFrameworkContentElement<T> where T : FrameworkContentElement
    {
        public WPFFrameworkContentElement(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("tooltip",
                new V8ObjectImp.getter(() =>
                {
                    object dp = e.ToolTip;
                    // A tooltip that is not a DependencyObject, such as plain text, finds no
                    // attached wrapper, so it gets a new wrapper around the raw value.
                    V8ObjectImp imp = V8ObjectAttached.Get(dp as DependencyObject);
                    if (imp == null)
                    {
                        imp = new V8ObjectImp(v8, dp);
                    }

                    return imp;
                }),
                new V8ObjectImp.setter((object t) =>
                {
                    // A script wrapper is unwrapped to the object it holds. Any other value makes
                    // the cast throw, and the catch then stores that value itself as the tooltip.
                    try
                    {
                        V8ObjectImp imp = (V8ObjectImp)t;
                        if (imp != null)
                        {
                            e.ToolTip = imp.GetHolder();
                        }
                    }
                    catch (Exception)
                    {
                        e.ToolTip = t;
                    }
                }));

            o.Property("menu",
                new V8ObjectImp.getter(() =>
                {
                    DependencyObject dp = e.ContextMenu;
                    V8ObjectImp imp = V8ObjectAttached.Get(dp);
                    if (imp == null)
                    {
                        imp = new V8ObjectImp(v8, dp);
                    }

                    return imp;
                }),
                new V8ObjectImp.setter((object t) =>
                {
                    try
                    {
                        V8ObjectImp imp = (V8ObjectImp)t;
                        if (imp != null)
                        {
                            // Only a ContextMenu passes this cast or the one in the catch. A null
                            // value passes the first cast but fails the check, leaving the menu
                            // unchanged.
                            e.ContextMenu = (ContextMenu)imp.GetHolder();
                        }
                    }
                    catch (Exception)
                    {
                        e.ContextMenu = (ContextMenu)t;
                    }
                }));

            // The cursor and parent helpers bind the script names to the element properties named
            // in each accessor.
            UI.Property.Cursor.Attach(o,
                new UI.Property.Accessor<Cursor>(e, "Cursor"),
                "cursor", v8);

            UI.Property.Parent.Attach(o,
               new UI.Property.Accessor<DependencyObject>(e, "Parent"),
               "parent", v8);
        }
    }
}
