/*
 * Wraps a new GridSplitter for script with framework-element and control properties. It also
 * exposes the resize behavior and resize direction as strings named after the WPF enum members.
 */
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFGridSplitter
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            GridSplitter splitter = new GridSplitter();
            V8ObjectImp imp = new V8ObjectImp(v8, splitter);
            new WPFFrameworkElement<GridSplitter>(imp, splitter, v8);
            new WPFControl<GridSplitter>(imp, splitter, v8);

            imp.Property("resizeBehavior",
                new V8ObjectImp.getter(() =>
                { 
                    // Each GridResizeBehavior member maps to its name with a lowercase first
                    // letter, so CurrentAndNext reads as "currentAndNext"; "unknown" appears only
                    // for an unnamed value.
                    switch(splitter.ResizeBehavior)
                    {
                        case GridResizeBehavior.BasedOnAlignment: return "basedOnAlignment";
                        case GridResizeBehavior.CurrentAndNext: return "currentAndNext";
                        case GridResizeBehavior.PreviousAndCurrent: return "previousAndCurrent";
                        case GridResizeBehavior.PreviousAndNext: return "previousAndNext";
                        default: return "unknown";
                    }
                }),
                new V8ObjectImp.setter((object r) =>
                { 
                    // The setter accepts exactly the four strings the getter returns. Any other
                    // text, including a different letter case, leaves the behavior as it was.
                    switch(r.ToString())
                    {
                        case "basedOnAlignment": splitter.ResizeBehavior = GridResizeBehavior.BasedOnAlignment; break;
                        case "currentAndNext": splitter.ResizeBehavior = GridResizeBehavior.CurrentAndNext; break;
                        case "previousAndCurrent": splitter.ResizeBehavior = GridResizeBehavior.PreviousAndCurrent; break;
                        case "previousAndNext": splitter.ResizeBehavior = GridResizeBehavior.PreviousAndNext; break;
                    }
                })     
            );

            imp.Property("resizeDirection",
                new V8ObjectImp.getter(() =>
                { 
                    // Auto, Columns and Rows read as "auto", "columns" and "rows".
                    switch(splitter.ResizeDirection)
                    {
                        case GridResizeDirection.Auto: return "auto";
                        case GridResizeDirection.Columns: return "columns";
                        case GridResizeDirection.Rows: return "rows";
                        default: return "unknown";
                    }
                }),
                new V8ObjectImp.setter((object d) =>
                { 
                    // Only those three lowercase strings change the direction, so a value read
                    // from the getter can be written straight back. "unknown" or "Rows" is
                    // ignored.
                    switch(d.ToString())
                    {
                        case "auto": splitter.ResizeDirection = GridResizeDirection.Auto; break;
                        case "columns": splitter.ResizeDirection = GridResizeDirection.Columns; break;
                        case "rows": splitter.ResizeDirection = GridResizeDirection.Rows; break;
                    }
                })     
            );


            return imp;
        }
    }
}
