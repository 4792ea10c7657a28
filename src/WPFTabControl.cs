/*
 * Wraps a new TabControl, layering the framework-element, control, items-control and selector
 * helpers, so it gains selection properties and the "selected" callback.
 */
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
	 class WPFTabControl
	{



		public static V8ObjectImp Create(V8 v8){

			TabControl tabControl = new TabControl ();
			V8ObjectImp obj = new V8ObjectImp (v8, tabControl);

			new WPFFrameworkElement<TabControl> (obj, tabControl,v8);
			new WPFControl<TabControl> (obj, tabControl,v8);
			new WPFItemsControl<TabControl> (obj, tabControl,v8);



			new WPFSelector<TabControl> (obj, tabControl,v8);



			return obj;
		}


	}
}
