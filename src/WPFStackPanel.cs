/*
 * Wraps a new StackPanel for script use, adding an "orientation" property on top of the generic
 * framework-element and panel helpers.
 */
using System.Windows.Controls;
using valratia.plugin.net.bridge.UI.Property;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFStackPanel
	{
		protected V8 m_v8;
	
		public static V8ObjectImp Create(V8 v8){

			StackPanel panel = new StackPanel ();
			V8ObjectImp obj = new V8ObjectImp (v8, panel);

			new WPFFrameworkElement<StackPanel> (obj, panel,v8);
			new WPFPanel<StackPanel> (obj, panel,v8);


			Property.Orientation.Attach (obj, new Accessor<System.Windows.Controls.Orientation> (panel, "Orientation"), "orientation");




			return obj;
		}
	}
}
