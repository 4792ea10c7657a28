/*
 * Builds a WPF WrapPanel and its script wrapper, adds the shared element and panel members, and
 * exposes orientation, itemWidth and itemHeight.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using BridgeUI = valratia.plugin.net.bridge.UI;

namespace valratia.plugin.net.bridge.UI {
	public class WPFWrapPanel {
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8) {
			System.Windows.Controls.WrapPanel panel;
			V8ObjectImp obj;

			panel = new System.Windows.Controls.WrapPanel();
			obj = new V8ObjectImp(v8, panel);
			new WPFFrameworkElement<System.Windows.Controls.WrapPanel>(obj, panel, v8);

			new WPFPanel<System.Windows.Controls.WrapPanel>(obj, panel, v8);

			// Orientation goes through a reflection Accessor on the panel's Orientation property,
			// using the "horizontal" and "vertical" names.
			BridgeUI.Property.Orientation.Attach(obj, new BridgeUI.Property.Accessor<System.Windows.Controls.Orientation>(panel, "Orientation"), "orientation");
			
			obj.Property("itemWidth", delegate() {
				return panel.ItemWidth;
			}, delegate(object w) {
				panel.ItemWidth = System.Convert.ToDouble(w);
			});

			obj.Property("itemHeight", delegate() {
				return panel.ItemHeight;
			}, delegate(object h) {
				panel.ItemHeight = System.Convert.ToDouble(h);
			});

			return obj;
		}
	}
}
