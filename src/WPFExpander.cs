/*
 * Creates a script wrapper for a new Expander. Helper classes layer on the control, content,
 * framework-element and header property sets, and the wrapper then adds the expanded state and the
 * expand direction as lowercase strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFExpander
    {
        public static V8ObjectImp Create(V8 v8)
        {
            Expander ex = new Expander();
            V8ObjectImp imp = new V8ObjectImp(v8, ex);
            new WPFControl<Expander>(imp, ex, v8);
            new WPFContentControl<Expander>(imp, ex, v8);
            new WPFFrameworkElement<Expander>(imp, ex, v8);
            new WPFHeaderedContentControl<Expander>(imp, ex, v8);



            // Convert.ToBoolean accepts a bool, a number (nonzero gives true) or the strings
            // "true" and "false"; any other string throws a FormatException.
            imp.Property("expanded",
                new V8ObjectImp.getter(() => { return ex.IsExpanded; }),
                new V8ObjectImp.setter((object el) => { ex.IsExpanded = Convert.ToBoolean(el); }));

            imp.Property("expandDirection",
                new V8ObjectImp.getter(() => {
                    // Maps each ExpandDirection to its lowercase name, and returns "unknown" only
                    // for a value outside the four named ones.
                    switch (ex.ExpandDirection)
                    {
                        case ExpandDirection.Down: return "down";
                        case ExpandDirection.Left: return "left";
                        case ExpandDirection.Right: return "right";
                        case ExpandDirection.Up: return "up";
                        default: return "unknown";
                    }
                }),
                new V8ObjectImp.setter((object d) =>
                {
                    // Only the four exact lowercase names change the direction; for example "Up"
                    // or "north" is ignored and the current direction stays.
                    switch (d.ToString())
                    {
                        case "down":
                            ex.ExpandDirection = ExpandDirection.Down;
                            break;
                        case "left":
                            ex.ExpandDirection = ExpandDirection.Left;
                            break;
                        case "right":
                            ex.ExpandDirection = ExpandDirection.Right;
                            break;
                        case "up":
                            ex.ExpandDirection = ExpandDirection.Up;
                            break;
                    }
                }));
            return imp;
        }
    }
}
