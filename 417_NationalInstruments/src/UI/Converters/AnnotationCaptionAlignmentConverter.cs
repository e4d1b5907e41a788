using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// A converter for converting <see cref="AnnotationCaptionAlignment"/> types to and from
	/// other types.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	internal class AnnotationCaptionAlignmentConverter : TypeConverter
	{
		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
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

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context, style, and culture information.
		/// </summary>
		/// <param name="context">A ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object converted = null;

			if (value is string)
			{
				if (culture == null)
				{
					culture = CultureInfo.CurrentCulture;
				}

				var argSep = culture.TextInfo.ListSeparator;
				// Splits on the list separator plus any whitespace around it. The separator is
				// inserted into the pattern unescaped.
				var convRegEx = new Regex("\\s*" + argSep + "\\s*");
				var converts = convRegEx.Split((string)value);

				// Text that does not give exactly three parts leaves converted null. The base
				// conversion then rejects the string.
				if (converts != null && converts.Length == 3)
				{
					var argCapAlign =
						EnumObject.Parse(typeof(BoundsAlignment), converts[0], true) as BoundsAlignment;
					// Offsets are parsed with culture. In a culture whose list separator is ";"
					// and decimal mark is ",", the text "name; 1,5; 2" gives 1.5 and 2. A bad
					// number raises FormatException.
					var argDouble1 = float.Parse(converts[1], culture);
					var argDouble2 = float.Parse(converts[2], culture);

					converted = new AnnotationCaptionAlignment(argCapAlign, argDouble1, argDouble2);
				}
			}

			if (converted == null)
			{
				converted = base.ConvertFrom(context, culture, value);
			}

			return converted;
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			var canConvert = false;

			if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
			{
				canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertTo(context, destinationType);
			}

			return canConvert;
		}

		/// <summary>
		/// Converts the specified value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">An instance of the CultureInfo. If null is passed, the culture is assumed to be the same as the thread's current culture.</param>
		/// <param name="value">The AnnotationCaptionAlignment object to convert.</param>
		/// <param name="destinationType">The Type to which you want to convert the value. This is commonly a string or InstanceDescriptor, but it can also be any other type that has a class declaration. However, this method can only convert to 
		/// a string or instance descriptor.</param>
		/// <returns>The converted value. If converting to a string, the returned value is, in the invariant culture, a list of values separated by the list separator for the specified culture (for example, in en-US, "Bottom, Left, 0.0, 0.0"). If 
		/// converting to an instance descriptor, the returned value is a call to the AnnotationCaptionAlignment constructor with its values passed in.</returns>
		/// <exception cref="System.NotSupportedException">The conversion cannot be performed.</exception>
		public override object ConvertTo(
			ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			object converted = null;
			var align = value as AnnotationCaptionAlignment;

			if (align != null)
			{
				if (destinationType == typeof(string))
				{
					if (culture == null)
					{
						culture = CultureInfo.CurrentCulture;
					}

					var sep = culture.TextInfo.ListSeparator;
					var alignStr = align.Alignment.Name;
					// The separator and the offsets are both formatted with culture. In en-US an
					// alignment with offsets 1.5 and 0 gives "Name,
					// 1.5, 0".
					converted = string.Format(culture, "{0}{1} {2}{3} {4}", alignStr, sep, align.XOffset, sep, align.YOffset);
				}
				else if (destinationType == typeof(InstanceDescriptor))
				{
					// Uses the (BoundsAlignment, float, float) constructor with isComplete true,
					// so no property assignments follow.
					var cInfos = typeof(AnnotationCaptionAlignment).GetConstructor(new[] { typeof(BoundsAlignment), typeof(float), typeof(float) });
					converted = new InstanceDescriptor(
						cInfos, new object[] { align.Alignment, align.XOffset, align.YOffset }, true);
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
	}
}
