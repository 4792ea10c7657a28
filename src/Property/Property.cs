/*
 * Exposes properties of WPF objects to script wrappers (V8ObjectImp) as named getter and setter
 * pairs. Accessor reads and writes one named property by reflection, and each helper class's
 * static Attach turns one value type into something a script can use. Enum values become
 * lower-camel names. The structs Thickness, CornerRadius and Point become sub-objects whose
 * members read, change and write back the whole value. Collections become sub-objects with Add,
 * Remove, Get, Clear and count. Objects handed out are the wrapper V8ObjectAttached finds, or a
 * new one, and wrappers passed in are unwrapped with GetHolder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace valratia.plugin.net.bridge.UI.Property {
	/// <summary>
	/// Finds the property by name on the object's runtime type at every Get and Set, with no
	/// caching, so one Accessor type serves any object that has a public property of that name.
	/// </summary>
	public class Accessor<T>{
		/// <summary>
		/// The target object and property name; both are fixed at construction and used by every
		/// Get and Set.
		/// </summary>
		private object m_object;
		private string m_name;

        public Accessor(object o, string property)
        {
            m_object = o;
            m_name = property;
        }

        public void Set(T value)
        {
            MethodInfo mi;

            // The property must be public and have a public setter, because GetSetMethod() with no
            // argument returns only a public accessor; otherwise the lookup yields null and the
            // next call on it throws.
            mi = m_object.GetType().GetProperty(m_name).GetSetMethod();
            // Invoke takes its arguments as an object array, so the value is boxed here.
            object[] obj = { value };

            mi.Invoke(m_object, obj);
        }

        public T Get()
        {
            MethodInfo mi;

            mi = m_object.GetType().GetProperty(m_name).GetGetMethod();
            object[] obj = {};

            // Invoke returns the value boxed, and the cast unboxes it, so for value types T must
            // match the property type exactly; for example, an Accessor<double> on an int property
            // throws InvalidCastException.
            return (T)mi.Invoke(m_object, obj);
        }
	}

	/// <summary>
	/// Exposes an object-valued property as a script object rather than as a converted value.
	/// </summary>
	class Base {
        public static void Attach(V8ObjectImp o, Accessor<object> ac, string name, V8 v8)
        {
			o.Property(name, delegate() {
			    object ret;
				V8ObjectImp obj;

				ret = ac.Get();

				// The as cast turns a value that is not a DependencyObject into null before the
				// lookup; when the lookup gives no wrapper, a new one is made around the value.
				obj = V8ObjectAttached.Get(ret as DependencyObject);
				if (obj == null)
					obj = new V8ObjectImp(v8, ret);

				return obj;
			}, delegate(object t) {
				// A wrapper is unwrapped to the object it holds. Any other value makes the cast
				// throw, and the catch then stores the script value itself. An exception from the
				// unwrapped Set also lands in the catch. A null value casts without error and sets
				// nothing.
				try {
					V8ObjectImp v8o = (V8ObjectImp)t;
					if (v8o != null)
						ac.Set(v8o.GetHolder());
				} catch (Exception e) {
					ac.Set(t);
				}
			});
		}
	}

	/// <summary>
	/// The enum helpers that follow share this shape. The getter maps each listed member to a
	/// lower-camel name and anything else to "unknown". The setter matches the value's string form
	/// case-sensitively and ignores any other string, so the property keeps its value; for example,
	/// "Center" changes nothing.
	/// </summary>
	class HorizontalAlignment {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.HorizontalAlignment> ac, string name) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.HorizontalAlignment.Center: return "center";
				case System.Windows.HorizontalAlignment.Stretch: return "stretch";
				case System.Windows.HorizontalAlignment.Left: return "left";
				case System.Windows.HorizontalAlignment.Right: return "right";
				}

				return "unknown";
			}, delegate(object a) {
				switch (a.ToString()) {
				case "center":
					ac.Set(System.Windows.HorizontalAlignment.Center);
					break;
				case "stretch":
					ac.Set(System.Windows.HorizontalAlignment.Stretch);
					break;
				case "left":
					ac.Set(System.Windows.HorizontalAlignment.Left);
					break;
				case "right":
					ac.Set(System.Windows.HorizontalAlignment.Right);
					break;
				}
			});
		}
	}

	/// <summary>
	/// The same mapping as the horizontal one, with "top" and "bottom" in place of left and right.
	/// </summary>
	class VerticalAlignment {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.VerticalAlignment> ac, string name) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.VerticalAlignment.Center: return "center";
				case System.Windows.VerticalAlignment.Stretch: return "stretch";
				case System.Windows.VerticalAlignment.Top: return "top";
				case System.Windows.VerticalAlignment.Bottom: return "bottom";
				}

				return "unknown";
			}, delegate(object a) {
				switch (a.ToString()) {
				case "center":
					ac.Set(System.Windows.VerticalAlignment.Center);
					break;
				case "stretch":
					ac.Set(System.Windows.VerticalAlignment.Stretch);
					break;
				case "top":
					ac.Set(System.Windows.VerticalAlignment.Top);
					break;
				case "bottom":
					ac.Set(System.Windows.VerticalAlignment.Bottom);
					break;
				}
			});
		}
	}

	/// <summary>
	/// Four names, one per ScrollBarVisibility member.
	/// </summary>
	class ScrollBarVisibility {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Controls.ScrollBarVisibility> ac, string name) {
			o.Property(name, delegate () {
				switch (ac.Get()) {
				case System.Windows.Controls.ScrollBarVisibility.Auto: return "auto";
				case System.Windows.Controls.ScrollBarVisibility.Disabled: return "disabled";
				case System.Windows.Controls.ScrollBarVisibility.Hidden: return "hidden";
				case System.Windows.Controls.ScrollBarVisibility.Visible: return "visible";
				}

				return "unknown";
			}, delegate(object v) {
				switch (v.ToString()) {
				case "auto":
					ac.Set(System.Windows.Controls.ScrollBarVisibility.Auto);
					break;
				case "disabled":
					ac.Set(System.Windows.Controls.ScrollBarVisibility.Disabled);
					break;
				case "hidden":
					ac.Set(System.Windows.Controls.ScrollBarVisibility.Hidden);
					break;
				case "visible":
					ac.Set(System.Windows.Controls.ScrollBarVisibility.Visible);
					break;
				}
			});
		}
	}

	/// <summary>
	/// Only two names; any other string leaves the orientation unchanged.
	/// </summary>
	class Orientation {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Controls.Orientation> ac, string name) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.Controls.Orientation.Horizontal: return "horizontal";
				case System.Windows.Controls.Orientation.Vertical: return "vertical";
				}

				return "unknown";
			}, delegate(object or) {
				switch (or.ToString()) {
				case "horizontal":
					ac.Set(System.Windows.Controls.Orientation.Horizontal);
					break;
				case "vertical":
					ac.Set(System.Windows.Controls.Orientation.Vertical);
					break;
				}
			});
		}
	}

	/// <summary>
	/// Thickness is a struct, so Get returns a copy. Each setter reads the whole value, changes one
	/// side and writes it back; without the final Set the change would be lost. The sides live on a
	/// separate wrapper attached under name, so with name "margin" a script reads margin.left.
	/// </summary>
	class Thickness {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Thickness> ac, string name, V8 v8)
        {
			V8ObjectImp obj;
			
			obj = new V8ObjectImp(v8);

			obj.Property("top", delegate() {
				return ac.Get().Top;
			}, delegate (object th) {
				System.Windows.Thickness t = ac.Get();
				t.Top = System.Convert.ToDouble(th);
				ac.Set(t);
			});

			obj.Property("bottom", delegate() {
				return ac.Get().Bottom;
			}, delegate (object th) {
				System.Windows.Thickness t = ac.Get();
				t.Bottom = System.Convert.ToDouble(th);
				ac.Set(t);
			});

			obj.Property("left", delegate() {
				return ac.Get().Left;
			}, delegate (object th) {
				System.Windows.Thickness t = ac.Get();
				t.Left = System.Convert.ToDouble(th);
				ac.Set(t);
			});

			obj.Property("right", delegate() {
				return ac.Get().Right;
			}, delegate (object th) {
				System.Windows.Thickness t = ac.Get();
				t.Right = System.Convert.ToDouble(th);
				ac.Set(t);
			});

			// "all" is write-only: its getter returns null, and setting 5 writes 5 to all four
			// sides in a single Set.
			obj.Property("all", delegate() {
				return null;
			}, delegate(object w) {
				System.Windows.Thickness t = ac.Get();

				t.Left = System.Convert.ToDouble(w);
				t.Right = System.Convert.ToDouble(w);
				t.Top = System.Convert.ToDouble(w);
				t.Bottom = System.Convert.ToDouble(w);

				ac.Set(t);
			});

			// The sub-object keeps no values of its own; each member goes through ac to the live
			// property at every read or write.
			o.Attach(name, obj);
        }
	}

	/// <summary>
	/// The same read-change-write pattern as Thickness, with one member per corner and a write-only
	/// "all".
	/// </summary>
	class CornerRadius {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.CornerRadius> ac, string name, V8 v8)
        {
			V8ObjectImp obj;
			
			obj = new V8ObjectImp(v8);

			obj.Property("topLeft", delegate() {
				return ac.Get().TopLeft;
			}, delegate (object th) {
				System.Windows.CornerRadius r = ac.Get();
				r.TopLeft = System.Convert.ToDouble(th);
				ac.Set(r);
			});

			obj.Property("bottomLeft", delegate() {
				return ac.Get().BottomLeft;
			}, delegate (object th) {
				System.Windows.CornerRadius r = ac.Get();
				r.BottomLeft = System.Convert.ToDouble(th);
				ac.Set(r);
			});

			obj.Property("topRight", delegate() {
				return ac.Get().TopRight;
			}, delegate (object th) {
				System.Windows.CornerRadius r = ac.Get();
				r.TopRight = System.Convert.ToDouble(th);
				ac.Set(r);
			});

			obj.Property("bottomRight", delegate() {
				return ac.Get().BottomRight;
			}, delegate (object th) {
				System.Windows.CornerRadius r = ac.Get();
				r.BottomRight = System.Convert.ToDouble(th);
				ac.Set(r);
			});


			// Setting 3 gives every corner a radius of 3 in one Set.
			obj.Property("all", delegate() {
				return null;
			}, delegate(object w) {
				System.Windows.CornerRadius r = ac.Get();

				r.TopLeft = System.Convert.ToDouble(w);
				r.TopRight = System.Convert.ToDouble(w);
				r.BottomLeft = System.Convert.ToDouble(w);
				r.BottomRight = System.Convert.ToDouble(w);

				ac.Set(r);
			});

			o.Attach(name, obj);
        }
	}

	/// <summary>
	/// Wraps an ICollection&lt;T&gt; as a sub-object under name. The methods act on the live
	/// collection, so changes are seen by both the script and WPF.
	/// </summary>
	class Collection<T> {
        public static void Attach(V8ObjectImp o, ICollection<T> e, string name, V8 v8)
        {
			V8ObjectImp obj = new V8ObjectImp(v8);

			// The unwrapping follows Base's setter: a wrapper adds its held object cast to T, and
			// any other value is cast to T directly in the catch. If that second cast fails, the
			// exception leaves the delegate.
			obj.Method("Add", delegate(object ob) {
				try {
					V8ObjectImp v8o = (V8ObjectImp)ob;

					if (v8o != null)
						e.Add((T)v8o.GetHolder());
				} catch (Exception exc) {
					e.Add((T)ob);
				}

				return null;
			});

			obj.Method("Remove", delegate(object ob) {
				try {
					V8ObjectImp v8o = (V8ObjectImp)ob;

					if (v8o != null)
						e.Remove((T)v8o.GetHolder());
				} catch (Exception exc) {
					e.Remove((T)ob);
				}

				return null;
			});

			obj.Method("Clear", delegate() {
				e.Clear();

				return null;
			});

			// A null setter makes count read-only.
			obj.Property("count", delegate() {
				return e.Count;
			}, null);

			// ICollection has no indexer, so the index is counted in enumeration order: for i = 2
			// the loop skips two items and wraps the third. A negative index never matches, so the
			// loop ends and returns null. Convert.ToInt32 rounds a fractional index to even, so
			// 2.5 gives 2.
			obj.Method("Get", delegate(object item) {
				if (e.Count <= 0) 
					return null;

				int i = System.Convert.ToInt32(item);
				if (i >= e.Count)
					return null;

				int counter = 0;
				foreach (T tt in e) {
					object t = tt;

                    if (counter != i) { counter++; continue; }

					try {
						// The cast throws for items that are not DependencyObjects, and the empty
						// catch falls through to a new wrapper.
						V8ObjectImp oo = V8ObjectAttached.Get((DependencyObject)t);
						if (oo == null)
							return new V8ObjectImp(v8, t);

						return oo;
					} catch (Exception exc) {
					}

					return new V8ObjectImp(v8, t);
				}
	
				return null;
			});

			o.Attach(name, obj);
		}
	}

	/// <summary>
	/// Works on a non-generic IList, so it can read and remove by index. T is used only for the
	/// casts in Add and Remove.
	/// </summary>
	class List<T> {
        public static void Attach(V8ObjectImp o, IList e, string name, V8 v8)
        {
			V8ObjectImp obj = new V8ObjectImp(v8);

			obj.Method("Add", delegate(object ob) {
				try {
					V8ObjectImp v8o = (V8ObjectImp)ob;

					if (v8o != null)
						e.Add((T)v8o.GetHolder());
				} catch (Exception exc) {
					e.Add((T)ob);
				}

				return null;
			});

			obj.Method("Remove", delegate(object ob) {
				try {
					V8ObjectImp v8o = (V8ObjectImp)ob;

					if (v8o != null)
						e.Remove((T)v8o.GetHolder());
				} catch (Exception exc) {
					e.Remove((T)ob);
				}

				return null;
			});


			obj.Method("RemoveAt", delegate(object c) {
				if (e.Count <= 0)
					return null;

				int id = System.Convert.ToInt32(c);
				if (id < 0 || id >= e.Count)
					return null;

				// The item is read before removal so it can be returned wrapped. A count of zero
				// or an index outside the list returns null and removes nothing.
				object removed = e[id];
				try { e.RemoveAt(id); } catch (Exception exc) { }
				return new V8ObjectImp(v8, removed);
			});

			obj.Method("Clear", delegate() {
				e.Clear();

				return null;
			});

			obj.Property("count", delegate() {
				return e.Count;
			}, null);

			// Unlike the ICollection version, this checks negative indexes itself and reads
			// through the indexer; with three items, both 3 and -1 give null.
			obj.Method("Get", delegate(object item) {
				if (e.Count <= 0) 
					return null;

				int i = System.Convert.ToInt32(item);
				if (i < 0 || i >= e.Count)
					return null;

				try {
                    // Items that are not DependencyObjects make this cast throw, and they get a
                    // new wrapper below.
                    V8ObjectImp oo = V8ObjectAttached.Get((DependencyObject)e[i]);

					if (oo == null)
                        return new V8ObjectImp(v8, e[i]);

					return oo;
				} catch (Exception exc) { }

				return new V8ObjectImp(v8, e[i]);
			});


			o.Attach(name, obj);
		}
	}

	/// <summary>
	/// Four names, one per TextAlignment member, matched case-sensitively when set.
	/// </summary>
	class TextAlignment {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.TextAlignment> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.TextAlignment.Left: return "left";
				case System.Windows.TextAlignment.Right: return "right";
				case System.Windows.TextAlignment.Center: return "center";
				case System.Windows.TextAlignment.Justify: return "justify";
				}

				return "unknown";
			}, delegate(object a) {
				switch (a.ToString()) {
				case "left":
					ac.Set(System.Windows.TextAlignment.Left);
					break;
				case "right":
					ac.Set(System.Windows.TextAlignment.Right);
					break;
				case "center":
					ac.Set(System.Windows.TextAlignment.Center);
					break;
				case "justify":
					ac.Set(System.Windows.TextAlignment.Justify);
					break;
				}
			});
		}
	}

	/// <summary>
	/// FontStyle is a struct with no constant values, so the getter compares it with FontStyles.
	/// </summary>
	class FontStyle {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.FontStyle> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				System.Windows.FontStyle s = ac.Get();

				// Equality against the three FontStyles values decides the name; any other style
				// reads as "unknown".
				if (s == System.Windows.FontStyles.Normal) return "normal";
				if (s == System.Windows.FontStyles.Italic) return "italic";
				if (s == System.Windows.FontStyles.Oblique) return "oblique";

				return "unknown";
			}, delegate(object s) {
				switch (s.ToString()) {
				case "normal":
					ac.Set(System.Windows.FontStyles.Normal);
					break;
				case "italic":
					ac.Set(System.Windows.FontStyles.Italic);
					break;
				case "oblique":
					ac.Set(System.Windows.FontStyles.Oblique);
					break;
				}
			});
		}
	}

	/// <summary>
	/// The getter switches on the OpenType weight (100 to 950), so a weight with two names, such as
	/// semiBold and demiBold, reads as the first.
	/// </summary>
	class FontWeight {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.FontWeight> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				// A weight outside the listed steps, for example one made from OpenType weight
				// 450, reads as "unknown".
				switch (ac.Get().ToOpenTypeWeight()) {
				case 100: return "thin";
				case 200: return "extraLight";
				case 300: return "light";
				case 400: return "normal";
				case 500: return "medium";
				case 600: return "semiBold";
				case 700: return "bold";
				case 800: return "extraBold";
				case 900: return "black";
				case 950: return "extraBlack";
				}

				return "unknown";
			}, delegate(object w) {
				// The setter also takes synonyms the getter never returns. Setting "heavy" stores
				// FontWeights.Heavy, whose weight is 900, so it reads back as "black".
				switch (w.ToString()) {
				case "thin": ac.Set(System.Windows.FontWeights.Thin); break;
				case "extraLight": ac.Set(System.Windows.FontWeights.ExtraLight); break;
				case "ultraLight": ac.Set(System.Windows.FontWeights.UltraLight); break;
				case "light": ac.Set(System.Windows.FontWeights.Light); break;
				case "normal": ac.Set(System.Windows.FontWeights.Normal); break;
				case "regular": ac.Set(System.Windows.FontWeights.Regular); break;
				case "medium": ac.Set(System.Windows.FontWeights.Medium); break;
				case "semiBold": ac.Set(System.Windows.FontWeights.SemiBold); break;
				case "demiBold": ac.Set(System.Windows.FontWeights.DemiBold); break;
				case "bold": ac.Set(System.Windows.FontWeights.Bold); break;
				case "extraBold": ac.Set(System.Windows.FontWeights.ExtraBold); break;
				case "ultraBold": ac.Set(System.Windows.FontWeights.UltraBold); break;
				case "black": ac.Set(System.Windows.FontWeights.Black); break;
				case "heavy": ac.Set(System.Windows.FontWeights.Heavy); break;
				case "extraBlack": ac.Set(System.Windows.FontWeights.ExtraBlack); break;
				case "ultraBlack": ac.Set(System.Windows.FontWeights.UltraBlack); break;
				}
			});
		}
	}

	/// <summary>
	/// Same as FontWeight, on the OpenType stretch (1 to 9); normal and medium are one value.
	/// </summary>
	class FontStretch {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.FontStretch> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				// A stretch outside 1 to 9 reads as "unknown".
				switch (ac.Get().ToOpenTypeStretch()) {
				case 1: return "ultraCondensed";
				case 2: return "extraCondensed";
				case 3: return "condensed";
				case 4: return "semiCondensed";
				case 5: return "normal";
				case 6: return "semiExpanded";
				case 7: return "expanded";
				case 8: return "extraExpanded";
				case 9: return "ultraExpanded";
				}

				return "unknown";
			}, delegate(object s) {
				switch (s.ToString()) {
				case "ultraCondensed": ac.Set(System.Windows.FontStretches.UltraCondensed); break;
				case "extraCondensed": ac.Set(System.Windows.FontStretches.ExtraCondensed); break;
				case "condensed": ac.Set(System.Windows.FontStretches.Condensed); break;
				case "semiCondensed": ac.Set(System.Windows.FontStretches.SemiCondensed); break;
				case "normal": ac.Set(System.Windows.FontStretches.Normal); break;
				case "medium": ac.Set(System.Windows.FontStretches.Medium); break;
				case "semiExpanded": ac.Set(System.Windows.FontStretches.SemiExpanded); break;
				case "expanded": ac.Set(System.Windows.FontStretches.Expanded); break;
				case "extraExpanded": ac.Set(System.Windows.FontStretches.ExtraExpanded); break;
				case "ultraExpanded": ac.Set(System.Windows.FontStretches.UltraExpanded); break;
				}
			});
		}
	}

	/// <summary>
	/// The same four Stretch names as the Viewbox stretch property.
	/// </summary>
	class Stretch {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.Stretch> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.Media.Stretch.None: return "none";
				case System.Windows.Media.Stretch.Fill: return "fill";
				case System.Windows.Media.Stretch.Uniform: return "uniform";
				case System.Windows.Media.Stretch.UniformToFill: return "uniformToFill";
				}

				return "unknown";
			}, delegate(object s) {
				switch (s.ToString()) {
				case "none":
					ac.Set(System.Windows.Media.Stretch.None);
					break;
				case "fill":
					ac.Set(System.Windows.Media.Stretch.Fill);
					break;
				case "uniform":
					ac.Set(System.Windows.Media.Stretch.Uniform);
					break;
				case "uniformToFill":
					ac.Set(System.Windows.Media.Stretch.UniformToFill);
					break;
				}
			});
		}
	}

	/// <summary>
	/// Four cap names; any other string leaves the cap unchanged.
	/// </summary>
	class PenLineCap {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.PenLineCap> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.Media.PenLineCap.Flat: return "flat";
				case System.Windows.Media.PenLineCap.Square: return "square";
				case System.Windows.Media.PenLineCap.Round: return "round";
				case System.Windows.Media.PenLineCap.Triangle: return "triangle";
				}

				return "unknown";
			}, delegate(object c) {
				switch (c.ToString()) {
				case "flat":
					ac.Set(System.Windows.Media.PenLineCap.Flat);
					break;
				case "square":
					ac.Set(System.Windows.Media.PenLineCap.Square);
					break;
				case "round":
					ac.Set(System.Windows.Media.PenLineCap.Round);
					break;
				case "triangle":
					ac.Set(System.Windows.Media.PenLineCap.Triangle);
					break;
				}
			});
		}
	}

	/// <summary>
	/// Three join names; any other string leaves the join unchanged.
	/// </summary>
	class PenLineJoin {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.PenLineJoin> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.Media.PenLineJoin.Miter: return "miter";
				case System.Windows.Media.PenLineJoin.Bevel: return "bevel";
				case System.Windows.Media.PenLineJoin.Round: return "round";
				}

				return "unknown";
			}, delegate(object j) {
				switch (j.ToString()) {
				case "miter":
					ac.Set(System.Windows.Media.PenLineJoin.Miter);
					break;
				case "bevel":
					ac.Set(System.Windows.Media.PenLineJoin.Bevel);
					break;
				case "round":
					ac.Set(System.Windows.Media.PenLineJoin.Round);
					break;
				}
			});
		}
	}

	/// <summary>
	/// Two rule names, "evenOdd" and "nonzero", matched case-sensitively.
	/// </summary>
	class FillRule {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.FillRule> ac, string name) {
			o.Property(name, delegate() {
				switch (ac.Get()) {
				case System.Windows.Media.FillRule.EvenOdd: return "evenOdd";
				case System.Windows.Media.FillRule.Nonzero: return "nonzero";
				}

				return "unknown";
			}, delegate(object f) {
				switch (f.ToString()) {
				case "evenOdd":
					ac.Set(System.Windows.Media.FillRule.EvenOdd);
					break;
				case "nonzero":
					ac.Set(System.Windows.Media.FillRule.Nonzero);
					break;
				}
			});
		}
	}

	/// <summary>
	/// A cursor reads as its lower-case name, such as "arrow" or "ibeam", and is set by the name of
	/// any Cursors member, in any case. An unknown name leaves the cursor unchanged.
	/// </summary>
	class Cursor {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Input.Cursor> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				System.Windows.Input.Cursor c = ac.Get();

				// A missing cursor reads as null rather than as a string.
				return (c == null) ? null : c.ToString().ToLowerInvariant();
			}, delegate(object c) {
				// The lookup runs on the value's string form among the public static properties of
				// Cursors, so "IBEAM" finds Cursors.IBeam.
				PropertyInfo pi = typeof(System.Windows.Input.Cursors).GetProperty(c.ToString(),
					BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);

				// A name that matches no property leaves pi null, and nothing is set.
				if (pi != null)
					ac.Set((System.Windows.Input.Cursor)pi.GetValue(null, null));
			});
		}
	}

	/// <summary>
	/// Read-only: the parent's attached wrapper, or a new one, and null without a parent.
	/// </summary>
	class Parent {
		public static void Attach(V8ObjectImp o, Accessor<DependencyObject> ac, string name, V8 v8) {
			o.Property(name, delegate() {
				// The setter is null, so a script cannot assign a parent through this property.
				DependencyObject p = ac.Get();

				if (p == null)
					return null;

				V8ObjectImp obj = V8ObjectAttached.Get(p);
				if (obj == null)
					obj = new V8ObjectImp(v8, p);

				return obj;
			}, null);
		}
	}

	/// <summary>
	/// Point is a struct, so it is read, changed and written back as Thickness is.
	/// </summary>
	class GradientPoint {
		public static void Attach(V8ObjectImp o, Accessor<System.Windows.Point> ac, string name, V8 v8)
		{
			V8ObjectImp obj = new V8ObjectImp(v8);

			// The members "x" and "y" each change one coordinate and write the whole Point back.
			obj.Property("x", delegate() {
				return ac.Get().X;
			}, delegate (object x) {
				System.Windows.Point p = ac.Get();
				p.X = System.Convert.ToDouble(x);
				ac.Set(p);
			});

			obj.Property("y", delegate() {
				return ac.Get().Y;
			}, delegate (object y) {
				System.Windows.Point p = ac.Get();
				p.Y = System.Convert.ToDouble(y);
				ac.Set(p);
			});

			o.Attach(name, obj);
		}
	}

	/// <summary>
	/// The window's taskbar entry, under one sub-object. The window gets its TaskbarItemInfo when a
	/// member is first read or written.
	/// </summary>
	class TaskbarItemInfo {
		public static void Attach(V8ObjectImp o, Window win, string name, V8 v8)
		{
			V8ObjectImp obj = new V8ObjectImp(v8);
			// Creates the TaskbarItemInfo on first use and returns the same instance afterwards,
			// so even reading progressState on a fresh window attaches one with its default
			// values.
			Func<System.Windows.Shell.TaskbarItemInfo> info = delegate() {
				if (win.TaskbarItemInfo == null)
					win.TaskbarItemInfo = new System.Windows.Shell.TaskbarItemInfo();

				return win.TaskbarItemInfo;
			};

			obj.Property("progressState", delegate() {
				switch (info().ProgressState) {
				case System.Windows.Shell.TaskbarItemProgressState.None: return "none";
				case System.Windows.Shell.TaskbarItemProgressState.Indeterminate: return "indeterminate";
				case System.Windows.Shell.TaskbarItemProgressState.Normal: return "normal";
				case System.Windows.Shell.TaskbarItemProgressState.Error: return "error";
				case System.Windows.Shell.TaskbarItemProgressState.Paused: return "paused";
				}

				return "unknown";
			}, delegate(object s) {
				switch (s.ToString()) {
				case "none":
					info().ProgressState = System.Windows.Shell.TaskbarItemProgressState.None;
					break;
				case "indeterminate":
					info().ProgressState = System.Windows.Shell.TaskbarItemProgressState.Indeterminate;
					break;
				case "normal":
					info().ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal;
					break;
				case "error":
					info().ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
					break;
				case "paused":
					info().ProgressState = System.Windows.Shell.TaskbarItemProgressState.Paused;
					break;
				}
			});

			// From 0 (empty) to 1 (full).
			obj.Property("progressValue", delegate() {
				return info().ProgressValue;
			}, delegate(object v) {
				info().ProgressValue = System.Convert.ToDouble(v);
			});

			obj.Property("description", delegate() {
				return info().Description;
			}, delegate(object d) {
				// Any value is stored as its string form.
				info().Description = d.ToString();
			});

			o.Attach(name, obj);
		}
	}
}
