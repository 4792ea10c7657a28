/*
 * Builds script-facing wrappers for three inline flow-document elements. Each Create makes the WPF
 * element, wraps it in a V8ObjectImp, then passes the wrapper and the element to generic helper
 * constructors whose instances are not kept. Run adds a read-write "text" property, and Span
 * exposes its child inlines as "inlines".
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFRun
	{

		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8){			

			Run run = new Run();
			V8ObjectImp obj = new V8ObjectImp (v8,run);
			new WPFTextElement<Run> (obj, run,v8);
			new WPFInline<Run> (obj, run,v8);

			new WPFContentElement<Run> (obj, run,v8);
			new WPFFrameworkContentElement<Run> (obj, run,v8);

			obj.Property ("text",
				() => {
					return run.Text;
				},
				t =>{
					// Any incoming value is stored as its string form, so a script number 5
					// becomes the text "5".
					run.Text = t.ToString();
				});

			return obj;
		}
	}
	public class WPFSpan
	{

		public static V8ObjectImp Create(V8 v8){			

			Span span = new Span ();
			V8ObjectImp obj = new V8ObjectImp (v8,span);
			new WPFTextElement<Span> (obj, span,v8);
			new WPFInline<Span> (obj, span,v8);

			new WPFContentElement<Span> (obj, span,v8);
			new WPFFrameworkContentElement<Span> (obj, span,v8);

			Collection<System.Windows.Documents.Inline>.Attach (obj, span.Inlines, "inlines", v8);

			return obj;
		}
	}
	public class WPFLineBreak
	{

		public static V8ObjectImp Create(V8 v8){			

			LineBreak lineBreak = new LineBreak ();
			V8ObjectImp obj = new V8ObjectImp (v8,lineBreak);
			new WPFTextElement<LineBreak> (obj, lineBreak,v8);
			new WPFInline<LineBreak> (obj, lineBreak,v8);

			new WPFContentElement<LineBreak> (obj, lineBreak,v8);
			new WPFFrameworkContentElement<LineBreak> (obj, lineBreak,v8);
			
			return obj;
		
		}
	}

}
