using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.RuntimeSerialization
{
	/// <summary>
	/// Converts from an instance of RadialGradientBrush to string and vice versa.
	/// </summary>
	[Foundation.Preserve(AllMembers = true)]
	[Core.ExportTypeConverter(typeof(Core.SMRadialGradientBrush), "SMRadialGradientBrush")]
	public class SMRadialGradientBrushConverter : TypeConverter
	{
		/// <summary>
		/// Returns whether this type converter can convert from the specified type
		/// to a RadialGradientBrush instance.
		/// 
		/// The string must be in the format produced by ConvertTo.
		/// </summary>
		/// <param name="context">The source context</param>
		/// <param name="sourceType">The source type</param>
		/// <returns>True if this type can convert from the source type, false otherwise</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Returns whether this type converter can convert from a RadialGradientBrush intance
		/// to another specified type.
		/// 
		/// Currently, only string destinations are supported.
		/// </summary>
		/// <param name="context">The source context</param>
		/// <param name="destinationType">The destination type</param>
		/// <returns>True if this converter can convert the RadialGradientBrush instance to the destinationType</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(String) || base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the source object from this converter's supported source type 
		/// to the requested RadialGradientBrush.
		/// 
		/// Currently, only string sources are supported.  
		/// </summary>
		/// <param name="context">The source context</param>
		/// <param name="culture">The source CultureInfo</param>
		/// <param name="value">The source value object</param>
		/// <returns>The converted RadialGradientBrush</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			String val = value as String;
			if(val != null)
			{
				// Parse the string for the components of a  radial gradient brush.  TypeConverters do not 
				// throw exceptions if the strings are in the improper format - they will simply not be able
				// to convert the string.

				Core.SMPoint center;
				// Unlike the linear converter, a missing Center, Origin or Radius falls back to
				// 0.5, 0.5 (the middle of the area, reaching its half-size). Only a stop-list
				// mismatch rejects the string.
				if(!BrushConverterHelper.TryParsePoint(val, "Center", out center))
				{
					center = new Core.SMPoint(0.5f, 0.5f);
				}

				Core.SMPoint gradientOrigin;
				if(!BrushConverterHelper.TryParsePoint(val, "Origin", out gradientOrigin))
				{
					gradientOrigin = new Core.SMPoint(0.5f, 0.5f);
				}

				Core.SMPoint radius;
				// Radius is stored as a point: X holds RadiusX and Y holds RadiusY.
				if(!BrushConverterHelper.TryParsePoint(val, "Radius", out radius))
				{
					radius = new Core.SMPoint(0.5f, 0.5f);
				}

				List<Core.SMGradientStop> stopCollection = BrushConverterHelper.ParseGradientStops(val);
				if(stopCollection == null)
				{
					return base.ConvertFrom(context, culture, value);
				}

				return new Core.SMRadialGradientBrush(stopCollection, center, gradientOrigin, radius.X, radius.Y);
			}

			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts the source RadialGradientBrush instance to the specified destinationType.
		/// 
		/// Currently, only string destinations are supported.  Writes the center, origin, radius
		/// and gradient stops in a string format that this converter supports.
		/// </summary>
		/// <param name="context">The source context</param>
		/// <param name="culture">The source CultureInfo</param>
		/// <param name="value">The RadialGradientBrush instance that should be converted</param>
		/// <param name="destinationType">The type it should be converted to</param>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			Core.SMRadialGradientBrush radialBrush = value as Core.SMRadialGradientBrush;
			if(destinationType == typeof(string) && radialBrush != null)
			{
				// RelativeCenter and RelativeGradientOrigin are from the perspective of the RadialGradientBrush,
				// and define in relative terms to the drawing context.
				// RadiusX and RadiusY define how large the radial should be, in terms of the drawing context.
				StringBuilder builder = new StringBuilder();

				builder.AppendPoint(radialBrush.Center, "Center");
				builder.Append(", ");
				builder.AppendPoint(radialBrush.GradientOrigin, "Origin");
				builder.Append(", ");
				// Packs the two radii into a point so they share the point format. ConvertFrom
				// unpacks X and Y again.
				builder.AppendPoint(new Core.SMPoint(radialBrush.RadiusX, radialBrush.RadiusY), "Radius");
				builder.Append(", ");
				builder.AppendGradientStops(radialBrush.GradientStops);

				return builder.ToString();
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
