/*
 * Converts between script values and WPF brushes. The constructor adds an "opacity" member to a
 * brush's wrapper. The two MakeBrush overloads turn a script value into a Brush and a Brush into a
 * wrapper, and the other element binders call them for every brush member. Solid and Image each
 * create a new brush together with its wrapper.
 */
namespace valratia.plugin.net.bridge.UI
{
    public class WPFBrush
    {
        public WPFBrush(V8ObjectImp o, System.Windows.Media.Brush e, V8 v8)
        {
            o.Property("opacity", () =>
            {
                return e.Opacity;
            }, (object op) =>
            {
                e.Opacity = System.Convert.ToDouble(op);
            });
        }

        /// <summary>
        /// A wrapper yields its held Brush. Any other value, such as "Red" or "#FF0000", fails the
        /// cast and is parsed by ColorConverter in the catch into a new SolidColorBrush. Null casts
        /// cleanly and returns null.
        /// </summary>
        public static System.Windows.Media.Brush MakeBrush(object b)
        {
            try
            {
                V8ObjectImp v8o = (V8ObjectImp)b;
                if (v8o != null)
                {
                    return (System.Windows.Media.Brush)v8o.GetHolder();
                }
            }
            catch (System.Exception)
            {
                return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(b.ToString()));
            }
            return null;
        }

        /// <summary>
        /// Returns the wrapper already attached to the brush if there is one, so repeated reads of
        /// the same brush give the same script object. Otherwise the brush is wrapped anew.
        /// </summary>
        public static V8ObjectImp MakeBrush(System.Windows.Media.Brush br, V8 v8)
        {
            V8ObjectImp obj = V8ObjectAttached.Get(br);
            if (obj == null)
            {
                obj = new V8ObjectImp(v8, br);
            }
            return obj;
        }

        /// <summary>
        /// c is optional; when given, its string form is parsed as a color, for example "Blue". The
        /// "color" getter returns Color.ToString(), so Blue reads back as "#FF0000FF".
        /// </summary>
        public static V8ObjectImp Solid(object c, V8 v8)
        {
            System.Windows.Media.SolidColorBrush b = new System.Windows.Media.SolidColorBrush();
            var o = new V8ObjectImp(v8, b);
            new WPFBrush(o, b, v8);
            if (c != null)
            {
                b.Color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(c.ToString());
            }
            o.Property("color", () =>
            {
                return b.Color.ToString();
            }, (object cl) =>
            {
                b.Color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(cl.ToString());
            });
            return o;
        }

        public static V8ObjectImp Image(object img, V8 v8)
        {
            System.Windows.Media.ImageBrush ib = new System.Windows.Media.ImageBrush();
            var o = new V8ObjectImp(v8, ib);
            new WPFBrush(o, ib, v8);
            // When img wraps an Image control, its Source is copied and the brush's wrapper is
            // returned with only the opacity member, not the image and uri members below.
            V8ObjectImp v8o = (V8ObjectImp)img;
            if (v8o != null)
            {
                System.Windows.Controls.Image image = (System.Windows.Controls.Image)v8o.GetHolder();
                if (image != null)
                {
                    ib.ImageSource = image.Source;
                    return o;
                }
            }

            o.Property("image", () =>
            {
                return ib.ImageSource == null ? null : ib.ImageSource.ToString();
            }, (object i) =>
            {
                V8ObjectImp v8image = (V8ObjectImp)i;
                if (v8image != null)
                {
                    System.Windows.Controls.Image image = (System.Windows.Controls.Image)v8image.GetHolder();
                    if (image != null)
                    {
                        ib.ImageSource = image.Source;
                    }
                }
            });
            o.Property("uri", () =>
            {
                return ib.ImageSource == null ? null : ib.ImageSource.ToString();
            }, (object u) =>
            {
                // System.Uri's one-argument constructor accepts only absolute URIs, so u must be a
                // full path such as a file or http URI.
                ib.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(u.ToString()));
            });
            return o;
        }
    }
}
