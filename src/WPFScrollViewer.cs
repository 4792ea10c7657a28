/*
 * Wraps a new ScrollViewer with "canScroll", "hscroll" and "vscroll" properties. It also offers
 * two static functions that set the ScrollViewer attached scroll-bar visibility on the element
 * held by any wrapper. Those functions pass a lambda to setscroll, which turns a string into a
 * ScrollBarVisibility and calls that lambda with it.
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Controls;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFScrollViewer
	{
		/// <summary>
		/// Lets setscroll apply the parsed value without knowing which attached property it
		/// targets.
		/// </summary>
		private delegate void setter(System.Windows.Controls.ScrollBarVisibility scr);
		

		public static V8ObjectImp Create(V8 v8){
			
			ScrollViewer scroll = new ScrollViewer ();
			V8ObjectImp obj = new V8ObjectImp (v8, scroll);

			new WPFFrameworkElement<ScrollViewer> (obj, scroll,v8);
			new WPFControl<ScrollViewer> (obj, scroll,v8);
			new WPFContentControl<ScrollViewer> (obj, scroll,v8);

			obj.Property ("canScroll",
				() => {
					return scroll.CanContentScroll;
				},
				(c) => {
					scroll.CanContentScroll = Convert.ToBoolean(c);
				});

			Property.ScrollBarVisibility.Attach (obj, new Accessor<System.Windows.Controls.ScrollBarVisibility> (scroll, "HorizontalScrollBarVisibility"), "hscroll");
			Property.ScrollBarVisibility.Attach (obj, new Accessor<System.Windows.Controls.ScrollBarVisibility> (scroll, "VerticalScrollBarVisibility"), "vscroll");


			return obj;
		}

		private static void setscroll(object v, setter s){

			// Matching is exact and lowercase, so "Auto" or any unknown string sets nothing.
			switch (v.ToString ()) {
				case "auto":
					s (System.Windows.Controls.ScrollBarVisibility.Auto);
					return;


				case "disabled":
					s (System.Windows.Controls.ScrollBarVisibility.Disabled);
					return;

				case "hidden":
					s (System.Windows.Controls.ScrollBarVisibility.Hidden);
					return;

				case "visible":
					s (System.Windows.Controls.ScrollBarVisibility.Visible);
					return;

				default:
					return;


			}


		}

		public static object SetHorizontalScrollBarVisibility(object o, object v){

			// A null argument casts to null and nothing is set; the result is null in every case.
			V8ObjectImp el = (V8ObjectImp)o;
			if (el != null) {

				// The held object must be a UIElement, or this cast throws.
				UIElement e = (UIElement)el.GetHolder ();
				if (e != null) {
					
					setscroll (v, (vis) => {
						ScrollViewer.SetHorizontalScrollBarVisibility (e, vis);
					});

				}
				
			}

			return null;
		}

		public static object SetVerticalScrollBarVisibility(object o, object v){

			V8ObjectImp el = (V8ObjectImp)o;
			if (el != null) {

				UIElement e = (UIElement)el.GetHolder ();
				if (e != null) {

					setscroll (v, (vis) => {
						ScrollViewer.SetVerticalScrollBarVisibility (e, vis);
					});

				}

			}

			return null;
		}

	}
}
