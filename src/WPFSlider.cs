/*
 * Wraps a new Slider for script use, adding orientation, selection range, tick frequency, explicit
 * tick positions and tick placement on top of the generic framework, control and range helpers.
 * Tick placement is translated between WPF's TopLeft and BottomRight values and side names that
 * depend on the slider's orientation.
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFSlider
	{
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8){

			Slider slider = new Slider();
			V8ObjectImp obj = new V8ObjectImp (v8,slider);

			new WPFFrameworkElement<Slider> (obj, slider,v8);
			new WPFControl<Slider> (obj, slider,v8);
			new WPFRangeBase<Slider> (obj,slider,v8);

			Property.Orientation.Attach (obj, new Accessor<System.Windows.Controls.Orientation> (slider, "Orientation"), "orientation");


			obj.Property ("selectionEnabled",
				() => {
					return slider.IsSelectionRangeEnabled;
				},
				(s) => {
					slider.IsSelectionRangeEnabled = Convert.ToBoolean(s);
				});

			obj.Property ("selectionEnd",
				() => {
					return slider.SelectionEnd;
				},
				(s) => {
					slider.SelectionEnd = Convert.ToDouble(s);
				});

			obj.Property ("selectionStart",
				() => {
					return slider.SelectionStart;
				},
				(s) => {
					slider.SelectionStart = Convert.ToDouble(s);
				});

			obj.Property ("tickFrequency",
				() => {
					return slider.TickFrequency;
				},
				(s) => {
					slider.TickFrequency = Convert.ToDouble(s);
				});


			// Tick positions are write-only; each array element is converted to a double, so [0,
			// "5", 10] places ticks at 0, 5 and 10, and null leaves them unchanged.
			obj.Property ("ticks",
				() => {

					return null;
				},
				(t) => {
					
					

					Array ar = (Array)t;
					if (ar != null) {
						System.Windows.Media.DoubleCollection col = new System.Windows.Media.DoubleCollection ();

						for (int i = 0; i < ar.Length; i++) {
							col.Add (Convert.ToDouble (ar.GetValue (i)));
						}

						slider.Ticks = col;
					}
				});



			obj.Property ("tickPlacement",
				() => {


					// A horizontal slider reports TopLeft as "top" and BottomRight as "bottom", a
					// vertical one as "left" and "right"; None, Both and any other orientation
					// fall through to the second switch.
					switch (slider.Orientation) {
						case System.Windows.Controls.Orientation.Horizontal:
							switch (slider.TickPlacement) {
								case System.Windows.Controls.Primitives.TickPlacement.TopLeft:
									return "top";

								case System.Windows.Controls.Primitives.TickPlacement.BottomRight:
									return "bottom";
							}
							break;

						case System.Windows.Controls.Orientation.Vertical:
							switch (slider.TickPlacement) {
								case System.Windows.Controls.Primitives.TickPlacement.TopLeft:
									return "left";

								case System.Windows.Controls.Primitives.TickPlacement.BottomRight:
									return "right";
							}
							break;



						default:
							break;
					}

					switch (slider.TickPlacement) {
						case System.Windows.Controls.Primitives.TickPlacement.None:
							return "none";
						case System.Windows.Controls.Primitives.TickPlacement.Both:
							return "both";						
						default:
							return "unknown";
					}

				},
				(p) => {

					// Side names from either orientation are accepted, so "left" on a horizontal
					// slider still sets TopLeft; there is no case for "none" or "both", so those
					// strings leave the placement unchanged.
					switch (p.ToString ()) {
						case "top":
						case "left":
						case "topleft":
							slider.TickPlacement = System.Windows.Controls.Primitives.TickPlacement.TopLeft;
							break;

						case "bottom":
						case "right":
						case "bottomright":
							slider.TickPlacement = System.Windows.Controls.Primitives.TickPlacement.BottomRight;
							break;

					}
				});


			return obj;
		}
	}
}
