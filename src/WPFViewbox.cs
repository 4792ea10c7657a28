/*
 * Builds a WPF Viewbox and its script wrapper, adds the shared framework-element members through
 * WPFFrameworkElement, and then adds Viewbox-specific members. These are stretch, stretchDirection
 * and child, which map enum values to names and move the child between wrapper and UIElement.
 * Create returns the wrapper, and the script reaches the Viewbox only through it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;

namespace valratia.plugin.net.bridge.UI {
	public class WPFViewbox {
		protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8) {
            System.Windows.Controls.Viewbox viewbox;
            V8ObjectImp ret;

            viewbox = new System.Windows.Controls.Viewbox();
            ret = new V8ObjectImp(v8, viewbox);
            // The instance is not kept, so whatever it adds to ret happens in its constructor.
            new WPFFrameworkElement<System.Windows.Controls.Viewbox>(ret, viewbox, v8);

            ret.Property("stretch", delegate() {
                switch (viewbox.Stretch) {
                case System.Windows.Media.Stretch.Fill: return "fill";
                case System.Windows.Media.Stretch.None: return "none";
                case System.Windows.Media.Stretch.Uniform: return "uniform";
                case System.Windows.Media.Stretch.UniformToFill: return "uniformToFill"; 
                }

                return "unknown";
            }, delegate(object s) {
                switch (s.ToString()) {
                case "uniform":
                    viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
                    break;
                case "fill":
                    viewbox.Stretch = System.Windows.Media.Stretch.Fill;
                    break;
                case "none":
                    viewbox.Stretch = System.Windows.Media.Stretch.None;
                    break;
                case "uniformToFill":
                    viewbox.Stretch = System.Windows.Media.Stretch.UniformToFill;
                    break;
                }
            });

            // The names are shortened: DownOnly reads as "down" and UpOnly as "up", and the setter
            // takes only those short forms.
            ret.Property("stretchDirection", delegate() {
                switch (viewbox.StretchDirection) {
                case System.Windows.Controls.StretchDirection.Both: return "both";
                case System.Windows.Controls.StretchDirection.DownOnly: return "down";
                case System.Windows.Controls.StretchDirection.UpOnly: return "up"; 
                }

                return "unknown";
            }, delegate(object d) {
                switch (d.ToString()) {
                case "both":
                    viewbox.StretchDirection = System.Windows.Controls.StretchDirection.Both;
                    break;
                case "down":
                    viewbox.StretchDirection = System.Windows.Controls.StretchDirection.DownOnly;
                    break;
                case "up":
                    viewbox.StretchDirection = System.Windows.Controls.StretchDirection.UpOnly;
                    break;
                }
            });

            ret.Property("child", delegate() {
                if (viewbox.Child == null) return null;

                // A child that already has an attached wrapper is returned as that wrapper, so the
                // script sees the same object it set; otherwise a new wrapper is made.
                V8ObjectImp o = V8ObjectAttached.Get(viewbox.Child);
                if (o == null) o = new V8ObjectImp(v8, viewbox.Child);
                
                return o;
            }, delegate(object c) {
                // Only a wrapper holding a UIElement is accepted. Any other value makes a cast
                // throw, the empty catch drops it, and the current child stays.
                try {
                    V8ObjectImp oo = (V8ObjectImp)c;

                    if (oo != null)
                        viewbox.Child = (System.Windows.UIElement)oo.GetHolder();
                } catch (Exception e) {
                }
            }); 
                
            return ret;
        }
	}
}
