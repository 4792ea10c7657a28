/*
 * Builds a script wrapper around a new DockPanel. Helper classes register the framework-element
 * and panel properties, and the wrapper also gets the last-child-fill flag. Dock sets the dock
 * side of a wrapped element from a lowercase side name.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFDockPanel
    {
        public static V8ObjectImp Create(V8 v8)
        {
            DockPanel dp = new DockPanel();
            V8ObjectImp imp = new V8ObjectImp(v8, dp);
            new WPFFrameworkElement<DockPanel>(imp, dp, v8);
            new WPFPanel<DockPanel>(imp, dp, v8);

            imp.Property("lastChildFill",
                new V8ObjectImp.getter(() => { return dp.LastChildFill; }),
                new V8ObjectImp.setter((object l) => { dp.LastChildFill = Convert.ToBoolean(l); }));

            // "lastFill" is a second name for the same LastChildFill flag that "lastChildFill"
            // exposes.
            imp.Property("lastFill",
                new V8ObjectImp.getter(() => { return dp.LastChildFill; }),
                new V8ObjectImp.setter((object l) => { dp.LastChildFill = Convert.ToBoolean(l); }));

            return imp;
        }

        /// <summary>
        /// Expects ob to be a V8ObjectImp whose holder is a UIElement. A null ob does nothing, and
        /// a value of any other type makes a cast throw. The method always returns null.
        /// </summary>
        public static object Dock(object ob, object d)
        {
            V8ObjectImp imp = (V8ObjectImp)ob;
            if (imp != null)
            {
                UIElement uie = (UIElement)imp.GetHolder();
                if (uie != null)
                {
                    // Matching is case-sensitive, so "Top" or an unknown side leaves the element's
                    // current dock unchanged.
                    switch (d.ToString())
                    {
                        case "top":
                            DockPanel.SetDock(uie, System.Windows.Controls.Dock.Top);
                            break;
                        case "bottom":
                            DockPanel.SetDock(uie, System.Windows.Controls.Dock.Bottom);
                            break;
                        case "left":
                            DockPanel.SetDock(uie, System.Windows.Controls.Dock.Left);
                            break;
                        case "right":
                            DockPanel.SetDock(uie, System.Windows.Controls.Dock.Right);
                            break;
                    }
                }
            }

            return null;
        }
    }
}
