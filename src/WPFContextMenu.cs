/*
 * Creates a script wrapper for a ContextMenu with item members plus "opened", "placement" and
 * "target". These let a script open the menu and choose where it appears relative to an element.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFContextMenu
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.ContextMenu menu = new System.Windows.Controls.ContextMenu();
            var o = new V8ObjectImp(v8, menu);
            new WPFFrameworkElement<System.Windows.Controls.ContextMenu>(o, menu, v8);
            new WPFControl<System.Windows.Controls.ContextMenu>(o, menu, v8);
            new WPFItemsControl<System.Windows.Controls.ContextMenu>(o, menu, v8);
            // Setting "opened" to true shows the menu at once, and setting it to false closes it.
            // Reading it tells whether the menu is currently open.
            o.Property("opened", () =>
            {
                return menu.IsOpen;
            }, (object e) =>
            {
                menu.IsOpen = System.Convert.ToBoolean(e);
            });
            // Placement is exchanged as the lower-camel-case name of a PlacementMode value, so
            // PlacementMode.MousePoint reads as "mousePoint".
            o.Property("placement", () =>
            {
                // Each case returns the same name that the setter below accepts, so a value read
                // here can be written back unchanged.
                switch (menu.Placement)
                {
                    case System.Windows.Controls.Primitives.PlacementMode.Absolute:
                        return "absolute";
                    case System.Windows.Controls.Primitives.PlacementMode.Relative:
                        return "relative";
                    case System.Windows.Controls.Primitives.PlacementMode.Bottom:
                        return "bottom";
                    case System.Windows.Controls.Primitives.PlacementMode.Center:
                        return "center";
                    case System.Windows.Controls.Primitives.PlacementMode.Right:
                        return "right";
                    case System.Windows.Controls.Primitives.PlacementMode.AbsolutePoint:
                        return "absolutePoint";
                    case System.Windows.Controls.Primitives.PlacementMode.RelativePoint:
                        return "relativePoint";
                    case System.Windows.Controls.Primitives.PlacementMode.Mouse:
                        return "mouse";
                    case System.Windows.Controls.Primitives.PlacementMode.MousePoint:
                        return "mousePoint";
                    case System.Windows.Controls.Primitives.PlacementMode.Left:
                        return "left";
                    case System.Windows.Controls.Primitives.PlacementMode.Top:
                        return "top";
                    case System.Windows.Controls.Primitives.PlacementMode.Custom:
                        return "custom";
                    // Any value outside the twelve listed modes reads as "unknown".
                    default:
                        return "unknown";
                }
            }, (object p) =>
            {
                // Names are matched exactly and case-sensitively, so "Mouse" or "unknown" fall to
                // the default case and leave Placement unchanged.
                switch (p.ToString())
                {
                    // WPF places most modes relative to the target element. The exceptions are
                    // "absolute" and "absolutePoint", which use the screen, and "mouse" and
                    // "mousePoint", which use the pointer.
                    case "absolute":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Absolute;
                        break;
                    case "relative":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
                        break;
                    case "bottom":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                        break;
                    case "center":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Center;
                        break;
                    case "right":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
                        break;
                    case "absolutePoint":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.AbsolutePoint;
                        break;
                    case "relativePoint":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
                        break;
                    case "mouse":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse;
                        break;
                    case "mousePoint":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                        break;
                    case "left":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Left;
                        break;
                    case "top":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                        break;
                    case "custom":
                        menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Custom;
                        break;
                    default:
                        break;
                }
            });
            // Returns the wrapper attached to the target element if there is one, and otherwise a
            // new wrapper around PlacementTarget.
            o.Property("target", () =>
            {
                V8ObjectImp target = V8ObjectAttached.Get(menu.PlacementTarget);
                if (target == null)
                {
                    target = new V8ObjectImp(v8, menu.PlacementTarget);
                }
                return target;
            }, (object t) =>
            {
                // A wrapper's holder must be a UIElement. A value that is not a wrapper fails the
                // first cast and is cast directly to UIElement in the catch. A null value leaves
                // PlacementTarget unchanged.
                try
                {
                    V8ObjectImp v8o = (V8ObjectImp)t;
                    if (v8o != null)
                    {
                        menu.PlacementTarget = (System.Windows.UIElement)v8o.GetHolder();
                    }
                }
                catch (System.Exception)
                {
                    // If t is neither a wrapper nor a UIElement, this second cast throws out of
                    // the setter.
                    menu.PlacementTarget = (System.Windows.UIElement)t;
                }
            });
            return o;
        }
    }
}
