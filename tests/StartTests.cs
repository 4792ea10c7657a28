/*
 * Checks that InitUI.Start registers a global "WPF" object on the host with its factory and helper
 * methods, a writable asyncSetter and a Brush sub-object.
 */
using valratia.plugin.net;
using valratia.plugin.net.bridge.UI;
using Xunit;

namespace UI.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartAttachesTheWpfObjectWithItsFactoriesAndHelpers()
        {
            V8 host = new V8();
            InitUI.Start(host);

            V8Object wpf = host.Attached("WPF");
            Assert.NotNull(wpf);
            foreach (string name in new[] { "Window", "Paragraph", "SolidColorBrush", "MessageBox", "SetGridRow", "TreeViewItemWide", "Shutdown", "__dtor__" }) {
                // The name is passed as the failure message, so a missing method is reported by
                // name.
                Assert.True(wpf.HasMethod(name), name);
            }
            Assert.True(wpf.HasProperty("asyncSetter"));
            Assert.False(wpf.IsReadOnly("asyncSetter"));

            V8Object brush = wpf.Attached("Brush");
            Assert.NotNull(brush);
            Assert.True(brush.HasMethod("Solid"));
            Assert.True(brush.HasMethod("Image"));
        }
    }
}
