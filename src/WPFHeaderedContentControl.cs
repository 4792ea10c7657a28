using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFHeaderedContentControl<T> where T : HeaderedContentControl
    {
        public WPFHeaderedContentControl(V8ObjectImp o, T e, V8 v8)
        {
            // Header access for any HeaderedContentControl, such as an Expander.
            o.Property("header",
                new V8ObjectImp.getter(() => { 
                    // Returns the existing wrapper of the header object, or a new one built around
                    // it.
                    object dp = e.Header;
                    V8ObjectImp img = V8ObjectAttached.Get(dp as DependencyObject);
                    if(img == null)
                    {
                        img = new V8ObjectImp(v8, dp);
                    }

                    return img;
                 }),
                new V8ObjectImp.setter((object t) =>
                {
                    // A wrapper is unwrapped to its held object, and any other value, such as a
                    // string, is stored as given. Null leaves the header unchanged.
                    try
                    {
                        V8ObjectImp img = (V8ObjectImp)t;
                        if (img != null)
                        {
                            e.Header = img.GetHolder();
                        }
                    }
                    catch (Exception)
                    {
                        e.Header = t;
                    }
                }));            
        }
    }
}
