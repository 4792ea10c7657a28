using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace valratia.plugin.net.bridge.UI.Property {
	/// <summary>
	/// Looks up the named property by reflection on every Get and Set. A name the object lacks
	/// makes GetProperty return null, so the failure shows only at first access.
	/// </summary>
	public class Accessor<T>{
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

            mi = m_object.GetType().GetProperty(m_name).GetSetMethod();
            object[] obj = { value };

            mi.Invoke(m_object, obj);
        }

        public T Get()
        {
            MethodInfo mi;

            mi = m_object.GetType().GetProperty(m_name).GetGetMethod();
            object[] obj = {};

            // The cast unboxes, so for value types T must be exactly the property's type.
            return (T)mi.Invoke(m_object, obj);
        }
	}

	class Base {
        public static void Attach(V8ObjectImp o, Accessor<object> ac, string name, V8 v8)
        {
			o.Property(name, delegate() {
			    DependencyObject ret;
				V8ObjectImp obj;

				ret = (DependencyObject)ac.Get();

				obj = V8ObjectAttached.Get(ret);
				if (obj == null)
					obj = new V8ObjectImp(v8, ret);

				return obj;
			}, delegate(object t) {
				// Wrapped objects are unwrapped before storing, while other values fail the cast
				// and are stored as given. A null passes the cast and sets nothing.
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
	/// Thickness is a struct, so each side setter reads a copy, changes one field and writes the
	/// whole value back. Editing the copy without Set would have no effect.
	/// </summary>
	class Thickness {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Thickness> ac, string name, V8 v8)
        {
			V8ObjectImp obj;
			
			// One sub-object is attached under the given name, and its getters read the live value
			// on each access.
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

			// "all" is write-only: it reads as null, and writing 5 gives 5 on all four sides.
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

			o.Attach(name, obj);
        }
	}

	/// <summary>
	/// Same read-modify-write pattern as Thickness, because CornerRadius is also a struct.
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

	class Collection<T> {
        public static void Attach(V8ObjectImp o, ICollection<T> e, string name, V8 v8)
        {
			V8ObjectImp obj = new V8ObjectImp(v8);

			// Wrappers are unwrapped; a raw value is cast to T instead, and a value that is not a
			// T throws from the catch block.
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

			obj.Property("count", delegate() {
				return e.Count;
			}, null);

			// ICollection has no indexer, so Get walks the items; index 2 skips the first two.
			// Index 0 to count-1 yields an item; a negative index matches nothing and returns null
			// after the walk.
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
						// Items that are not DependencyObjects fail this cast and fall through to
						// a fresh wrapper.
						V8ObjectImp oo = V8ObjectAttached.Get((DependencyObject)t);
						if (oo == null)
							return new V8ObjectImp(v8, t);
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
	/// The list is untyped; T is used only to cast values given to Add and Remove.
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
				if (id >= e.Count)
					return null;

				// The item is read before removal so it can be returned wrapped. A count of zero
				// or an index past the end returns null and removes nothing.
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

			obj.Method("Get", delegate(object item) {
				if (e.Count <= 0) 
					return null;

				int i = System.Convert.ToInt32(item);
				if (i >= e.Count)
					return null;

				try {
                    // Reuses an attached wrapper. Items that are not DependencyObjects fail the
                    // cast and get a fresh wrapper.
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
}
