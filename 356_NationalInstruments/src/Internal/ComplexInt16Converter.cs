/*
 * Converts ComplexInt16 values to and from text of the form (real<separator>imaginary), and to an
 * InstanceDescriptor for its public two-short constructor, with the same steps as the
 * ComplexDouble converter. Parsing blanks out the parentheses, splits at the culture's list
 * separator through ConversionUtility.Separate and parses each half as a short. Property listing
 * reuses ComplexDoubleConverter.FilterComplexProperties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;

namespace NationalInstruments.Internal;

internal class ComplexInt16Converter : ExpandableObjectConverter
{
	/// <summary>
	/// Matches each '(' and each ')' so parsing can blank out the parentheses that
	/// ConvertValueToString writes.
	/// </summary>
	private static readonly Regex ConvertValueFromStringRegex = new Regex("[(]|[)]", RegexOptions.Compiled);

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
	{
		// Only strings take the custom parse; other sources go to the base converter, which throws
		// NotSupportedException for sources it cannot handle.
		object value2 = ((value is string value3) && CanConvertFrom(context, value.GetType())) ? ConvertValueFromString(culture, value3) : base.ConvertFrom(context, culture, value);
		return value2;
	}

	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		return destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
	}

	[SecuritySafeCritical]
	public override object? ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object? value, Type destinationType)
	{
		// The cast runs for every destination CanConvertTo accepts, so value must be a
		// ComplexInt16 here; null goes straight to the base converter.
		if (CanConvertTo(context, destinationType) && value != null)
		{
			ComplexInt16 complexInt = (ComplexInt16)value;
			if (destinationType == typeof(string))
			{
				return ConvertValueToString(culture, complexInt);
			}
			if (destinationType == typeof(InstanceDescriptor))
			{
				return GetInstanceDescriptor(complexInt);
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);

	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object? value, Attribute[] attributes)
	{
		PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);
		return ComplexDoubleConverter.FilterComplexProperties(collection);
	}

	/// <summary>
	/// Example with separator ',': "(3,-4)" becomes " 3,-4 " and gives ComplexInt16(3, -4).
	/// short.Parse throws on an empty part, on a fraction such as "1.5", or on a value outside
	/// -32768 to 32767.
	/// </summary>
	private static ComplexInt16 ConvertValueFromString(CultureInfo? culture, string value)
	{
		string beforeSeparator;
		string afterSeparator;
		string input = ConvertValueFromStringRegex.Replace(value, " ");
		string listSeparator = ConversionUtility.GetListSeparator(culture);
		ConversionUtility.Separate(input, listSeparator, out beforeSeparator, out afterSeparator);
		return new ComplexInt16(short.Parse(beforeSeparator, culture), short.Parse(afterSeparator, culture));
	}

	private static string ConvertValueToString(CultureInfo? culture, ComplexInt16 complexData)
	{
		string listSeparator = ConversionUtility.GetListSeparator(culture);
		// Integers need no round-trip format; Real 3 and Imaginary -4 with separator ';' give
		// "(3;-4)".
		return string.Format(culture, "({0}{1}{2})", complexData.Real, listSeparator, complexData.Imaginary);
	}

	[SecurityCritical]
	private static InstanceDescriptor GetInstanceDescriptor(ComplexInt16 value)
	{
		Type[] types = new Type[2] { typeof(short), typeof(short) };
		object[] arguments = new object[2] { value.Real, value.Imaginary };
		ConstructorInfo constructor = ReflectionCompatibility.GetConstructor(typeof(ComplexInt16), types, Accessibility.Public);

		// The public (short, short) constructor and these two arguments fully rebuild the value,
		// hence isComplete true.
		return new InstanceDescriptor(constructor, arguments, isComplete: true);
	}
}
