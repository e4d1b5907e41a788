/*
 * Turns an Arc into a culture-formatted start/sweep string or into an InstanceDescriptor that
 * calls its two-float constructor, and parses strings back through Arc.Parse. Non-Arc values and
 * any other target types are passed to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="Arc"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	internal class ArcConverter : TypeConverter
	{
		/// <summary>
		/// Only InstanceDescriptor is added here because the base TypeConverter already reports
		/// string as a supported target.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			var canConvert = false;

			if (destinationType == typeof(InstanceDescriptor))
			{
				canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertTo(context, destinationType);
			}

			return canConvert;
		}

		public override object ConvertTo(
			ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// This check runs before the value is examined, so a null target throws even when
			// value is not an Arc.
			if (destinationType == null)
			{
				throw ExceptionBuilderBase.ArgumentNull(nameof(destinationType));
			}

			object converted = null;
			var arc = value as Arc;

			if (arc != default(Arc))
			{
				if (destinationType == typeof(string))
				{
					if (culture == null)
					{
						culture = CultureInfo.CurrentCulture;
					}

					// In en-US, a start angle of 30 and a sweep of 90 give "30, 90".
					converted = string.Format(culture, "{0}{1} {2}", arc.StartAngle, culture.TextInfo.ListSeparator, arc.SweepAngle);
				}
				else if (destinationType == typeof(InstanceDescriptor))
				{
					var constructorInfo = typeof(Arc).GetConstructor(new[] { typeof(float), typeof(float) });
					// With no isComplete argument, this descriptor is marked complete, so the
					// constructor call alone rebuilds the arc.
					converted = new InstanceDescriptor(constructorInfo, new object[] { arc.StartAngle, arc.SweepAngle });
				}
				else
				{
					converted = base.ConvertTo(context, culture, value, destinationType);
				}
			}
			else
			{
				converted = base.ConvertTo(context, culture, value, destinationType);
			}

			return converted;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			var canConvert = false;

			if (sourceType == typeof(string))
			{
				canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertFrom(context, sourceType);
			}

			return canConvert;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object converted = null;

			if (value is string)
			{
				// The same culture goes into both culture parameters, and a null culture is passed
				// on unchanged, unlike in ConvertTo.
				converted = Arc.Parse((string)value, culture, culture);
			}
			else
			{
				converted = base.ConvertFrom(context, culture, value);
			}

			return converted;
		}
	}
}
