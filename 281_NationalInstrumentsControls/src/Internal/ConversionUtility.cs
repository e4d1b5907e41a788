using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Implementation of various <see cref="T:System.Convert">System.Convert</see> conversion utility functions.
    /// </summary>
    internal static class ConversionUtility
    {
        private const string LogCategory = "Conversion";
        /// <summary>
        /// This value is used internally to detect failure of descriptor conversions.
        /// </summary>
        private const ConversionResult InvalidConversionResult = ConversionResult.Unsupported;
        #region Static data fields. These fields are used to improve the performance of several utility methods.

        /// <summary>
        /// Regular expression defining whitespace, to be removed by <see cref="RemoveWhitespace"/>.
        /// This expression covers any whitespace characters defined in C#, as well as all characters in the whitespace
        /// categories defined in Unicode.
        /// </summary>
        private static Regex _whiteSpaceRemoval;

        /// <summary>
        /// Map of strings to common CLR types. This dictionary provides a more general mechanism than simply
        /// strings like "int" or "double", so that users can extend <see cref="GetNamedType"/> without explicit
        /// code modification.
        /// </summary>
        private static Dictionary<string, Type> _basicTypes;

        /// <summary>
        /// Lazy-loaded map of types to TypeConverters.
        /// </summary>
        [ThreadStatic]
        private static LazyLocalMap<Type, AggregateTypeConverter> _typeConverters;
        #endregion

        /// <summary>
        /// Returns the underlying type of a value. This handles <see cref="P:EnumObject.UnderlyingType">EnumObject.UnderlyingType</see>,
        /// and provides a simple null-checked convenience over <see cref="M:System.Object.GetType">System.Object.GetType</see>.
        /// </summary>
        /// <param name="value">Value to determine underlying type of</param>
        /// <param name="promoteToNullable">Whether to use the nullable type if the value's type is a value type.</param>
        /// <returns>Non-null underlying type of value.</returns>
        public static Type GetType(object value, bool promoteToNullable = false)
        {
            // An EnumObject reports its UnderlyingType rather than its runtime type, and a null
            // value yields typeof(object), so callers never receive null.
            Type type = (value as EnumObject)?.UnderlyingType ?? value?.GetType() ?? typeof(object);
            if (promoteToNullable && type.IsValueType)
            {
                // Wrapping is skipped for reference types because Nullable<T> only accepts value
                // types; an int becomes int? but a string stays string.
                type = typeof(Nullable<>).MakeGenericType(type);
            }
            return type;
        }

        /// <summary>
        /// Gets a type from its name. This behaves like <see cref="M:System.Type.GetType(System.String)">System.Type.GetType(string)</see>
        /// with <see langword="false"/>throwOnError and <see langword="true"/>ignoreCase, aside from some differences designed to simplify use.
        /// 
        /// This is typically used with <see cref="T:XmlSerializableAttribute">XmlSerializableAttribute</see>. In that case, the type names
        /// may have surrounding whitespace, which is trimmed before requesting the type from the CLR. Type names are also converted directly
        /// into types in a Dictionary lookup before calling <see cref="M:System.Type.GetType(System.String)">System.Type.GetType(string)</see>
        /// to get some common types with shorter names (such as "int").
        /// </summary>
        /// <param name="typeName">Name of type to get.</param>
        /// <returns>Type, or <see langword="null"/> if not found.</returns>
        public static Type GetNamedType(string typeName)
        {
            // A null typeName throws here, before any lookup is tried.
            typeName = typeName.Trim();

            Type type;
            // The dictionary is built lazily on first use and then reused; two threads racing here
            // may each build one, and the last assignment wins with identical content.
            if (_basicTypes == null)
            {
                // Create a dictionary mapping all of the basic clr types to their names. Add each of them normally, with the
                // full type name, and also with the unique part of the assemble-qualified type name so that look-ups can be
                // done completely without an assembly-qualified type.
                Dictionary<string, Type> basicTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                var types =
                    new[]
                    {
                        typeof(byte), typeof(ushort), typeof(uint), typeof(ulong), typeof(sbyte), typeof(short), typeof(int),
                        typeof(long), typeof(float), typeof(double), typeof(DateTime), typeof(TimeSpan), typeof(PrecisionDateTime),
                        typeof(PrecisionTimeSpan), typeof(ComplexDouble), typeof(ComplexSingle), typeof(NationalInstruments.DataInfrastructure.DigitalSample), typeof(DigitalState)
                    };
                foreach (Type basicType in types)
                {
                    // Each type is keyed three ways, for example "Int32", "System.Int32" and
                    // "System.Int32, mscorlib", all compared case-insensitively.
                    basicTypes.Add(basicType.Name, basicType);
                    basicTypes.Add(basicType.FullName, basicType);
                    // Only the simple assembly name is appended, so version, culture and key token
                    // are left out of this key and a fully qualified name falls through to
                    // Type.GetType.
                    string assemblyQualifiedName = basicType.FullName + @", " + new AssemblyName(basicType.Assembly.FullName).Name;
                    basicTypes.Add(assemblyQualifiedName, basicType);
                }
                // Also add the 8-bit names as an alternative to their 20th century counterparts, since these are precisely
                // equivalent.
                basicTypes.Add("Int8", typeof(sbyte));
                // These two aliases must not collide with any Name or FullName already added,
                // because Dictionary.Add throws on a duplicate key.
                basicTypes.Add("UInt8", typeof(byte));
                // The field is assigned only after every entry is added, so other readers never
                // see a half-filled dictionary.
                _basicTypes = basicTypes;
            }
            // The table is checked first, so a short name such as "double" or "UInt8" resolves
            // without asking the CLR.
            if (!_basicTypes.TryGetValue(typeName, out type))
            {
                // With throwOnError false and ignoreCase true, an unknown name returns null
                // instead of throwing.
                type = Type.GetType(typeName, false, true);
            }
            return type;
        }

        /// <summary>
        /// Gets the list separator of a format provider, if it is a CultureInfo, or the current culture's list separator.
        /// </summary>
        /// <param name="formatProvider">Format provider to get list separator of.</param>
        /// <returns>List separator.</returns>
        public static string GetListSeparator(IFormatProvider formatProvider = null)
        {
            // Any provider that is not a CultureInfo, including null, falls back to the current
            // culture's separator.
            return (formatProvider as CultureInfo ?? CultureInfo.CurrentCulture).TextInfo.ListSeparator;
        }

        /// <summary>
        /// Removes whitespace from a string. This function is similar to <see cref="M:System.String.Trim">System.String.Trim()</see> in
        /// that it is designed to create a distinct string without modifying another instance, recognizes a similar set of characters, and failure
        /// to find whitespace will simply return the input instance.
        /// 
        /// Whitespace characters are all chars matching C#'s default <see cref="F:System.Char.IsWhiteSpace">
        /// System.Char.IsWhiteSpace</see> and all characters in Unicode's White_Space and Control categories.
        /// </summary>
        /// <param name="input">String to remove whitespace from.</param>
        /// <returns>Modified string.</returns>
        public static string RemoveWhitespace(this string input)
        {
            if (_whiteSpaceRemoval == null)
            {
                // \p{Z} covers the separator categories and \p{C} covers control and other format
                // characters, so this removes more than Char.IsWhiteSpace does.
                _whiteSpaceRemoval = new Regex(@"[\p{Z}\p{C}]+", RegexOptions.Compiled);
            }
            // Null passes through as null; if nothing matches, Regex.Replace returns the input
            // instance unchanged.
            return input == null ? null : _whiteSpaceRemoval.Replace(input, string.Empty);
        }
        
        /// <summary>
        /// Separates an input string around the first instance of a substring and returns the parts
        /// as out parameters. This method behaves identically to <see cref="M:System.String.Split">
        /// String.Split</see> with a single separator, but is more convenient to use and
        /// higher-performance in this limited case.
        /// </summary>
        /// <param name="input">Input string to split.</param>
        /// <param name="separator">Separator string to split input about.</param>
        /// <param name="beforeSeparator">The text of input before the separator.</param>
        /// <param name="afterSeparator">
        /// The text of input after the separator, or <see cref="F:System.String.Empty"/> if
        /// the separator is not found.
        /// </param>
        public static void Separate(this string input, string separator, out string beforeSeparator, out string afterSeparator)
        {
            // The match uses the current culture and ignores case, so the separator "X" also
            // splits at "x".
            int separatorIndex = input.IndexOf(separator, StringComparison.CurrentCultureIgnoreCase);

            if (separatorIndex < 0)
            {
                beforeSeparator = input;
                afterSeparator = string.Empty;
            }
            else
            {
                beforeSeparator = input.Substring(0, separatorIndex);
                // Only the first occurrence is used; for "a=b=c" with "=", the results are "a" and
                // "b=c".
                afterSeparator = input.Substring(separatorIndex + separator.Length);
            }
        }

        /// <summary>
        /// Converts an object to a specified type. This method behaves identically to
        /// <see cref="M:System.Convert.ChangeType(System.Object,System.Type,System.IFormatProvider)">System.Convert.ChangeType(object, Type, IFormatProvider)</see>
        /// with the exception that <see cref="P:EnumObject.UnderlyingType">EnumObject.UnderlyingType</see> will be used if source is an
        /// <see cref="T:EnumObject">EnumObject</see>, and values which are already assignable to the target type (based on their .NET type)
        /// are directly returned. This also enables <see cref="T:LabelledEnum">LabelledEnum</see> to be converted to and from their
        /// underlying enum.
        /// </summary>
        /// <typeparam name="T">Type to convert to.</typeparam>
        /// <param name="source">Value to convert to the type.</param>
        /// <returns>Converted value.</returns>
        public static T ConvertToType<T>(this object source)
        {
            ConversionResult ignored;
            // If the conversion yields null, this cast throws for a non-nullable value type T.
            return (T)ConvertToType(source, typeof(T), out ignored);
        }

        /// <summary>
        /// Converts an object to a specified type. This method behaves identically to
        /// <see cref="M:System.Convert.ChangeType(System.Object,System.Type,System.IFormatProvider)">System.Convert.ChangeType(object, Type, IFormatProvider)</see>
        /// with the exception that <see cref="P:EnumObject.UnderlyingType">EnumObject.UnderlyingType</see> will be used if source is an
        /// <see cref="T:EnumObject">EnumObject</see>, and values which are already assignable to the target type (based on their .NET type)
        /// are directly returned. This also enables <see cref="T:LabelledEnum">LabelledEnum</see> to be converted to and from their
        /// underlying enum.
        /// </summary>
        /// <param name="source">Value to convert to the type.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <returns>Converted value.</returns>
        public static object ConvertToType(this object source, Type targetType)
        {
            ConversionResult ignored;
            return ConvertToType(source, targetType, out ignored);
        }

        /// <summary>
        /// Converts an object to a specified type. This method behaves identically to
        /// <see cref="M:System.Convert.ChangeType(System.Object,System.Type,System.IFormatProvider)">System.Convert.ChangeType(object, Type, IFormatProvider)</see>
        /// with the exception that <see cref="P:EnumObject.UnderlyingType">EnumObject.UnderlyingType</see> will be used if source is an
        /// <see cref="T:EnumObject">EnumObject</see>, and values which are already assignable to the target type (based on their .NET type)
        /// are directly returned. This also enables <see cref="T:LabelledEnum">LabelledEnum</see> to be converted to and from their
        /// underlying enum. Additionally checks whether a <see cref="ConversionResult"/> value occurred during conversion,
        /// which may represent a lost data or range problem.
        /// </summary>
        /// <param name="source">Value to convert to the type.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="conversionResult">Indicates whether or not normal conversion occurred, in the case of an error or informational value.</param>
        /// <returns>Converted value.</returns>
        public static object ConvertToType(this object source, Type targetType, out ConversionResult conversionResult)
        {
            // GetType never returns null, so sourceType can be used safely even when source is
            // null.
            Type sourceType = GetType(source);
            Type underlyingType = Nullable.GetUnderlyingType(targetType);
            string stringSource = source as string;

            Log.Verbose(LogCategory, "Converting {0} value '{1}' to type {2}.", sourceType, source, targetType);

            // If the value is directly assignable, just return it.
            if( source == DependencyProperty.UnsetValue
                || ( source == null && !( targetType.IsValueType && ( underlyingType == null ) ))
                || ( source != null && sourceType.IsAssignableTo(targetType) ))
            {
                Log.Verbose(LogCategory, "{0} value '{1}' can be assigned directly to type {2}.", sourceType, source, targetType);
                conversionResult = ConversionResult.Success;
                Log.Verbose(LogCategory, "Successfully converted {0} value '{1}' to {2} result '{3}'.", sourceType, source, targetType, source);
                return source;
            }

            object result = null;
            // The result starts as NotConvertible; each later step either overwrites it or leaves
            // it as the marker for "no result yet".
            conversionResult = InvalidConversionResult;

            // First see if this type of value can be converted as a data type in the DataInfrastructure.
            Func<object, Pair<object, ConversionResult>> convertTo = _descriptorConversionMaker.Make(sourceType, targetType);
            // Make returns null when no descriptor conversion can be built for this pair of types,
            // and the code then falls through to the next step.
            if (convertTo != null)
            {
                Pair<object, ConversionResult> descriptorConvert = convertTo(source);
                // A descriptor result that came back NotConvertible is discarded so the later
                // steps still get a chance.
                if (descriptorConvert.Item2 != InvalidConversionResult)
                {
                    conversionResult = descriptorConvert.Item2;
                    result = descriptorConvert.Item1;
                }
            }

            // There's no call for parseable strings to call IOpConversion.TryParse, otherwise we could use that above, and remove
            // this extra code.
            if (result == null && stringSource != null && targetType.IsEnum)
            {
                Log.Verbose(LogCategory, "Parsing string value '{0}' into enum type {1}.", source, targetType);
                // Enum.Parse ignores case here and throws ArgumentException for an unknown name;
                // TryConvertToType does not catch that exception.
                result = Enum.Parse(targetType, stringSource, true);
                conversionResult = ConversionResult.Success;
            }

            // Otherwise, load the TypeConverters for a target type and convert with the first matching one.
            if (result == null)
            {
                // Converters are cached per target type, and only converters declared through
                // TypeConverterAttribute on that type are tried.
                result = TypeConverters[targetType].ConvertFrom(source, sourceType);
            }

            // If the target type is nullable, and it did not convert directly, retry the conversion with its underlying type
            // to enable converting such as string -> int and then int -> int?.
            if (result == null && (underlyingType != null))
            {
                // The recursive call overwrites conversionResult, so the result of the underlying
                // conversion, such as DataLoss, is what the caller sees.
                result = ConvertToType(source, underlyingType, out conversionResult);
            }

            // If neither convert, let the CLR do what it can.
            if (result == null)
            {
                Log.Verbose(LogCategory, "Calling {0}.ChangeType to convert {1} value '{2}' to type {3}.", typeof(Convert), sourceType, source, targetType);
                // This is the last resort and may throw InvalidCastException, FormatException or
                // OverflowException; TryConvertToType maps these three to result codes.
                result = Convert.ChangeType(source, targetType, CultureInfo.InvariantCulture);
            }

            // A non-null result that left the marker untouched counts as success, which covers the
            // TypeConverter and ChangeType paths.
            if (conversionResult == InvalidConversionResult && result != null)
            {
                // If any of the above succeeded in a conversion and conversion result is still unknown, it's success.
                conversionResult = ConversionResult.Success;
            }

            Log.Verbose(LogCategory, "Successfully converted {0} value '{1}' to {2} result '{3}'.", sourceType, source, targetType, result);

            return result;
        }

        /// <summary>
        /// Gets a lazy-loading mapping of Type to an aggregated type converter.
        /// </summary>
        private static LazyLocalMap<Type, AggregateTypeConverter> TypeConverters
        {
            get
            {
                // The backing field is ThreadStatic, so each thread builds and keeps its own
                // converter cache and no locking is needed.
                return _typeConverters ?? (_typeConverters = new LazyLocalMap<Type, AggregateTypeConverter>(type => new AggregateTypeConverter(type)));
            }
        }

        /// <summary>
        /// Creates a type converter from a type.
        /// </summary>
        private sealed class AggregateTypeConverter
        {
            private static readonly ITypeDescriptorContext _context = null;

            private readonly Type _type;
            private readonly TypeConverter[] _converters;
            private readonly string _converterNames;

            public AggregateTypeConverter(Type type)
            {
                Log.Verbose(LogCategory, "Searching for type converters defined on type {0}.", type);

                // Converter type names that fail to resolve are dropped, and so are instances that
                // are not TypeConverter, so an invalid attribute never causes a throw here.
                TypeConverter[] converters =
                    CommonExtensions.GetCustomAttributes<TypeConverterAttribute>(type, true)
                        .Select(attribute => Type.GetType(attribute.ConverterTypeName, false))
                        .WhereNotNull()
                        .Select(Activator.CreateInstance)
                        .OfType<TypeConverter>()
                        .ToArray();

                _type = type;
                // An empty result is replaced by the shared empty array so the same instance is
                // reused.
                _converters = converters.Length == 0 ? Default<TypeConverter>.EmptyArray : converters;
                _converterNames = string.Join<TypeConverter>(@", ", converters);
            }

            public object ConvertFrom(object source, Type sourceType)
            {
                Log.Verbose(
                    LogCategory,
                    LocalizationHelpers.NotLocalized("Trying the following type converters to convert {0} value '{1}' to type {2}: {3}"),
                    sourceType,
                    source,
                    _type,
                    _converterNames);

                // The first converter that accepts sourceType decides the result, even when it
                // returns null; later converters are not tried after it.
                return
                    _converters
                        .Where(typeConverter => typeConverter.CanConvertFrom(sourceType))
                        .Select(typeConverter => typeConverter.ConvertFrom(_context, CultureInfo.InvariantCulture, source))
                        .FirstOrDefault();
            }
        }

        /// <summary>
        /// The double, double call only marks which generic method to use; Make closes
        /// TryDescriptorConversion over the actual source and target types at run time.
        /// </summary>
        private static readonly IGenericMaker<Func<object, Pair<object, ConversionResult>>> _descriptorConversionMaker =
            GenericMemberUtility.CreateMethodMaker<object, Pair<object, ConversionResult>>(() => TryDescriptorConversion<double, double>(null));

        /// <summary>
        /// Converts an object into another object, if it is a data type in the DataInfrastructure system.
        /// </summary>
        /// <typeparam name="T">Type of object to convert from</typeparam>
        /// <typeparam name="R">Type of object to convert to</typeparam>
        /// <param name="original">Original value to convert</param>
        /// <returns>Typeless pair of converted value, or a failed conversion result</returns>
        private static Pair<object, ConversionResult> TryDescriptorConversion<T, R>(object original)
        {
            IOpConversion<T, R> conversion = DataTypeDescriptors.GetConverter<T, R>();
            if (conversion == null)
            {
                return Create.Pair<object, ConversionResult>(null, InvalidConversionResult);
            }

            Log.Verbose(LogCategory, "Converting {0} value '{1}' to type {2} using IOpConversion '{3}'.", typeof(T), original, typeof(R), conversion);

            R converted;
            // AssertType casts original to T; a null original for a value type T is not handled
            // here.
            T o = GuardExtensions.AssertType<T>(original);
            ConversionResult result = conversion.TryConvert(o, out converted);
            IOpComparison<T> opComparison = Default<T>.Comparer;
            bool isConverted = result != InvalidConversionResult;
            // A failed conversion of a NaN or infinite source, for types that have a comparer, is
            // reported as DataLoss rather than NotConvertible.
            bool isNonFinite = !isConverted && opComparison != null && !MathUtility.IsFinite(opComparison, o);

            Log.Verbose(
                LogCategory,
                "IOpConversion '{0}' converted {1} value '{2}' to {3} value {4} with {5} result {6}.",
                conversion,
                typeof(T),
                original,
                typeof(R),
                converted,
                isConverted || isNonFinite ? @"valid" : @"invalid",
                result);

            // On failure converted holds default(R), which is boxed; for a value type R it is
            // never null, so the caller must use the result code rather than a null check.
            return Create.Pair(converted as object, isNonFinite ? ConversionResult.LossOfRange : result);
        }

        #region Non-throwing conversion functionality
        /// <summary>
        /// Converts an object to a specified type. The object is catch-call conversion, and will not
        /// throw on failure, rather just returning the default value of its type.
        /// </summary>
        /// <typeparam name="T">Type to convert to.</typeparam>
        /// <param name="source">Value to convert.</param>
        /// <param name="result">Converted value.</param>
        /// <returns>Information about the result of the conversion.</returns>
        public static ConversionResult TryConvertToType<T>(this object source, out T result)
        {
            object convertedResult;
            ConversionResult conversionResult = TryConvertToType(source, typeof(T), out convertedResult);
            // A null result, including one from a caught exception, becomes default(T) instead of
            // failing the cast.
            result = convertedResult != null ? (T)convertedResult : default(T);
            return conversionResult;
        }

        /// <summary>
        /// Converts an object to a specified type. The object is catch-call conversion, and will not
        /// throw on failure, rather just returning <see langword="null"/>.
        /// </summary>
        /// <param name="source">Value to convert.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="result">Converted value.</param>
        /// <returns>Information about the result of the conversion.</returns>
        public static ConversionResult TryConvertToType(this object source, Type targetType, out object result)
        {
            ConversionResult conversionResult;
            try
            {
                result = ConvertToType(source, targetType, out conversionResult);
            }
            catch (InvalidCastException e)
            {
                Log.Error(LogCategory, e);
                result = null;
                conversionResult = ConversionResult.Unsupported;
            }
            catch (FormatException e)
            {
                Log.Error(LogCategory, e);
                result = null;
                conversionResult = ConversionResult.Unsupported;
            }
            catch (OverflowException e)
            {
                Log.Error(LogCategory, e);
                result = null;
                // Overflow is reported as DataLoss, not NotConvertible, so callers can tell
                // out-of-range input apart from unconvertible input.
                conversionResult = ConversionResult.LossOfRange;
            }
            return conversionResult;
        }
        #endregion
    }
}
