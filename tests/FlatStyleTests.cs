/*
 * Checks that the compiled WPF resources embedded in the assembly holding InitUI include the flat
 * button dictionary, and that this dictionary defines both flat style keys.
 */
using System.Collections;
using System.IO;
using System.Resources;
using System.Text;
using valratia.plugin.net.bridge.UI;
using Xunit;

namespace UI.Tests
{
    public class FlatStyleTests
    {
        [Fact]
        public void AssemblyCarriesTheFlatStylesAsBaml()
        {
            Stream resources = typeof(InitUI).Assembly.GetManifestResourceStream("UI.g.resources");
            Assert.NotNull(resources);

            byte[] baml = null;
            using (ResourceReader reader = new ResourceReader(resources)) {
                foreach (DictionaryEntry entry in reader) {
                    if ((string)entry.Key == "wpfflatbutton.baml") {
                        MemoryStream copy = new MemoryStream();
                        ((Stream)entry.Value).CopyTo(copy);
                        baml = copy.ToArray();
                    }
                }
            }
            Assert.NotNull(baml);

            // Decoding the whole binary as UTF-8 garbles its non-text bytes, but the key names
            // stored in it survive as text, which is all Contains needs.
            string text = Encoding.UTF8.GetString(baml);
            Assert.Contains("s_flatStyle", text);
            Assert.Contains("s_flatHyperlinkStyle", text);
        }
    }
}
