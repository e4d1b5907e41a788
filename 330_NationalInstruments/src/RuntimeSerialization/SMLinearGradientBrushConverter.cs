using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.RuntimeSerialization
{
	/// <summary>
	/// Converts from an instance of SMLinearGradientBrush to string and vice versa.
	/// </summary>
	[Foundation.Preserve(AllMembers = true)]
	[Core.ExportTypeConverter(typeof(Core.SMLinearGradientBrush), "SMLinearGradientBrush")]
	public class SMLinearGradientBrushConverter : TypeConverter
	{
		/// <summary>
		/// Returns whether this type converter can convert from the specified type
		/// to a SMLinearGradientBrush instance.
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
		/// Returns whether this type converter can convert from a SMLinearGradientBrush intance
		/// to another specified type.
		/// 
		/// Currently, only string destinations are supported.
		/// </summary>
		/// <param name="context">The source context</param>
		/// <param name="destinationType">The destination type</param>
		/// <returns>True if this converter can convert the SMLinearGradientBrush instance to the destinationType</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(String) || base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the source object from this converter's supported source type 
		/// to the requested SMLinearGradientBrush.
		/// 
		/// Currently, only string sources are supported.  
		/// </summary>
		/// <param name="context">The source context</param>
		/// <param name="culture">The source CultureInfo</param>
		/// <param name="value">The source value object</param>
		/// <returns>The converted SMLinearGradientBrush</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Only strings are handled. Any other value, or a string missing Start, End or a valid
			// stop list, goes to the base converter, which throws NotSupportedException.
			String val = value as String;
			if(val != null)
			{
				// Parse the string for the components of a linear gradient brush.  TypeConverters do not 
				// throw exceptions if the strings are in the improper format - they will simply not be able
				// to convert the string.
				Core.SMPoint startPoint;
				Core.SMPoint endPoint;
				// The order of the points in the string does not matter, because each point is
				// found by a separate unanchored search.
				if(!BrushConverterHelper.TryParsePoint(val, "Start", out startPoint) ||
					!BrushConverterHelper.TryParsePoint(val, "End", out endPoint))
				{
					return base.ConvertFrom(context, culture, value);
				}

				List<Core.SMGradientStop> stopCollection = BrushConverterHelper.ParseGradientStops(val);
				if(stopCollection == null)
				{
					return base.ConvertFrom(context, culture, value);
				}

				return new Core.SMLinearGradientBrush(stopCollection, startPoint, endPoint);
			}

			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts the source SMLinearGradientBrush instance to the specified destinationType.
		/// 
		/// Currently, only string destinations are supported.  Writes the start point, end point
		/// and gradient stops in a string format that this converter supports.
		/// </summary>
		/// <param name="context">The source context</param>
		/// <param name="culture">The source CultureInfo</param>
		/// <param name="value">The SMLinearGradientBrush instance that should be converted</param>
		/// <param name="destinationType">The type it should be converted to</param>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			Core.SMLinearGradientBrush linearBrush = value as Core.SMLinearGradientBrush;
			if(destinationType == typeof(string) && linearBrush != null)
			{
				StringBuilder builder = new StringBuilder();
				// The order and the ", " separators here make up the format that ConvertFrom reads
				// back.
				builder.AppendPoint(linearBrush.StartPoint, "Start");
				builder.Append(", ");
				builder.AppendPoint(linearBrush.EndPoint, "End");
				builder.Append(", ");
				builder.AppendGradientStops(linearBrush.GradientStops);
				return builder.ToString();
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
