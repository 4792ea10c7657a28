/*
 * Adds paint and stroke properties to the wrapper of any Shape: fill and stroke brushes, dash
 * pattern, stretch, line caps and join, dash offset and stroke thickness. Brushes go through
 * WPFBrush.MakeBrush on both read and write, and enum-valued properties use typed Attach helpers
 * bound by property name.
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFShape<T> where T: System.Windows.Shapes.Shape
	{

			
		public WPFShape(V8ObjectImp o, T e, V8 v8){

			o.Property ("fill",
				() => {
					return WPFBrush.MakeBrush(e.Fill, v8);
				},
				(b) => {
					e.Fill = WPFBrush.MakeBrush(b);
				});

			o.Property ("stroke",
				() => {
					return WPFBrush.MakeBrush(e.Stroke, v8);
				},
				(b) => {
					e.Stroke = WPFBrush.MakeBrush(b);
				});


			o.Property ("strokeDashArray",
				() => {
					
					// The dash pattern is write-only; reads return null.
					return null;
				},
				(t) => {



					// Each array element is converted to double, so [4, "2"] gives the pattern 4,
					// 2; null leaves the pattern unchanged and a non-array value makes the cast
					// throw.
					Array ar = (Array)t;
					if (ar != null) {
						DoubleCollection col = new DoubleCollection ();

						for (int i = 0; i < ar.Length; i++) {
							col.Add (Convert.ToDouble (ar.GetValue (i)));
						}

						e.StrokeDashArray = col;
					}
				});

			Property.Stretch.Attach (o, new Accessor<System.Windows.Media.Stretch> (e, "Stretch"), "stretch",v8);

			Property.PenLineCap.Attach (o, new Accessor<System.Windows.Media.PenLineCap> (e, "StrokeDashCap"), "strokeDashCap",v8);
			Property.PenLineCap.Attach (o, new Accessor<System.Windows.Media.PenLineCap> (e, "StrokeEndLineCap"), "strokeEndLineCap",v8);
			Property.PenLineCap.Attach (o, new Accessor<System.Windows.Media.PenLineCap> (e, "StrokeStartLineCap"), "strokeStartLineCap",v8);

			Property.PenLineJoin.Attach (o, new Accessor<System.Windows.Media.PenLineJoin> (e, "StrokeLineJoin"), "strokeLineJoin",v8);

			o.Property ("strokeDashOffset",
				() => {
					return e.StrokeDashOffset;
				},
				(of) => {
					e.StrokeDashOffset = Convert.ToDouble(of);
				});


			o.Property ("strokeThickness",
				() => {
					return e.StrokeThickness;
				},
				(of) => {
					e.StrokeThickness = Convert.ToDouble(of);
				});
		}
	}
}
