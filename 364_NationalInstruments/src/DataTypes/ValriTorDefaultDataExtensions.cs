using System;
using System.Linq;
using System.Numerics;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The default values of types.
    /// </summary>
    public static class ValriTorDefaultDataExtensions
    {
        /// <summary>
        /// Creates the default value of a type, held in the type's run-time type (<see cref="PFTypes.GetDotNetRuntimeType"/>):
        /// zero for numbers and enumerations, false, the empty string, an empty array (a fixed-size array full of
        /// element defaults), a cluster of its fields' defaults, an empty waveform, path or variant, and null for
        /// void, objects, reference classes and interfaces.
        /// </summary>
        /// <exception cref="VisitedValriTorNotSupportedException">The type has no value, such as a function type.</exception>
        public static object CreateDefaultValue(this ValriTor type)
        {
            if (type.IsUnset())
            {
                throw new VisitedValriTorNotSupportedException(type);
            }
            if (type.HasRefnumAttribute())
            {
                switch (type.GetRefnumOrTag())
                {
                    case RefnumOrTag.Refnum:
                        return default(Refnum);
                    case RefnumOrTag.Tag:
                        return string.Empty;
                    case RefnumOrTag.TagRefnum:
                        return new TagRefnum(string.Empty);
                }
            }
            if (type.IsModifier())
            {
                return type.GetModifiedType().CreateDefaultValue();
            }
            var kind = type.GetKind();
            switch (kind)
            {
                case ValriTorKind.Void:
                case ValriTorKind.Unknown:
                    return null;
                case ValriTorKind.String:
                    return string.Empty;
                case ValriTorKind.BigInt:
                    return BigInteger.Zero;
                case ValriTorKind.VariableArray:
                case ValriTorKind.SizedArray:
                    return CreateDefaultArray(type);
                case ValriTorKind.Composite:
                    return CreateDefaultComposite(type);
            }
            if (ValriTor.IsAnyComplexFixedPointKind(kind) || kind == ValriTorKind.ComplexExtended)
            {
                return ComplexNumber.Zero;
            }
            if (ValriTor.IsSizedNumericKind(kind) || kind == ValriTorKind.Extended)
            {
                return Number.Zero;
            }
            var runtimeType = type.GetDotNetRuntimeType();
            if (runtimeType == null || !runtimeType.IsValueType)
            {
                throw new VisitedValriTorNotSupportedException(type);
            }
            // Booleans, characters, the native numbers and enumerations: the zero of their run-time type.
            return Activator.CreateInstance(runtimeType);
        }

        /// <summary>
        /// Gets whether a value is the default value of a type (<see cref="CreateDefaultValueOrNullIfNone"/>), compared as
        /// <see cref="DataServices.AreDataValuesEquivalent"/> compares values.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns>Whether the value is the type's default.</returns>
        public static bool IsDefaultValue(this ValriTor type, object value)
        {
            return type.CanHaveValues() && DataServices.AreDataValuesEquivalent(type, type.CreateDefaultValueOrNullIfNone(), value);
        }

        /// <summary>
        /// Creates the default value of a type with its arrays allocated (351's UDR property node decomposition fills a
        /// fixed-size array of clusters so): a one-dimensional fixed-size array of clusters as a cluster field collection
        /// of its size, each cluster its type's default; any other type as <see cref="CreateDefaultValue"/> makes it.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The value.</returns>
        public static object CreateDefaultValueAllocatingArrays(this ValriTor type)
        {
            var arrayType = type.IsModifier() ? type.GetModifiedType() : type;
            if (arrayType.IsFixedSizeArray() && arrayType.GetRank() == 1 && arrayType.GetElementType().IsCluster())
            {
                var size = (int)arrayType.GetRankSizes().First();
                var clusters = new NationalInstruments.DataValues.ClusterFieldCollection(size);
                for (int index = 0; index < size; index++)
                {
                    clusters.SetCluster(index, (NationalInstruments.DataValues.ICluster)arrayType.GetElementType().CreateDefaultValue());
                }
                return clusters;
            }
            return type.CreateDefaultValue();
        }

        /// <summary>
        /// Creates the default value of a fixed size array type as the editor holds it: an array allocated to the type's
        /// sizes, each element its type's default.
        /// </summary>
        /// <param name="type">The array type.</param>
        /// <returns>The array.</returns>
        public static object CreateAllocatedDefaultArrayValueForEditTime(this ValriTor type)
        {
            return CreateDefaultArray(type.IsModifier() ? type.GetModifiedType() : type);
        }

        /// <summary>
        /// Returns whether null stands for a type's default value: the type's default value is null (void, unknown)
        /// or it has none (309's data space copy then gives a null value the destination type's default).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>True if null is the type's default value.</returns>
        public static bool IsNullAcceptableAsDefaultValue(this ValriTor type)
        {
            return !type.IsUnset() && type.CreateDefaultValueOrNullIfNone() == null;
        }

        /// <summary>
        /// Creates the default value of a type (<see cref="CreateDefaultValue"/>), or null for a type that has no value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The default value, or null.</returns>
        public static object CreateDefaultValueOrNullIfNone(this ValriTor type)
        {
            try
            {
                return type.CreateDefaultValue();
            }
            catch (VisitedValriTorNotSupportedException)
            {
                return null;
            }
        }

        private static object CreateDefaultArray(ValriTor type)
        {
            var elementType = type.GetElementType();
            var elementRuntimeType = elementType.GetDotNetRuntimeType();
            if (elementRuntimeType == null)
            {
                throw new VisitedValriTorNotSupportedException(type);
            }
            var sizes = type.IsFixedSizeArray() ? type.GetRankSizes().Select(size => (int)size).ToArray() : new int[type.GetRank()];
            var array = Array.CreateInstance(elementRuntimeType, sizes);
            if (array.Length > 0)
            {
                var indices = new int[sizes.Length];
                for (long i = 0; i < array.Length; i++)
                {
                    // Row-major walk over the indices, the last dimension fastest.
                    var remainder = i;
                    for (int dimension = sizes.Length - 1; dimension >= 0; dimension--)
                    {
                        indices[dimension] = (int)(remainder % sizes[dimension]);
                        remainder /= sizes[dimension];
                    }
                    array.SetValue(elementType.CreateDefaultValue(), indices);
                }
            }
            return array;
        }

        private static object CreateDefaultComposite(ValriTor type)
        {
            if (type.IsCluster())
            {
                var fields = type.GetFields().ToList();
                return new DynamicCluster(fields.Select(field => field.GetName()), fields.Select(field => field.GetDataType().CreateDefaultValue()));
            }
            if (type.IsInterface() || (type.IsReferenceClass() && !type.HasRefnumAttribute()))
            {
                return null;
            }
            if (type.IsVariant())
            {
                return new NIVariant();
            }
            if (type.IsPath())
            {
                return new NIPath();
            }
            if (type.IsDigitalWaveform())
            {
                return new DigitalWaveform(0, 0);
            }
            var runtimeType = type.GetDotNetRuntimeType();
            if (type.IsAnalogWaveform() && runtimeType != null)
            {
                return Activator.CreateInstance(runtimeType, 0);
            }
            if (runtimeType == null || !runtimeType.IsValueType)
            {
                // A value class that no run-time type stands for (a user-defined value class, the digital table).
                throw new VisitedValriTorNotSupportedException(type);
            }
            // Timestamp and the pointer-sized integers.
            return Activator.CreateInstance(runtimeType);
        }
    }
}
