/*
 * Adds selection properties to the wrapper of any Selector, and reports each change of the current
 * item to the script's "selected" method, passing Base() of a wrapper for that item.
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Controls;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFSelector<T> where T:System.Windows.Controls.Primitives.Selector
	{
		public WPFSelector(V8ObjectImp o, T e, V8 v8){

				
			o.Property ("selectedIndex",
				() => {
					return e.SelectedIndex;
				},
				(i) => {
					e.SelectedIndex = Convert.ToInt32(i);
				});

			Base.Attach (o, new Accessor<object>(e, "SelectedValue"), "selectedValue",v8);

			Base.Attach (o, new Accessor<object>(e, "SelectedItem"), "selectedItem",v8);


			// Synchronising with the current item makes a selection move Items.CurrentItem, which
			// fires the CurrentChanged handler below.
			e.IsSynchronizedWithCurrentItem =  true;
			o.Property ("synchronizedWithCurrentItem",
				() => {
				return e.IsSynchronizedWithCurrentItem;
			},
				(s) => {
				e.IsSynchronizedWithCurrentItem = Convert.ToBoolean(s);
			});

			e.SelectionChanged += (sender, ev) => {
			};

			e.Items.CurrentChanged += (sender, ev) => {

				try{


					// Items that are not DependencyObjects make this cast throw, so the catch
					// block wraps the item in a fresh V8ObjectImp instead.
					V8ObjectImp item = V8ObjectAttached.Get((DependencyObject)e.Items.CurrentItem);
					if(item == null) item = new V8ObjectImp(v8, e.Items.CurrentItem);

					object[] args = {item.Base()};
					o.CallMethod ("selected", args);

				}catch(Exception){
					V8ObjectImp item = new V8ObjectImp(v8, e.Items.CurrentItem);
					object[] args = {item.Base()};

					o.CallMethod ("selected", args);
				}
			};




		}
	}
}
