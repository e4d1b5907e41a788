/*
 * Lets the component-model type system turn a ComplexDouble into text of the form
 * (real<separator>imaginary), parse such text back, and describe the value as an
 * InstanceDescriptor built on its public two-double constructor. String input has its parentheses
 * blanked out and is split at the culture's list separator through ConversionUtility. Each half is
 * then parsed as a double under the same culture. As an expandable converter it also lists the
 * value's properties: ComplexConjugate is dropped and Real, Imaginary, Magnitude and Phase come
 * first. The Int16 and Single converters reuse that filtering.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;

namespace NationalInstruments.Internal;

internal class ComplexDoubleConverter : ExpandableObjectConverter
{
	/// <summary>
	/// Matches each '(' and each ')' so ConvertValueFromString can blank out the parentheses that
	/// ConvertValueToString writes.
	/// </summary>
	private static readonly Regex ConvertValueFromStringRegex = new Regex("[(]|[)]", RegexOptions.Compiled);

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type? sourceType)
	{
		return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
	{
		// Only strings take the custom parse; any other source goes to the base converter, which
		// throws NotSupportedException for sources it cannot handle.
		object result = ((value is string text) && CanConvertFrom(context, value.GetType())) ? ConvertValueFromString(culture, text) : base.ConvertFrom(context, culture, value);

		return result;
	}

	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		return destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
	}

	[SecuritySafeCritical]
	public override object? ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object? value, Type destinationType)
	{
		// The cast below runs for every destination CanConvertTo accepts, so value must be a
		// ComplexDouble here; a null value goes straight to the base converter.
		if (CanConvertTo(context, destinationType) && value != null)
		{
			ComplexDouble complexDouble = (ComplexDouble)value;
			if (destinationType == typeof(string))
			{
				return ConvertValueToString(culture, complexDouble);
			}
			if (destinationType == typeof(InstanceDescriptor))
			{
				return GetInstanceDescriptor(complexDouble);
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);

	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object? value, Attribute[] attributes)
	{
		PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);
		return FilterComplexProperties(collection);

	}

	/// <summary>
	/// Example with list separator ',': "(1.5,-2)" becomes " 1.5,-2 " and splits into " 1.5" and
	/// "-2 ", giving ComplexDouble(1.5, -2), because double.Parse accepts surrounding spaces. Text
	/// with no separator leaves the imaginary part empty, and double.Parse throws.
	/// </summary>
	private static ComplexDouble ConvertValueFromString(CultureInfo? culture, string value)
	{
		string beforeSeparator;
		string afterSeparator;
		string input = ConvertValueFromStringRegex.Replace(value, " ");
		string listSeparator = ConversionUtility.GetListSeparator(culture);
		ConversionUtility.Separate(input, listSeparator, out beforeSeparator, out afterSeparator);
		return new ComplexDouble(double.Parse(beforeSeparator, culture), double.Parse(afterSeparator, culture));
	}

	private static string ConvertValueToString(CultureInfo? culture, ComplexDouble complexData)
	{
		string listSeparator = ConversionUtility.GetListSeparator(culture);
		// The round-trip "r" format keeps enough digits for ConvertValueFromString to get the same
		// doubles back.
		return string.Format(culture, "({0:r}{1}{2:r})", complexData.Real, listSeparator, complexData.Imaginary);
	}

	[SecurityCritical]
	private static InstanceDescriptor GetInstanceDescriptor(ComplexDouble value)
	{
		Type[] types = new Type[2] { typeof(double), typeof(double) };
		object[] arguments = new object[2] { value.Real, value.Imaginary };
		ConstructorInfo constructor = ReflectionCompatibility.GetConstructor(typeof(ComplexDouble), types, Accessibility.Public);
		// isComplete true marks the constructor call with these two arguments as rebuilding the
		// whole value.
		return new InstanceDescriptor(constructor, arguments, isComplete: true);
	}

	/// <summary>
	/// Expects exactly one property named ComplexConjugate (case-sensitive match), because the new
	/// array is one slot shorter than the input and every other descriptor is copied into it in
	/// order.
	/// </summary>
	internal static PropertyDescriptorCollection FilterComplexProperties(PropertyDescriptorCollection collection)
	{
		int count = collection.Count - 1;
		PropertyDescriptor[] properties = new PropertyDescriptor[count];
		PropertyDescriptor conjugateProperty = collection.Find("ComplexConjugate", false);
		int index = 0;
		foreach (PropertyDescriptor property in collection)
		{
			if (property != conjugateProperty)
			{
				properties[index] = property;
				index++;
			}
		}
		PropertyDescriptorCollection propertyDescriptorCollection = new PropertyDescriptorCollection(properties);
		// Sort with names puts Real, Imaginary, Magnitude and Phase first in that order, then any
		// other properties by name.
		return propertyDescriptorCollection.Sort(new string[] { "Real", "Imaginary", "Magnitude", "Phase" });
	}
}
