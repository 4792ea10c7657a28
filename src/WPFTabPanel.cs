/*
 * Wraps a new TabPanel, adding only the generic framework-element and panel helpers to its
 * wrapper.
 */
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFTabPanel
	{


		public static V8ObjectImp Create(V8 v8){

			TabPanel panel = new TabPanel ();
			V8ObjectImp obj = new V8ObjectImp (v8, panel);



			new WPFFrameworkElement<TabPanel> (obj, panel,v8);
			new WPFPanel<TabPanel> (obj, panel,v8);


			return obj;
		}
	}
}
