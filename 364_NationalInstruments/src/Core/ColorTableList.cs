using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{

    /// <summary>
    /// Represents a Color in XML
    /// </summary>
    [Serializable]
    [XmlType("Color")]
    public class NineGridColor
    {
        /// <summary>
        /// Linear
        /// </summary>
        public const string LinearTypeName = "Linear";
        /// <summary>
        /// Solid
        /// </summary>
        public const string SolidTypeName = "Solid";
        /// <summary>
        /// Radial
        /// </summary>
        public const string RadialTypeName = "Radial";

        /// <summary>
        /// Reads a color from a key
        /// </summary>
        /// <param name="color">
        /// The key to look up. If it starts with the # symbol it will return the itself as a color, otherwise it
        ///     will search through the collection
        /// </param>
        /// <param name="colors">The list to search in</param>
        /// <returns>The parsed color object</returns>
        public static SMColor ParseColor(string color, IList<NineGridColor> colors)
        {
            // A literal color is recognized only by its leading '#'; anything else is taken as a
            // key into colors.
            if (!color.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                // Keys are matched by exact, case-sensitive comparison with Name; First throws
                // InvalidOperationException when no entry has that key.
                color = colors.First(c => c.Name == color).Color;
            }

            return PlatformBrush.ParseColor(color);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NineGridColor"/> class
        /// </summary>
        public NineGridColor()
        {
            // Stops has a private setter, so the serializer fills this list in place rather than
            // replacing it; it must exist before deserialization runs.
            Stops = new List<NineGridGradientStop>();
            // Linear is the default so that a deserialized entry without a Type attribute but with
            // stops renders as a linear gradient.
            BrushType = LinearTypeName;
        }

        /// <summary>
        /// Converts this value to a Brush
        /// </summary>
        /// <param name="colors">THe colors to look in if it is a reference to a list of colors</param>
        /// <returns>The <see cref="Brush"/> that matches the type of this color</returns>
        public Brush ToBrush(IList<NineGridColor> colors)
        {
            // An entry with a Color and no stops is treated as solid even when BrushType says
            // Linear, so entries that only set Color still load as solid brushes despite the
            // constructor's Linear default.
            if (BrushType == SolidTypeName || (!string.IsNullOrEmpty(Color) && Stops.Count == 0))
            {
                return PlatformBrush.Parse(Color);
            }

            // Any BrushType other than Solid or Linear, including null or a misspelled value,
            // falls through to the radial branch.
            if (BrushType == LinearTypeName)
            {
                var start = new SMPoint((float)StartX, (float)StartY);
                var end = new SMPoint((float)EndX, (float)EndY);
                // Stop order is kept as stored; each stop is resolved against colors, so a stop
                // may name another entry by key.
                return new SMLinearGradientBrush(Stops.Select(s => s.ToSMStop(colors)), start, end).AsBrush;
            }
            else
            {
                var center = new SMPoint((float)CenterX, (float)CenterY);
                var origin = new SMPoint((float)OriginX, (float)OriginY);
                // Coordinates are narrowed from double to float for the platform brush types, so
                // precision beyond float is lost.
                return new SMRadialGradientBrush(Stops.Select(s => s.ToSMStop(colors)), center, origin, (float)RadiusX, (float)RadiusY).AsBrush;
            }
        }

        /// <summary>
        /// Generates a new <see cref="NineGridColor"/> from the specified brush
        /// </summary>
        /// <param name="key">The key to reference this brush with in the <see cref="ColorTable"/></param>
        /// <param name="brush">The brush to convert to a <see cref="NineGridColor"/></param>
        /// <returns>The new <see cref="NineGridColor"/> with the brush's gradient stops added</returns>
        public static NineGridColor FromBrush(string key, Brush brush)
        {
            // Only the geometry for the detected brush type is copied; the other coordinate fields
            // stay at 0.
            var color = new NineGridColor();
            color.Name = key;
            var solidBrush = brush as SolidColorBrush;
            var linearBrush = brush as LinearGradientBrush;
            var radialBrush = brush as RadialGradientBrush;
            if (solidBrush != null)
            {
                color.BrushType = SolidTypeName;
                // Written as #AARRGGBB with two uppercase hex digits per channel, so fully opaque
                // red becomes "#FFFF0000". The invariant culture keeps the format the same under
                // every locale.
                color.Color = string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("#{0:X2}{1:X2}{2:X2}{3:X2}"), solidBrush.Color.A, solidBrush.Color.R, solidBrush.Color.G, solidBrush.Color.B);
            }
            else
            {
                // Any brush that is neither solid nor linear is handled as radial.
                if (linearBrush != null)
                {
                    color.StartX = linearBrush.StartPoint.X;
                    color.StartY = linearBrush.StartPoint.Y;
                    color.EndX = linearBrush.EndPoint.X;
                    color.EndY = linearBrush.EndPoint.Y;
                    color.BrushType = LinearTypeName;
                    foreach (var inStop in linearBrush.GradientStops)
                    {
                        var stop = new NineGridGradientStop();
                        // Stop colors use the same #AARRGGBB form as solid colors, so they parse
                        // back through the same path.
                        stop.Color = string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("#{0:X2}{1:X2}{2:X2}{3:X2}"), inStop.Color.A, inStop.Color.R, inStop.Color.G, inStop.Color.B);
                        stop.Offset = inStop.Offset;
                        color.Stops.Add(stop);
                    }
                }
                else
                {
                    color.CenterX = radialBrush.Center.X;
                    color.CenterY = radialBrush.Center.Y;
                    color.OriginX = radialBrush.GradientOrigin.X;
                    color.OriginY = radialBrush.GradientOrigin.Y;
                    color.RadiusX = radialBrush.RadiusX;
                    color.RadiusY = radialBrush.RadiusY;
                    color.BrushType = RadialTypeName;
                    foreach (var inStop in radialBrush.GradientStops)
                    {
                        var stop = new NineGridGradientStop();
                        stop.Color = string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("#{0:X2}{1:X2}{2:X2}{3:X2}"), inStop.Color.A, inStop.Color.R, inStop.Color.G, inStop.Color.B);
                        stop.Offset = inStop.Offset;
                        color.Stops.Add(stop);
                    }
                }
            }

            return color;
        }

        /// <summary>
        /// The friendly name of the <see cref="NineGridColor"/>
        /// </summary>
        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// The key to look up this color by
        /// </summary>
        [XmlAttribute("Key")]
        public string Name { get; set; }

        /// <summary>
        /// Determines whether or not to serialize the name to the XML file or not
        /// </summary>
        /// <returns>Flag determining whether to serialize</returns>
        public bool ShouldSerializeName()
        {
            // The XmlSerializer ShouldSerialize pattern leaves the Key attribute out when Name is
            // null or empty.
            return !string.IsNullOrEmpty(Name);
        }

        /// <summary>
        /// The linear/radial/solid type of this brush
        /// </summary>
        [XmlAttribute("Type")]
        public string BrushType { get; set; }

        /// <summary>
        /// The color, if this is a solid color
        /// </summary>
        [XmlAttribute("Color")]
        public string Color { get; set; }

        /// <summary>
        /// The start position for the linear gradient
        /// </summary>
        [XmlAttribute("StartX")]
        public double StartX { get; set; }

        /// <summary>
        /// The start position for the linear gradient
        /// </summary>
        [XmlAttribute("StartY")]
        public double StartY { get; set; }

        /// <summary>
        /// The end position for the linear gradient
        /// </summary>
        [XmlAttribute("EndX")]
        public double EndX { get; set; }

        /// <summary>
        /// The end position for the linear gradient
        /// </summary>
        [XmlAttribute("EndY")]
        public double EndY { get; set; }

        /// <summary>
        /// The center position for the radial gradient
        /// </summary>
        [XmlAttribute("CenterX")]
        public double CenterX { get; set; }

        /// <summary>
        /// The center position for the radial gradient
        /// </summary>
        [XmlAttribute("CenterY")]
        public double CenterY { get; set; }

        /// <summary>
        /// The origin position for the radial gradient
        /// </summary>
        [XmlAttribute("OriginX")]
        public double OriginX { get; set; }

        /// <summary>
        /// The origin position for the radial gradient
        /// </summary>
        [XmlAttribute("OriginY")]
        public double OriginY { get; set; }

        /// <summary>
        /// The radius for the radial gradient
        /// </summary>
        [XmlAttribute("RadiusX")]
        public double RadiusX { get; set; }

        /// <summary>
        /// The radius for the radial gradient
        /// </summary>
        [XmlAttribute("RadiusY")]
        public double RadiusY { get; set; }

        /// <summary>
        /// Gets the gradient stops for a linear or radial brushType
        /// </summary>
        public List<NineGridGradientStop> Stops { get; private set; }
    }

    /// <summary>
    /// Represents a read/write color grid in a palatte
    /// </summary>
    [Serializable]
    [XmlType("ColorTableList")]
    public class ColorTableList
    {
        /// <summary>
        /// Stores the color palette for this colortable
        /// </summary>
        [NonSerialized] private ColorTable _palette;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorTableList"/> class
        /// </summary>
        public ColorTableList()
        {
            // Colors starts empty so that ThemePalette can call Any without a null check on a
            // newly constructed list.
            Colors = new List<NineGridColor>();
        }

        /// <summary>
        /// The name of this theme
        /// </summary>
        [XmlAttribute("ThemeName")]
        public string ThemeName { get; set; }

        /// <summary>
        /// The collection of colors stored in this palette
        /// </summary>
        public List<NineGridColor> Colors { get; set; }

        /// <summary>
        /// Gets a pre-parsed palette for this theme list
        /// </summary>
        [XmlIgnore]
        public ColorTable ThemePalette
        {
            get
            {
                // The palette is built once and cached; later edits to Colors are not reflected.
                // An empty Colors list yields null here, and the build is retried on the next
                // read.
                if (_palette == null && Colors.Any())
                {
                    _palette = new ColorTable();
                    foreach (var color in Colors)
                    {
                        // Each entry resolves against the whole Colors list, so a gradient stop
                        // may name another entry by key instead of giving a literal color.
                        _palette.SetBrush(color.Name, color.ToBrush(Colors));
                    }
                }

                // May be null; callers must handle a theme that has no colors.
                return _palette;
            }
        }
    }

    /// <summary>
    /// A serializable dictionary
    /// </summary>
    [Serializable]
    [XmlType("ColorTableDictionary")]
    public class ColorTableDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorTableDictionary"/> class
        /// </summary>
        public ColorTableDictionary()
        {
        }

        /// <summary>
        /// The container for all the color themes
        /// </summary>
        public List<ColorTableList> ColorThemes { get; set; }
    }
}
