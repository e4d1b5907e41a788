/*
 * Converts ComplexSingle values to and from text of the form (real<separator>imaginary), and to an
 * InstanceDescriptor for its public two-float constructor, with the same steps as the
 * ComplexDouble converter. Text has its parentheses blanked out, is split at the culture's list
 * separator through ConversionUtility.Separate, and each half is parsed as a float. Output uses
 * the round-trip format so the floats parse back unchanged. Property listing reuses
 * ComplexDoubleConverter.FilterComplexProperties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;

namespace NationalInstruments.Internal;

internal class ComplexSingleConverter : ExpandableObjectConverter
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
		// ComplexSingle here; null goes straight to the base converter.
		if (CanConvertTo(context, destinationType) && value != null)
		{
			ComplexSingle complexSingle = (ComplexSingle)value;
			if (destinationType == typeof(string))
			{
				return ConvertValueToString(culture, complexSingle);
			}
			if (destinationType == typeof(InstanceDescriptor))
			{
				return GetInstanceDescriptor(complexSingle);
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
	/// Example with separator ',': "(0.25,3)" becomes " 0.25,3 " and gives ComplexSingle(0.25f,
	/// 3f); float.Parse accepts the leftover spaces but throws on an empty half, as when no
	/// separator is found.
	/// </summary>
	private static ComplexSingle ConvertValueFromString(CultureInfo? culture, string value)
	{
		string beforeSeparator;
		string afterSeparator;
		string input = ConvertValueFromStringRegex.Replace(value, " ");
		string listSeparator = ConversionUtility.GetListSeparator(culture);
		ConversionUtility.Separate(input, listSeparator, out beforeSeparator, out afterSeparator);
		return new ComplexSingle(float.Parse(beforeSeparator, culture), float.Parse(afterSeparator, culture));
	}

	private static string ConvertValueToString(CultureInfo? culture, ComplexSingle complexData)
	{
		string listSeparator = ConversionUtility.GetListSeparator(culture);
		// The "r" format writes enough digits for float.Parse to recover the exact
		// single-precision values.
		return string.Format(culture, "({0:r}{1}{2:r})", complexData.Real, listSeparator, complexData.Imaginary);
	}

	[SecurityCritical]
	private static InstanceDescriptor GetInstanceDescriptor(ComplexSingle value)
	{
		Type[] types = new Type[2] { typeof(float), typeof(float) };
		object[] arguments = new object[2] { value.Real, value.Imaginary };
		ConstructorInfo constructor = ReflectionCompatibility.GetConstructor(typeof(ComplexSingle), types, Accessibility.Public);
		// The public (float, float) constructor and these two arguments fully rebuild the value,
		// hence isComplete true.
		return new InstanceDescriptor(constructor, arguments, isComplete: true);
	}
}
