/*
 * Converts an arbitrary object to a requested type, and supplies small string-splitting and hash
 * helpers used by the complex-number converters. ConvertToType tries direct assignment, then a
 * case-insensitive enum parse for strings, then the TypeConverterAttribute converters declared on
 * the target type, then Convert.ChangeType. The declared-converter step and ChangeType both use
 * the invariant culture, and each step is logged as Verbose in the "Conversion" area.
 * AggregateTypeConverter gathers the declared converters for each target type, and
 * _aggregateTypeConverters holds them keyed by that type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using Restricted = NationalInstruments.Restricted;

namespace NationalInstruments.Internal;

internal static class ConversionUtility
{
	/// <summary>
	/// Holds one instance of each converter named by the TypeConverterAttribute entries found for a
	/// target type, and tries them in turn.
	/// </summary>
	private sealed class AggregateTypeConverter
	{
		private static readonly TypeConverter[] EmptyTypeConverters = new TypeConverter[0];

		private readonly Type _type;

		private readonly TypeConverter[] _converters;

		private readonly string _converterNames;

		public AggregateTypeConverter(Type type)
		{
			Log.Verbose("Conversion", "Searching for type converters defined on type {0}.", type);
			List<TypeConverter> list = new List<TypeConverter>();
			foreach (TypeConverterAttribute item in Restricted.CommonExtensions.GetCustomAttributes<TypeConverterAttribute>(ReflectionCompatibility.GetTypeInfo(type), true))
			{
				// A converter name that cannot be resolved, or a type that is not a TypeConverter,
				// is skipped rather than failing the lookup.
				Type converterType = Type.GetType(item.ConverterTypeName, throwOnError: false);
				TypeConverter? item2 = (converterType == null) ? null : Activator.CreateInstance(converterType) as TypeConverter;
				if (item2 != null)
				{
					list.Add(item2);
				}
			}
			_type = type;
			// Shares one empty array when no converter is found; _converterNames then stays null.
			_converters = ((list.Count == 0) ? EmptyTypeConverters : list.ToArray());
			// Builds a comma-separated list of converter names, used only for logging and
			// ToString.
			for (int i = 0; i < _converters.Length; i++)
			{
				if (i > 0)
				{
					_converterNames += ", ";
				}
				_converterNames += _converters[i].ToString();
			}
		}

		public object ConvertFrom(object source, Type sourceType)
		{
			Log.Verbose("Conversion", "Trying the following type converters to convert {0} value '{1}' to type {2}: {3}", sourceType, source, _type, _converterNames);
			object obj = null;
			// Stops at the first converter that accepts the source type and returns non-null. Null
			// context and invariant culture mean converters such as ComplexDoubleConverter split
			// on the invariant list separator. A null result sends the caller on to
			// Convert.ChangeType.
			for (int i = 0; obj == null && i < _converters.Length; i++)
			{
				TypeConverter typeConverter = _converters[i];
				if (typeConverter.CanConvertFrom(sourceType))
				{
					obj = typeConverter.ConvertFrom(null, CultureInfo.InvariantCulture, source);
				}
			}
			return obj;
		}

		public override string ToString()
		{
			return _converterNames;
		}
	}

	private const string TraceArea = "Conversion";

	/// <summary>
	/// Maps each target type to an AggregateTypeConverter that the factory builds from that type's
	/// attributes.
	/// </summary>
	private static readonly Restricted.LazyMap<Type, AggregateTypeConverter> _aggregateTypeConverters = new Restricted.LazyMap<Type, AggregateTypeConverter>((Type type) => new AggregateTypeConverter(type));

	public static Type GetType(object? value)
	{
		// A null value reports typeof(object), so converters are asked whether they accept object.
		Type type = ((value == null) ? typeof(object) : value.GetType());
		return type;
	}

	public static int GetHashCode<T>(T item)
	{
		// Boxing to object lets the null check work for unconstrained T; null maps to hash 0.
		if ((object)item == null)
		{
			return 0;
		}
		return item.GetHashCode();
	}

	public static int CombineHashCodes(int left, int right)
	{
		// Multiplies left by 33 (shifted by 5, plus left) and XORs right: left 1 and right 2 give
		// 33 ^ 2 = 35. Overflow wraps unless overflow checking is enabled.
		return (left << 5) + left ^ right;
	}

	public static int CombineItemHashCodes<T>(T left, T right)
	{
		int hashCodeLeft = GetHashCode(left);
		int hashCodeRight = GetHashCode(right);
		return CombineHashCodes(hashCodeLeft, hashCodeRight);
	}

	public static string GetListSeparator(IFormatProvider? formatProvider)
	{
		// Null, or any provider that is not a CultureInfo, falls back to the current culture.
		CultureInfo cultureInfo = (formatProvider as CultureInfo) ?? CultureInfo.CurrentCulture;
		string listSeparator = cultureInfo.TextInfo.ListSeparator;
		return listSeparator;
	}

	public static string RemoveWhitespace(string? input)
	{
		string input2 = input ?? "";
		string result = Regex.Replace(input2, "\\s+", "");
		return result;
	}

	public static bool Separate(string? input, string? separator, out string beforeSeparator, out string afterSeparator)
	{
		if (input == null)
		{
			input = "";
		}
		if (separator == null)
		{
			// A separator one character longer than the input finds no match, so the whole input
			// lands in beforeSeparator and the call returns false.
			separator = "!" + input;
		}
		// Matching ignores case under the current culture. "1;2" with ";" gives index 1, then "1"
		// and "2"; an empty separator matches at 0, giving an empty beforeSeparator.
		int separatorIndex = input.IndexOf(separator, StringComparison.CurrentCultureIgnoreCase);
		return Separate(input, separatorIndex, separator.Length, out beforeSeparator, out afterSeparator);
	}

	public static bool Separate(string? input, int separatorIndex, int separatorLength, out string beforeSeparator, out string afterSeparator)
	{
		if (input == null)
		{
			input = "";
		}
		int num = separatorIndex + separatorLength;
		// The range check keeps Substring in bounds. A negative index, such as IndexOf's -1, or an
		// end past the input puts the whole input in beforeSeparator, leaves afterSeparator empty
		// and returns false.
		bool flag = separatorIndex >= 0 && separatorLength >= 0 && num <= input.Length;
		if (flag)
		{
			beforeSeparator = input.Substring(0, separatorIndex);
			afterSeparator = input.Substring(num);
		}
		else
		{
			beforeSeparator = input;
			afterSeparator = "";
		}

		return flag;
	}

	public static T[] ToArray<T>(IList<T> list)
	{
		T[] array = new T[list.Count];
		list.CopyTo(array, 0);
		return array;
	}

	public static T ConvertToType<T>(object? source)
	{
		object? value = ConvertToType(source, typeof(T));
		return (T)value!;
	}

	public static object? ConvertToType(object? source, Type targetType)
	{
		Type type = GetType(source);
		Type typeInfo = ReflectionCompatibility.GetTypeInfo(targetType);
		string? text = source as string;
		Log.Verbose("Conversion", "Converting {0} value '{1}' to type {2}.", type, source, targetType);
		object? result;
		// Null passes through for reference-type targets, and a source whose type is assignable to
		// the target is returned as is.
		if ((source == null && !typeInfo.IsValueType) || (source != null && typeInfo.IsAssignableFrom(ReflectionCompatibility.GetTypeInfo(type))))
		{
			Log.Verbose("Conversion", "{0} value '{1}' can be assigned directly to type {2}.", type, source, targetType);
			result = source;
		}
		else if (text != null && typeInfo.IsEnum)
		{
			Log.Verbose("Conversion", "Parsing string value '{0}' into enum type {1}.", source, targetType);
			// Names match case-insensitively; Enum.Parse also accepts numeric strings and throws
			// on unknown names.
			result = Enum.Parse(targetType, text, ignoreCase: true);
		}
		else
		{
			object obj = null;
			if (obj == null)
			{
				// Converters declared on the target type are tried before the general ChangeType
				// fallback.
				AggregateTypeConverter aggregateTypeConverter = _aggregateTypeConverters[targetType];
				obj = aggregateTypeConverter.ConvertFrom(source, type);
			}
			if (obj == null)
			{
				Log.Verbose("Conversion", "Calling {0}.ChangeType to convert {1} value '{2}' to type {3}.", typeof(System.Convert), type, source, targetType);
				// Last resort: Convert.ChangeType throws when it cannot convert, so failure
				// surfaces as an exception rather than a null result.
				obj = System.Convert.ChangeType(source, targetType, CultureInfo.InvariantCulture);
			}
			result = obj;
		}
		Log.Verbose("Conversion", "Successfully converted {0} value '{1}' to {2} result '{3}'.", type, source, targetType, result);
		return result;
	}
}
