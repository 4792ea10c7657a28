/*
 * Wraps a new TabItem with the framework-element, control, content and headered-content helpers,
 * plus a "selected" property that reads IsSelected and sets it through Convert.ToBoolean.
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
	internal class WPFTabItem
	{

		public static V8ObjectImp Create(V8 v8){

			TabItem item = new TabItem ();
			V8ObjectImp obj = new V8ObjectImp (v8, item);

			new WPFFrameworkElement<TabItem> (obj, item,v8);
			new WPFControl<TabItem> (obj, item,v8);
			new WPFContentControl<TabItem> (obj, item,v8);
			new WPFHeaderedContentControl<TabItem> (obj, item,v8);


			obj.Property ("selected",
				() => {
				
					return item.IsSelected;
				},
				(s) => {
				
					item.IsSelected = Convert.ToBoolean(s);
				});


			return obj;
		}


	}
}
