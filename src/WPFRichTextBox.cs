/*
 * Wraps a new RichTextBox for script use, adding properties for read-only state, document
 * enabling, RTF loading and the flow document, and forwarding hyperlink navigation to the script's
 * "clicked" method. "readonly" and "readOnly" are two names for the same IsReadOnly flag.
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFRichTextBox
	{

		public static V8ObjectImp Create (V8 v8)
		{

			RichTextBox box = new RichTextBox ();			
			V8ObjectImp obj = new V8ObjectImp (v8, box);
			new WPFFrameworkElement<RichTextBox> (obj, box, v8);
			new WPFControl<RichTextBox> (obj, box, v8);
			new WPFTextBoxBase<RichTextBox> (obj, box, v8);


			obj.Property ("readonly",
				() => {
					return box.IsReadOnly;
				},
				(r) => {
					box.IsReadOnly = Convert.ToBoolean(r);
				});

			obj.Property ("readOnly",
				() => {
					return box.IsReadOnly;
				},
				(r) => {
					box.IsReadOnly = Convert.ToBoolean(r);
				});

			obj.Property ("documentEnabled",
				() => {
					return box.IsDocumentEnabled;
				},
				(r) => {
					box.IsDocumentEnabled = Convert.ToBoolean(r);
				});

			obj.Property ("rtfText",
				() => {
					// Reads always yield null; the RTF text can only be written.
					return null;
				},
				(t) => {
					string text = t.ToString ();
					System.Collections.Generic.HashSet<char> wideChars = new System.Collections.Generic.HashSet<char> ();
					foreach (char ch in text) {
						if (ch > 127) {
							wideChars.Add (ch);
						}
					}
					foreach (char ch in wideChars) {
						text = text.Replace (ch.ToString (), "\\u" + Convert.ToInt32 (ch) + "?");
					}
					System.IO.MemoryStream ms = new System.IO.MemoryStream (System.Text.Encoding.UTF8.GetBytes (text));
					// Selecting everything first makes Load replace the whole document; afterwards
					// the view scrolls to the top and the selection collapses to the start.
					box.SelectAll ();
					box.Selection.Load (ms, System.Windows.DataFormats.Rtf);
					box.ScrollToHome ();
					box.Selection.Select (box.Document.ContentStart, box.Document.ContentStart);
				});


			obj.Property ("document",
				() => {
					V8ObjectImp docObj = V8ObjectAttached.Get(box.Document);
					if(docObj == null) docObj = new V8ObjectImp(v8, box.Document);
					return docObj;
				},
				d => {


					try{

						// A null value casts to null and leaves the document unchanged; a value
						// that is not a wrapper makes this cast throw and falls to the direct
						// FlowDocument cast below.
						V8ObjectImp docObj = (V8ObjectImp)d;
						if(docObj != null)
						{
							box.Document = (System.Windows.Documents.FlowDocument)docObj.GetHolder();
						}
					}
					catch(Exception){


						box.Document = (System.Windows.Documents.FlowDocument)d;
					}

				});

			box.AddHandler (System.Windows.Documents.Hyperlink.RequestNavigateEvent,
				new System.Windows.RoutedEventHandler ((sender, ev) => {
				
					if(ev is System.Windows.Navigation.RequestNavigateEventArgs) {
						

						System.Windows.Navigation.RequestNavigateEventArgs e = (System.Windows.Navigation.RequestNavigateEventArgs)ev;

						obj.CallMethod("clicked", new object[] { e.Uri.ToString(), e.Target });
					}

				}));


			return obj;
		}

		public class SomeCommand : System.Windows.Input.ICommand
		{
			public bool CanExecute(object parameter)
			{
				return true;
			}

			public event System.EventHandler CanExecuteChanged;

			public void Execute(object parameter)
			{
			}
		}
	}
}
