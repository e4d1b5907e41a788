using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Services on data values described by types: converting values between types.
    /// </summary>
    public static partial class DataServices
    {
        /// <summary>
        /// Gets whether a type can carry values (it is set and not void).
        /// </summary>
        public static bool CanHaveValues(this ValriTor type) => !type.IsUnset() && !type.IsVoid();

        /// <summary>
        /// Creates an error cluster value (<see cref="SolvaNia.Error"/>) holding the given status, code and source, in that order.
        /// </summary>
        public static DataValues.ICluster CreateErrorCluster(bool status, int code, string source)
        {
            var errorCluster = (DataValues.ICluster)SolvaNia.Error.CreateDefaultValue();
            errorCluster[0] = status;
            errorCluster[1] = code;
            errorCluster[2] = source ?? string.Empty;
            return errorCluster;
        }

        /// <summary>
        /// Converts data to a type; the source type is taken from the data (null is an object).
        /// </summary>
        /// <exception cref="ConvertDataException">The data cannot be converted to the type.</exception>
        public static object ConvertData(object sourceData, ValriTor destinationType) => ConvertValriTorData.Convert(sourceData, destinationType);

        /// <summary>
        /// Converts data of a source type to a destination type.
        /// </summary>
        /// <exception cref="ConvertDataException">The data cannot be converted to the type.</exception>
        public static object ConvertData(ValriTor sourceType, object sourceData, ValriTor destinationType) =>
            ConvertValriTorData.Convert(sourceType, sourceData, destinationType);

        /// <summary>
        /// Whether data can be converted to a type; the source type is taken from the data.
        /// </summary>
        public static bool CanConvertData(object sourceData, ValriTor destinationType) => ConvertValriTorData.CanConvert(sourceData, destinationType);

        /// <summary>
        /// Whether the default value of a source type can be converted to a destination type.
        /// </summary>
        public static bool CanConvertData(ValriTor sourceType, ValriTor destinationType) => ConvertValriTorData.CanConvert(sourceType, destinationType);

        /// <summary>
        /// Whether data of a source type can be converted to a destination type.
        /// </summary>
        public static bool CanConvertData(ValriTor sourceType, object sourceData, ValriTor destinationType) =>
            ConvertValriTorData.CanConvert(sourceType, sourceData, destinationType);

        /// <summary>
        /// Converts data to a type if it can; the source type is taken from the data.
        /// </summary>
        public static bool TryConvertData(object sourceData, ValriTor destinationType, out object convertedValue) =>
            ConvertValriTorData.TryConvert(sourceData, destinationType, out convertedValue);

        /// <summary>
        /// Converts data of a source type to a destination type if it can.
        /// </summary>
        public static bool TryConvertData(ValriTor sourceType, object sourceData, ValriTor destinationType, out object convertedValue) =>
            ConvertValriTorData.TryConvert(sourceType, sourceData, destinationType, out convertedValue);

        /// <summary>
        /// Converts data to a type, or gives the type's default value when it cannot (null for a type that is or holds void).
        /// </summary>
        public static object TryConvertDataOrDefaultValue(this object sourceData, ValriTor destinationType) =>
            ConvertValriTorData.TryConvertOrDefaultValue(sourceData, destinationType);

        /// <summary>
        /// Converts data of a source type to a destination type, or gives the destination's default value when it cannot.
        /// </summary>
        public static object TryConvertDataOrDefaultValue(ValriTor sourceType, object sourceData, ValriTor destinationType) =>
            ConvertValriTorData.TryConvertOrDefaultValue(sourceType, sourceData, destinationType);

        /// <summary>
        /// Finds the implicit conversion operator from the run-time type of a source type to that of a destination
        /// type, declared on either of them; null when there is none or either type has no run-time type.
        /// </summary>
        public static MethodInfo FindConversionBetweenTypes(ValriTor sourceType, ValriTor destinationType)
        {
            var sourceRuntimeType = sourceType.GetDotNetRuntimeType();
            var destinationRuntimeType = destinationType.GetDotNetRuntimeType();
            if (sourceRuntimeType == null || destinationRuntimeType == null)
            {
                return null;
            }
            // The source type's operators are searched first; parameter and return types must match exactly.
            return sourceRuntimeType.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Concat(destinationRuntimeType.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(method => method.Name == "op_Implicit"
                    && method.ReturnType == destinationRuntimeType
                    && method.GetParameters().Length == 1
                    && method.GetParameters()[0].ParameterType == sourceRuntimeType);
        }

        /// <summary>
        /// Creates a waveform of an analog waveform type from its samples (an array of the type's sample run-time
        /// type), with the given timing and a copy of the given extended properties.
        /// </summary>
        public static object CreateWaveform(ValriTor waveformType, object samples, PrecisionWaveformTiming timing, ExtendedPropertyDictionary extendedProperties)
        {
            var waveformRuntimeType = waveformType.GetDotNetRuntimeType();
            if (!waveformType.IsAnalogWaveform() || waveformRuntimeType == null)
            {
                throw new ArgumentException("The type is not an analog waveform type.", nameof(waveformType));
            }
            var waveform = waveformRuntimeType.GetMethod("FromArray1D").Invoke(null, new[] { samples });
            if (timing != null)
            {
                waveformRuntimeType.GetProperty("PrecisionTiming").SetValue(waveform, timing);
            }
            if (extendedProperties != null)
            {
                ((ExtendedPropertyDictionary)waveformRuntimeType.GetProperty("ExtendedProperties").GetValue(waveform)).Merge(extendedProperties);
            }
            return waveform;
        }

        /// <summary>
        /// Checks that a value is a value of a type as the editor holds it: a value of the type's run-time type or of the
        /// type its default value has (<see cref="ValriTorDefaultDataExtensions.CreateDefaultValue"/>), a cluster with a
        /// fitting value for each field, an array holding its elements as objects with each fitting (as <see cref="DataExtensions.GetValriTor(object)"/>
        /// types it), or null for a type whose default is null or for a string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <returns>Whether the value can stand as a value of the type without a conversion.</returns>
        public static bool IsValueForValriTorForEditTime(object value, ValriTor type)
        {
            if (type.IsUnset())
            {
                return false;
            }
            if (type.IsModifier() && !type.HasRefnumAttribute())
            {
                return IsValueForValriTorForEditTime(value, type.GetModifiedType());
            }
            if (type.IsCluster())
            {
                var fields = type.GetFields().ToList();
                var cluster = value as DataValues.ICluster;
                return cluster != null && cluster.Count == fields.Count
                    && fields.Select((field, index) => IsValueForValriTorForEditTime(cluster[index], field.GetDataType())).All(fits => fits);
            }
            if (type.IsArray() && value is Array objects && objects.GetType().GetElementType() == typeof(object))
            {
                // Elements held as objects, as GetValriTor types them by their values: each fits the element type.
                return objects.Rank == type.GetRank() && objects.Cast<object>().All(element => IsValueForValriTorForEditTime(element, type.GetElementType()));
            }
            var defaultValue = type.CreateDefaultValueOrNullIfNone();
            if (value == null)
            {
                // A string left null stands for the empty string (313's timed loop private data leaves its second source type
                // unset and builds its ears' default constants from it).
                return defaultValue == null || type.IsString();
            }
            return (type.GetDotNetRuntimeType()?.IsInstanceOfType(value) ?? false)
                || (defaultValue != null && defaultValue.GetType().IsInstanceOfType(value));
        }
    }
}
