/*
 * Wraps a new Section block for script use, applying the generic text, block, content and
 * framework-content helpers and exposing the section's child blocks as "blocks".
 */
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Documents;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFSection
	{

		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8){			

			Section section = new Section();
			V8ObjectImp obj = new V8ObjectImp (v8,section);

			new WPFTextElement<Section> (obj, section,v8);
			new WPFBlock<Section> (obj, section,v8);

			new WPFContentElement<Section> (obj, section,v8);
			new WPFFrameworkContentElement<Section> (obj, section,v8);

			Collection<System.Windows.Documents.Block>.Attach (obj, section.Blocks, "blocks",v8);

			return obj;
		}
	}
}
