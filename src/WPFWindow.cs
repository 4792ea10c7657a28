/*
 * Builds a WPF Window and its script wrapper, adds the shared framework-element, content-control
 * and control members, and then adds window members. These include style, resize and sizing modes,
 * title, icon, position, topmost, active and a taskbar sub-object. Two event handlers are wired at
 * creation: a left-button press anywhere on the window drags it, and every close request is
 * cancelled and passed to the script's closing method. Create returns the wrapper.
 */
using System;
using System.ComponentModel;

using System.Windows;
using System.Windows.Input;

using System.Windows.Controls;

using System.Windows.Media.Animation;

using Bridge = valratia.plugin.net.bridge;
using BridgeUI = valratia.plugin.net.bridge.UI;

namespace valratia.plugin.net.bridge.UI {
	public class WPFWindow {
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8) {
			System.Windows.Window win;
			V8ObjectImp obj;

			win = new System.Windows.Window();
			obj = new V8ObjectImp(v8, win);
            // The helpers are given the same wrapper and window and are not kept, so what they add
            // happens in their constructors.
            new WPFFrameworkElement<System.Windows.Window>(obj, win, v8);
            new WPFContentControl<System.Windows.Window>(obj, win, v8);   
            new WPFControl<System.Windows.Window>(obj, win, v8);

			obj.Property("style", delegate() {
				switch (win.WindowStyle) {
				case System.Windows.WindowStyle.None: return "none";
				case System.Windows.WindowStyle.SingleBorderWindow: return "single";
				case System.Windows.WindowStyle.ThreeDBorderWindow: return "three";
				case System.Windows.WindowStyle.ToolWindow: return "tool";
				}

				return "unknown";
			}, delegate(object s) {
				switch (System.Convert.ToString(s)) {
				case "none":
					win.WindowStyle = System.Windows.WindowStyle.None;
					break;
				case "single":
					win.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
					break;
				case "three":
					win.WindowStyle = System.Windows.WindowStyle.ThreeDBorderWindow;
					break;
				case "tool":
					win.WindowStyle = System.Windows.WindowStyle.ToolWindow;
					break;
				}
			});

			obj.Property("resizeMode", delegate() {
				switch (win.ResizeMode) {
				case System.Windows.ResizeMode.CanMinimize: return "canMinimize";
				case System.Windows.ResizeMode.CanResize: return "canResize";
				case System.Windows.ResizeMode.CanResizeWithGrip: return "canResizeWithGrip";
				case System.Windows.ResizeMode.NoResize: return "noResize";
                }

				return "unknown";
			}, delegate(object r) {
				// Short aliases are accepted alongside the full names: "minimize", "resize" and
				// "none" set the same modes, but the getter returns only the full names.
				switch (r.ToString()) {
				case "minimize":
				case "canMinimize":
					win.ResizeMode = ResizeMode.CanMinimize;
					break;

				case "resize":
				case "canResize":
					win.ResizeMode = ResizeMode.CanResize;
					break;

				case "canResizeWithGrip":
					win.ResizeMode = ResizeMode.CanResizeWithGrip;
					break;

				case "none":
				case "noResize":
					win.ResizeMode = ResizeMode.NoResize;
                    break;
				}
			});

			// DragMove needs the left button to be down, hence the check; any left-button press
			// that reaches the window starts a drag.
			win.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e) {
				if (e.ButtonState == MouseButtonState.Pressed)
					win.DragMove();
			};

			obj.Property("title", delegate() {
				return win.Title;
			}, delegate(object t) {
				win.Title = t.ToString();
			});

			obj.Property("icon", delegate() {
				return null;
			}, delegate(object i) {
                // Icon
                V8ObjectImp o = (V8ObjectImp)i;
                // The value must be a wrapper around an Image, and only the Image's Source becomes
                // the icon; the icon getter always returns null.
                if (o != null) {
                    Image img = (Image)o.GetHolder();
                    if (img != null) win.Icon = img.Source;
                }
			});

			obj.Property("allowsTransparency", delegate() {
				return win.AllowsTransparency;
			}, delegate(object a) {
				win.AllowsTransparency = System.Convert.ToBoolean(a);
			});
                
			// Every close request is cancelled here and reported to the script through the
			// wrapper's closing method, so closing goes through that method.
			win.Closing += delegate(object sender, CancelEventArgs e) {
				e.Cancel = true;
				obj.CallMethod("closing", null);
			};

			obj.Property("sizeToContent", delegate() {
				switch (win.SizeToContent) {
				case System.Windows.SizeToContent.Height: return "height";
				case System.Windows.SizeToContent.Manual: return "manual";
				case System.Windows.SizeToContent.Width: return "width";
				case System.Windows.SizeToContent.WidthAndHeight: return "both";
				}

				return "unknown";
			},delegate(object s) {
				switch (s.ToString()) {
					case "height":
						win.SizeToContent = System.Windows.SizeToContent.Height;
						break;
					case "manual":
						win.SizeToContent = System.Windows.SizeToContent.Manual;
						break;
					case "width":
						win.SizeToContent = System.Windows.SizeToContent.Width;
						break;
					// "both" and "widthAndHeight" set the same mode, and the getter returns
					// "both".
					case "both":
					case "widthAndHeight":
						win.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
						break;
					}
			});

			obj.Property("showInTaskbar", delegate() {
				return win.ShowInTaskbar;
			}, delegate(object s) {
				win.ShowInTaskbar = System.Convert.ToBoolean(s);
			});

			obj.Property("left", delegate() {
				return win.Left;
			}, delegate(object s) {
				win.Left = System.Convert.ToDouble(s);
			});

			obj.Property("top", delegate() {
				return win.Top;
			}, delegate(object s) {
				win.Top = System.Convert.ToDouble(s);
			});
		
			obj.Property("location", delegate() {
				switch (win.WindowStartupLocation) {
				case System.Windows.WindowStartupLocation.CenterOwner: return "centerOwner";
				case System.Windows.WindowStartupLocation.CenterScreen: return "centerScreen";
				case System.Windows.WindowStartupLocation.Manual: return "manual";
				}

				return "unknown";
			},delegate(object l) {
				switch (l.ToString()) {
				case "centerOwner":
					win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
					break;
				case "centerScreen":
					win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
					break;
				case "manual":
					win.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
					break;
				}
			});

			// The getter returns the strings "true" and "false" rather than a bool. The setter
			// compares the value's string form with exactly those two strings and ignores anything
			// else.
			obj.Property("topmost", delegate() {
				return (win.Topmost)?"true":"false";
			}, delegate(object l) {
				switch (l.ToString()) {
				case "true":
					win.Topmost = true;
					break;
				case "false":
					win.Topmost = false;
					break;
				}
			});

			obj.Property("active", delegate() {
				return win.IsActive;
			}, null);

			// Returns Window.Activate's result, which tells whether the window was activated.
			obj.Method("Activate", delegate() {
				return win.Activate();
			});

			// Puts the taskbar sub-object under "taskbar"; the window's TaskbarItemInfo is created
			// only when a member is first used.
			BridgeUI.Property.TaskbarItemInfo.Attach(obj, win, "taskbar", v8);
			return obj;
		}
	}
}
