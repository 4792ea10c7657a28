/*
 * Wraps a new Image control for script. Its source can be set from a URI string, which loads a
 * BitmapImage, or from another wrapped ImageSource, which is copied in. Stretch and stretch
 * direction are exposed as strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using System.Windows.Media.Imaging;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFImage
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Controls.Image img = new System.Windows.Controls.Image();
            V8ObjectImp obj = new V8ObjectImp(v8, img);
            new WPFFrameworkElement<System.Windows.Controls.Image>(obj, img, v8);

            // Reading gives the source's string form, or null when there is no source; writing
            // loads a BitmapImage from an absolute URI.
            obj.Property("uri",
                new V8ObjectImp.getter(() => { return img.Source == null ? null : img.Source.ToString(); }),
                new V8ObjectImp.setter((object u) => { img.Source = new BitmapImage(new Uri(u.ToString())); }));

            // The stretch helper binds the Image's Stretch property as "stretch".
            UI.Property.Stretch.Attach(obj, new UI.Property.Accessor<Stretch>(img, "Stretch"), "stretch", v8);

            obj.Property("stretchDirection",
                new V8ObjectImp.getter(() =>
                {
                    // StretchDirection values read as "both", "down" and "up".
                    switch (img.StretchDirection)
                    {
                        case StretchDirection.Both: return "both";
                        case StretchDirection.DownOnly: return "down";
                        case StretchDirection.UpOnly: return "up";
                        default: return "unknown";
                    }
                }),
                new V8ObjectImp.setter((object d) =>
                {
                    // The setter takes the same three strings; anything else keeps the current
                    // direction.
                    switch (d.ToString())
                    {
                        case "both":
                            img.StretchDirection = StretchDirection.Both;
                            break;
                        case "up":
                            img.StretchDirection = StretchDirection.UpOnly;
                            break;
                        case "down":
                            img.StretchDirection = StretchDirection.DownOnly;
                            break;
                    }
                }));

            obj.Property("source",
                new V8ObjectImp.getter(() =>
                {
                    // Reuses a wrapper attached to the current source, or else wraps the source in
                    // a new one.
                    V8ObjectImp objSrc = V8ObjectAttached.Get(img.Source);
                    if (objSrc == null)
                    {
                        objSrc = new V8ObjectImp(v8, img.Source);
                    }

                    return objSrc;
                }),
                new V8ObjectImp.setter((object s) =>
                {
                    try
                    {
                        // A wrapped ImageSource is cloned, so the image holds its own copy that
                        // later changes to the original do not reach. A null value leaves the
                        // source unchanged.
                        V8ObjectImp objSrc = (V8ObjectImp)s;
                        if (objSrc != null)
                        {
                            img.Source = ((ImageSource)objSrc.GetHolder()).Clone();
                        }
                    }
                    catch (Exception)
                    {
                        // A value that is not a wrapper makes the cast throw; it is then treated
                        // as an ImageSource and cloned directly.
                        img.Source = ((ImageSource)s).Clone();
                    }
                }));

            return obj;
        }
    }
}
