/*
 * Gives the script wrapper of any HeaderedItemsControl a "header" property that unwraps script
 * objects on write and wraps the header on read.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFHeaderedItemsControl<T> where T : HeaderedItemsControl
    {
        public WPFHeaderedItemsControl(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("header",
                new V8ObjectImp.getter(() =>
                {
                    object dp = e.Header;
                    // The header is wrapped fresh whenever it has no attached wrapper, which
                    // includes every header that is not a DependencyObject.
                    V8ObjectImp imp = V8ObjectAttached.Get(dp as DependencyObject);
                    if (imp == null)
                    {
                        imp = new V8ObjectImp(v8, dp);
                    }

                    return imp;
                }),
                new V8ObjectImp.setter((object t) =>
                {
                    // A wrapper's held object becomes the header. For any other value the failed
                    // cast falls into the catch, which assigns the value as it is.
                    try
                    {
                        V8ObjectImp imp = (V8ObjectImp)t;
                        if (imp != null)
                        {
                            e.Header = imp.GetHolder();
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
