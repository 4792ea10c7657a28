/*
 * Exposes WPF gradient brushes and gradient stops to script. The generic class adds the shared
 * gradient settings to a wrapper. The linear and radial factories each create a brush, apply those
 * settings, then add their own points and radii. Enum settings travel as short strings, and the
 * setters ignore strings they do not recognise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// Its constructor registers the shared gradient properties on o; the factories below discard
    /// the instance itself.
    /// </summary>
    public class WPFGradientBrush<T> where T : GradientBrush
    {
        public WPFGradientBrush(V8ObjectImp o, T e, V8 v8)
        {
            // The base brush properties are registered on the same wrapper first.
            new WPFBrush(o, e, v8);

            o.Property("colorMode",
                new V8ObjectImp.getter(() =>
                {
                    // Reports "scRGB" or "sRGB"; any other mode reads as "unknown".
                    switch (e.ColorInterpolationMode)
                    {
                        case ColorInterpolationMode.ScRgbLinearInterpolation:
                            return "scRGB";
                        case ColorInterpolationMode.SRgbLinearInterpolation:
                            return "sRGB";
                        default:
                            return "unknown";
                    }
                }),
                 new V8ObjectImp.setter((object m) =>
                 {
                     // Several spellings select each mode: "scRGB", "scrgb", "sc" or the full enum
                     // name pick ScRgb, and the matching four pick sRGB. Matching is
                     // case-sensitive, so "SRGB" changes nothing.
                     switch (m.ToString())
                     {
                         case "scRGB":
                         case "scrgb":
                         case "sc":
                         case "scRgbLinearInterpolation":
                             e.ColorInterpolationMode = ColorInterpolationMode.ScRgbLinearInterpolation;
                             break;
                         case "sRGB":
                         case "srgb":
                         case "s":
                         case "sRgbLinearInterpolation":
                             e.ColorInterpolationMode = ColorInterpolationMode.SRgbLinearInterpolation;
                             break;
                     }
                 }));

            // Script reaches the brush's GradientStops collection as "stops".
            UI.Property.Collection<GradientStop>.Attach(o, e.GradientStops, "stops", v8);

            o.Property("spreadMethod",
                new V8ObjectImp.getter(() =>
                {
                    switch (e.SpreadMethod)
                    {
                        case GradientSpreadMethod.Pad: return "pad";
                        case GradientSpreadMethod.Reflect: return "reflect";
                        case GradientSpreadMethod.Repeat: return "repeat";
                        default: return "unknown";
                    }
                }),
                  new V8ObjectImp.setter((object s) =>
                  {
                      // Only "pad", "reflect" and "repeat" change the spread method; anything else
                      // keeps the current one.
                      switch (s.ToString())
                      {
                          case "pad":
                              e.SpreadMethod = GradientSpreadMethod.Pad;
                              break;
                          case "reflect":
                              e.SpreadMethod = GradientSpreadMethod.Reflect;
                              break;
                          case "repeat":
                              e.SpreadMethod = GradientSpreadMethod.Repeat;
                              break;
                      }
                  }));

            o.Property("mappingMode",
                new V8ObjectImp.getter(() =>
                {
                    // Returns "absolute" or "relative". The setter accepts those two and also
                    // accepts "relativeToBoundingBox" for the relative mode.
                    switch (e.MappingMode)
                    {
                        case BrushMappingMode.Absolute: return "absolute";
                        case BrushMappingMode.RelativeToBoundingBox: return "relative";
                        default: return "unknown";
                    }
                }),
                new V8ObjectImp.setter((object m) =>
                {
                    switch (m.ToString())
                    {
                        case "absolute":
                            e.MappingMode = BrushMappingMode.Absolute;
                            break;
                        case "relative":
                        case "relativeToBoundingBox":
                            e.MappingMode = BrushMappingMode.RelativeToBoundingBox;
                            break;
                    }
                }));
        }
    }

    /// <summary>
    /// Creates a LinearGradientBrush wrapper with the shared gradient properties plus "start" and
    /// "end" points.
    /// </summary>
    class WPFLinearGradientBrush
    {
        public static V8ObjectImp Create(V8 v8)
        {
            LinearGradientBrush lgb = new LinearGradientBrush();
            V8ObjectImp imp = new V8ObjectImp(v8, lgb);
            new WPFGradientBrush<LinearGradientBrush>(imp, lgb, v8);

            // Each point helper binds a script name to the brush property named in its accessor;
            // here EndPoint becomes "end".
            UI.Property.GradientPoint.Attach(imp,
                new UI.Property.Accessor<Point>(lgb, "EndPoint"), "end", v8);

            UI.Property.GradientPoint.Attach(imp,
                new UI.Property.Accessor<Point>(lgb, "StartPoint"), "start", v8);

            return imp;
        }
    }

    /// <summary>
    /// Creates a RadialGradientBrush wrapper with the shared gradient properties, "center" and
    /// "origin" points, and the two radii.
    /// </summary>
    class WPFRadialGradientBrush
    {
        public static V8ObjectImp Create(V8 v8)
        {
            RadialGradientBrush gradient = new RadialGradientBrush();
            V8ObjectImp imp = new V8ObjectImp(v8, gradient);
            new WPFGradientBrush<RadialGradientBrush>(imp, gradient, v8);

            UI.Property.GradientPoint.Attach(imp,
                new UI.Property.Accessor<Point>(gradient, "Center"), "center", v8);

            UI.Property.GradientPoint.Attach(imp,
                new UI.Property.Accessor<Point>(gradient, "GradientOrigin"), "origin", v8);

            imp.Property("radiusX",
                new V8ObjectImp.getter(() => { return gradient.RadiusX; }),
                new V8ObjectImp.setter((object r) => { gradient.RadiusX = Convert.ToDouble(r); }));

            imp.Property("radiusY",
                new V8ObjectImp.getter(() => { return gradient.RadiusY; }),
                new V8ObjectImp.setter((object r) => { gradient.RadiusY = Convert.ToDouble(r); }));

            return imp;
        }
    }

    /// <summary>
    /// Wraps a single GradientStop, starting from WPF's default color and offset, and exposes both
    /// to script.
    /// </summary>
    class WPFGradientStop
    {
        public static V8ObjectImp Create(V8 v8)
        {
            GradientStop stop = new GradientStop();
            V8ObjectImp imp = new V8ObjectImp(v8, stop);

            // Colors cross as strings. The setter parses any string ColorConverter accepts, such
            // as "Red" or "#FF0000", and the getter returns Color.ToString, so either of those
            // reads back as "#FFFF0000".
            imp.Property("color",
                new V8ObjectImp.getter(() => { return stop.Color.ToString(); }),
                new V8ObjectImp.setter((object cl) => { stop.Color = (Color)ColorConverter.ConvertFromString(cl.ToString()); }));

            // The offset places the stop along the gradient, with 0 at its start and 1 at its end.
            imp.Property("offset",
                new V8ObjectImp.getter(() => { return stop.Offset; }),
                new V8ObjectImp.setter((object v) => { stop.Offset = Convert.ToDouble(v); }));

            return imp;
        }
    }
}
