using System;
using System.Windows;
using System.Runtime.Serialization.Formatters.Binary;

namespace valratia.plugin.net.bridge.UI
{
    /// \ingroup bridge_ui bridge.ui-v8-object-attached.cs
    /// Direct control of v8 object attached to a DependencyObject.
    /// 
    /// Attached property allow to reach a v8 object and its callback from a
    /// DependencyObject. This can be useful for directly accesses the v8 object
    /// connected with the opbject without of search it through an ancestor.
    ///
    /// The property and methods of the class used mostly by valratia UI bridge
    /// components and injected in UI during creating appropriate framework
    /// (bridge.ui.wpf) elements.
    ///
    public class V8ObjectAttached
    {
        /* attached property to anchining v8 object */
        public static readonly DependencyProperty V8ObjectProperty =
            DependencyProperty.RegisterAttached("V8ObjectHolder",
                                                typeof(V8ObjectImp), typeof(V8ObjectAttached));

        /// attached an UI element as holder of v8 object
        public static void Attach(Object element, V8ObjectImp holder)
        {
            // An element that is not a DependencyObject, or a null element, throws inside the try
            // and is silently ignored.
            try {
                ((DependencyObject)element).SetValue(V8ObjectProperty, holder);
            } catch (Exception) { }
        }

        /// remove v8 object property from element
        public static void Clear(Object element)
        {
            // Failures are ignored in the same way as in Attach.
            try {
                ((DependencyObject)element).ClearValue(V8ObjectProperty);
            } catch (Exception) { }
        }

        /// extract v8 object holder from dependency object
        public static V8ObjectImp Get(DependencyObject element)
        {
            // Returns null when nothing is attached or the read fails.
            try {
                return (V8ObjectImp)element.GetValue(V8ObjectProperty);
            } catch (Exception) { }
            return null;
        }
    }
}
