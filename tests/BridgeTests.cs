/*
 * Unit tests for the bridge's core: how properties are marked read-only, name-based property
 * access, and the link between a wrapper and the DependencyObject it holds.
 */
using System;
using System.Text;
using System.Windows;
using valratia.plugin.net;
using valratia.plugin.net.bridge.UI;
using valratia.plugin.net.bridge.UI.Property;
using Xunit;

namespace UI.Tests
{
    public class BridgeTests
    {
        [Fact]
        public void PropertyIsReadOnlyToTheEngineExactlyWhenItHasNoSetter()
        {
            V8ObjectImp o = new V8ObjectImp(new V8());
            o.Property("fixed", () => 1);
            o.Property("free", () => 1, (v) => { });

            // The engine-side object from Base() carries the read-only flag that Property derived
            // from whether a setter was passed.
            Assert.True(o.Base().IsReadOnly("fixed"));
            Assert.False(o.Base().IsReadOnly("free"));
        }

        [Fact]
        public void AccessorReadsAndWritesTheNamedPropertyAndThrowsForOneTheObjectLacks()
        {
            StringBuilder sb = new StringBuilder();
            Accessor<int> capacity = new Accessor<int>(sb, "Capacity");

            // Writes and reads pass through to the live StringBuilder in both directions, so the
            // accessor caches nothing.
            capacity.Set(300);
            Assert.Equal(300, sb.Capacity);
            sb.Capacity = 400;
            Assert.Equal(400, capacity.Get());

            // Building an accessor for a property that does not exist does not throw; only Get and
            // Set do.
            Accessor<int> missing = new Accessor<int>(sb, "NoSuchProperty");
            Assert.ThrowsAny<Exception>(() => missing.Get());
            Assert.ThrowsAny<Exception>(() => missing.Set(1));
        }

        [Fact]
        public void WrapperIsAttachedToADependencyObjectHolderOnly()
        {
            V8 host = new V8();
            DependencyObject element = new DependencyObject();
            V8ObjectImp wrapper = new V8ObjectImp(host, element);

            Assert.Same(wrapper, V8ObjectAttached.Get(element));
            // The engine object's holder is the wrapper itself, not the element.
            Assert.Same(wrapper, wrapper.Base().GetHolder());

            V8ObjectImp plain = new V8ObjectImp(host, "text");
            Assert.Equal("text", plain.GetHolder());

            V8ObjectAttached.Clear(element);
            Assert.Null(V8ObjectAttached.Get(element));
        }
    }
}
