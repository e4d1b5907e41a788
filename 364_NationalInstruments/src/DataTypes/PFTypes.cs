using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The types of the framework and their mapping to the run-time (.NET) types that hold their values.
    /// </summary>
    public static partial class PFTypes
    {
        /// <summary>
        /// Gets the run-time type that stands for the given type: a .NET refnum's own .NET class (its name in the assembly
        /// that 405's DotNetValriTorHelper records on it), else the run-time type that holds its values
        /// (<see cref="GetDotNetRuntimeType"/>); null when no run-time type stands for it (a user-defined class, void).
        /// </summary>
        public static Type ValriTorToRuntimeType(this ValriTor type) =>
            (type.HasRefnumAttribute() && type.TryGetAttributeValue("NI_DotNetAssemblyPersistedName")?.Value is string assembly
                ? Type.GetType(type.GetName() + ", " + assembly) : null) ?? type.GetDotNetRuntimeType();

        /// <summary>
        /// Gets the run-time type that holds values of the given type, or null when no run-time type stands for it.
        /// Integers and floating-point numbers are held in their .NET types, extended and fixed-point numbers in
        /// <see cref="Number"/>, their complex forms in <see cref="ComplexNumber"/>, enumerations in the integer type
        /// of their data, arrays in .NET arrays of the same rank, clusters in <see cref="ICluster"/>, waveforms in
        /// <see cref="AnalogWaveform{TData}"/> and <see cref="ComplexWaveform{TData}"/>, refnums in <see cref="Refnum"/>,
        /// tags in strings and tag refnums in <see cref="TagRefnum"/>, a buffered item's history in the history-buffer
        /// interface of its element. Typedefs and other attributes hold the values of the type they modify.
        /// </summary>
        public static Type GetDotNetRuntimeType(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return null;
            }
            if (type.HasRefnumAttribute())
            {
                switch (type.GetRefnumOrTag())
                {
                    case RefnumOrTag.Refnum:
                        return typeof(Refnum);
                    case RefnumOrTag.Tag:
                        return typeof(string);
                    case RefnumOrTag.TagRefnum:
                        return typeof(TagRefnum);
                }
            }
            if (type.IsModifier())
            {
                return type.GetModifiedType().GetDotNetRuntimeType();
            }
            switch (type.GetKind())
            {
                case ValriTorKind.Boolean:
                    return typeof(bool);
                case ValriTorKind.UnicodeChar:
                    return typeof(char);
                case ValriTorKind.String:
                    return typeof(string);
                case ValriTorKind.Enumeration:
                    return type.GetDataType().GetDotNetRuntimeType();
                case ValriTorKind.BigInt:
                    return typeof(BigInteger);
                case ValriTorKind.VariableArray:
                case ValriTorKind.SizedArray:
                    var elementType = type.GetElementType().GetDotNetRuntimeType();
                    var rank = type.GetRank();
                    return elementType == null ? null : rank == 1 ? elementType.MakeArrayType() : elementType.MakeArrayType(rank);
                case ValriTorKind.Composite:
                    return GetCompositeRuntimeType(type);
            }
            Type runtimeType;
            if (_kindRuntimeTypes.TryGetValue(type.GetKind(), out runtimeType))
            {
                return runtimeType;
            }
            if (ValriTor.IsAnyRealFixedPointKind(type.GetKind()) || ValriTor.IsSizedIntegerKind(type.GetKind()))
            {
                return typeof(Number);
            }
            return ValriTor.IsAnyComplexFixedPointKind(type.GetKind()) ? typeof(ComplexNumber) : null;
        }

        /// <summary>
        /// Gets the type whose values the given run-time type holds: the inverse of <see cref="GetDotNetRuntimeType"/>
        /// for the run-time types that stand for one type (numbers, Booleans, strings, the named value classes,
        /// waveforms and arrays of these), .NET enums (their enumeration), and the generic history-buffer interfaces.
        /// </summary>
        /// <exception cref="InvalidOperationException">No type stands for the run-time type.</exception>
        public static ValriTor TypeToValriTor(this Type runtimeType)
        {
            if (runtimeType == null)
            {
                throw new ArgumentNullException(nameof(runtimeType));
            }
            if (runtimeType.IsArray)
            {
                return runtimeType.GetElementType().TypeToValriTor().MakeArray(runtimeType.GetArrayRank());
            }
            if (runtimeType.IsGenericType && (runtimeType.GetGenericTypeDefinition() == typeof(AnalogWaveform<>) || runtimeType.GetGenericTypeDefinition() == typeof(ComplexWaveform<>)))
            {
                var waveformType = runtimeType.GetGenericArguments()[0].TypeToValriTor().GetAnalogWaveformFromSample();
                if (!waveformType.IsVoid())
                {
                    return waveformType;
                }
            }
            foreach (var pair in _kindRuntimeTypes)
            {
                if (pair.Value == runtimeType)
                {
                    return GetPrimitive(pair.Key);
                }
            }
            if (runtimeType.IsEnum)
            {
                return DotNetTypeToValriTorConverter.ConvertToUnsignedEnum(runtimeType);
            }
            if (runtimeType == typeof(bool))
            {
                return SolvaNia.Boolean;
            }
            if (runtimeType == typeof(char))
            {
                return SolvaNia.UnicodeChar;
            }
            if (runtimeType == typeof(string))
            {
                return SolvaNia.String;
            }
            if (runtimeType == typeof(void))
            {
                return SolvaNia.Void;
            }
            if (runtimeType == typeof(object))
            {
                return SolvaNia.Object;
            }
            if (runtimeType == typeof(NIVariant))
            {
                return SolvaNia.Variant;
            }
            if (runtimeType == typeof(NIPath))
            {
                return SolvaNia.Path;
            }
            if (runtimeType == typeof(PrecisionDateTime))
            {
                return SolvaNia.Timestamp;
            }
            if (runtimeType == typeof(IntPtr))
            {
                return SolvaNia.IntPtr;
            }
            if (runtimeType == typeof(UIntPtr))
            {
                return SolvaNia.UIntPtr;
            }
            if (runtimeType == typeof(DigitalWaveform))
            {
                return SolvaNia.DigitalWaveform;
            }
            if (runtimeType == typeof(Refnum))
            {
                return SolvaNia.GenericRefnum;
            }
            if (runtimeType == typeof(TagRefnum))
            {
                return SolvaNia.GenericTagRefnum;
            }
            if (runtimeType == typeof(IHistoryBuffer<>))
            {
                return _historyBuffer.Value;
            }
            if (runtimeType == typeof(I2DHistoryBuffer<>))
            {
                return _historyBuffer2D.Value;
            }
            throw new InvalidOperationException("No type stands for the run-time type " + runtimeType.FullName + ".");
        }

        // The history buffers that hold a buffered data item's values (a chart's history): interfaces with one generic
        // parameter, the type of their elements (the compiler's GetBufferedTypeForType replaces it).
        private static readonly Lazy<ValriTor> _historyBuffer = new(() => GenerateGenericInterfaceType(typeof(IHistoryBuffer<>)));
        private static readonly Lazy<ValriTor> _historyBuffer2D = new(() => GenerateGenericInterfaceType(typeof(I2DHistoryBuffer<>)));

        private static ValriTor GenerateGenericInterfaceType(Type genericDefinition)
        {
            var builder = SolvaNia.Factory.DefineReferenceInterface(genericDefinition.FullName.Substring(0, genericDefinition.FullName.IndexOf('`')));
            builder.MakeGenericParameters("T");
            return builder.CreateType();
        }

        /// <summary>
        /// Whether the type is a class that the program's code defines, rather than one of the named classes that
        /// stand for built-in values (object, variant, pointers, timestamp, path, waveforms, refnums).
        /// </summary>
        public static bool IsUserDefinedClass(this ValriTor type)
        {
            if (!type.IsClass() || type.HasRefnumAttribute())
            {
                return false;
            }
            return !(type.IsWaveform() || type.IsDigitalTable() || type.IsObject() || type.IsVariant() || type.IsTimestamp()
                || type.IsIntPtr() || type.IsUIntPtr() || type.IsPath()
                || type.IsGenericRefnum() || type.IsGenericTagRefnum() || type.IsOccurrence());
        }

        /// <summary>
        /// Gets the element type of an array type. The ephemeral mark of inferred types stands on the outermost
        /// type (see the compiler's MakeArrayUsingEphemeral), so the element of an ephemeral array is ephemeral.
        /// </summary>
        public static ValriTor GetElementTypeUsingEphemeral(this ValriTor arrayType) =>
            arrayType.IsEphemeral() ? arrayType.RemoveEphemeral().GetElementType().MakeEphemeral() : arrayType.GetElementType();

        private static ValriTor GetPrimitive(ValriTorKind kind)
        {
            switch (kind)
            {
                case ValriTorKind.Int8: return SolvaNia.Int8;
                case ValriTorKind.Int16: return SolvaNia.Int16;
                case ValriTorKind.Int32: return SolvaNia.Int32;
                case ValriTorKind.Int64: return SolvaNia.Int64;
                case ValriTorKind.UInt8: return SolvaNia.UInt8;
                case ValriTorKind.UInt16: return SolvaNia.UInt16;
                case ValriTorKind.UInt32: return SolvaNia.UInt32;
                case ValriTorKind.UInt64: return SolvaNia.UInt64;
                case ValriTorKind.Single: return SolvaNia.Single;
                case ValriTorKind.Double: return SolvaNia.Double;
                case ValriTorKind.Extended: return SolvaNia.Extended;
                case ValriTorKind.ComplexSingle: return SolvaNia.ComplexSingle;
                case ValriTorKind.ComplexDouble: return SolvaNia.ComplexDouble;
                default: return SolvaNia.ComplexExtended;
            }
        }

        private static Type GetCompositeRuntimeType(ValriTor type)
        {
            if (type.IsCluster())
            {
                return typeof(ICluster);
            }
            if (type.IsAnalogWaveform())
            {
                var sampleType = type.GetAnalogWaveformSampleType();
                return (sampleType.IsComplex() ? typeof(ComplexWaveform<>) : typeof(AnalogWaveform<>))
                    .MakeGenericType(sampleType.GetDotNetRuntimeType());
            }
            if (type.IsDigitalWaveform())
            {
                return typeof(DigitalWaveform);
            }
            if (IsInstanceOf(type, _historyBuffer.Value) || IsInstanceOf(type, _historyBuffer2D.Value))
            {
                var elementRuntimeType = type.GetGenericParameters().First().GetDotNetRuntimeType();
                var definition = IsInstanceOf(type, _historyBuffer.Value) ? typeof(IHistoryBuffer<>) : typeof(I2DHistoryBuffer<>);
                return elementRuntimeType == null ? null : definition.MakeGenericType(elementRuntimeType);
            }
            if (type.IsObject())
            {
                return typeof(object);
            }
            if (type.IsVariant())
            {
                return typeof(NIVariant);
            }
            if (type.IsPath())
            {
                return typeof(NIPath);
            }
            if (type.IsTimestamp())
            {
                return typeof(PrecisionDateTime);
            }
            if (type.IsIntPtr())
            {
                return typeof(IntPtr);
            }
            return type.IsUIntPtr() ? typeof(UIntPtr) : null;
        }

        /// <summary>
        /// Gets the size in bytes of a value of a numeric type that a .NET number of fixed size holds (integers, single,
        /// double and their complex forms; enumerations and typedefs of these).
        /// </summary>
        /// <exception cref="ArgumentException">The type is no such numeric type.</exception>
        public static int SizeOfNumericType(this ValriTor type)
        {
            var runtimeType = type.GetDotNetRuntimeType();
            if (runtimeType == null
                || !(runtimeType.IsPrimitive || runtimeType == typeof(ComplexSingle) || runtimeType == typeof(ComplexDouble))
                || runtimeType == typeof(bool) || runtimeType == typeof(char) || runtimeType == typeof(IntPtr) || runtimeType == typeof(UIntPtr))
            {
                throw new ArgumentException("The type is no numeric type of fixed size.", nameof(type));
            }
            return System.Runtime.InteropServices.Marshal.SizeOf(runtimeType);
        }

        /// <summary>
        /// The kinds whose values one run-time type holds, both ways.
        /// </summary>
        private static readonly Dictionary<ValriTorKind, Type> _kindRuntimeTypes = new Dictionary<ValriTorKind, Type>
        {
            { ValriTorKind.Int8, typeof(sbyte) },
            { ValriTorKind.Int16, typeof(short) },
            { ValriTorKind.Int32, typeof(int) },
            { ValriTorKind.Int64, typeof(long) },
            { ValriTorKind.UInt8, typeof(byte) },
            { ValriTorKind.UInt16, typeof(ushort) },
            { ValriTorKind.UInt32, typeof(uint) },
            { ValriTorKind.UInt64, typeof(ulong) },
            { ValriTorKind.Single, typeof(float) },
            { ValriTorKind.Double, typeof(double) },
            { ValriTorKind.Extended, typeof(Number) },
            { ValriTorKind.ComplexSingle, typeof(ComplexSingle) },
            { ValriTorKind.ComplexDouble, typeof(ComplexDouble) },
            { ValriTorKind.ComplexExtended, typeof(ComplexNumber) },
        };

        // The standard types under this class's name (the framework's callers name them PFTypes.X; SolvaNia holds them).

        /// <summary>Gets the unknown type.</summary>
        public static ValriTor Unknown => SolvaNia.Unknown;

        /// <summary>Gets the factory of the types.</summary>
        public static ValriTorFactory Factory => SolvaNia.Factory;

        /// <summary>Gets the Boolean type.</summary>
        public static ValriTor Boolean => SolvaNia.Boolean;

        /// <summary>Gets the 32-bit signed integer type.</summary>
        public static ValriTor Int32 => SolvaNia.Int32;

        /// <summary>Gets the 16-bit unsigned integer type.</summary>
        public static ValriTor UInt16 => SolvaNia.UInt16;

        /// <summary>Gets the string type.</summary>
        public static ValriTor String => SolvaNia.String;

        /// <summary>Gets the timestamp type.</summary>
        public static ValriTor Timestamp => SolvaNia.Timestamp;

        /// <summary>Gets the 64-bit signed integer type.</summary>
        public static ValriTor Int64 => SolvaNia.Int64;

        /// <summary>Gets the 64-bit unsigned integer type.</summary>
        public static ValriTor UInt64 => SolvaNia.UInt64;

        /// <summary>Gets the double-precision floating-point type.</summary>
        public static ValriTor Double => SolvaNia.Double;

        /// <summary>Gets the complex double-precision type.</summary>
        public static ValriTor ComplexDouble => SolvaNia.ComplexDouble;

        /// <summary>Gets the one-dimensional array of doubles type.</summary>
        public static ValriTor DoubleArray1D => SolvaNia.DoubleArray1D;

        /// <summary>Gets the refnum type that stands for any refnum.</summary>
        public static ValriTor GenericRefnum => SolvaNia.GenericRefnum;

        /// <summary>Gets whether a type is the path type, ignoring modifiers.</summary>
        public static bool IsPath(ValriTor type) => SolvaNia.IsPath(type);

        /// <summary>Gets the void type.</summary>
        public static ValriTor Void => SolvaNia.Void;

        /// <summary>
        /// Gets whether a type holds a type definition inside itself (a typedef that contains, through its fields or
        /// elements, a typedef of its own name): such a type can't be laid out.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>True when the type is recursive.</returns>
        public static bool IsInvalidRecursiveType(this ValriTor type)
        {
            return IsRecursive(type, new HashSet<string>(StringComparer.Ordinal));
        }

        private static bool IsRecursive(ValriTor type, HashSet<string> typedefsOnPath)
        {
            if (type.IsUnset())
            {
                return false;
            }
            string typedefName = null;
            if (type.IsTypedef())
            {
                typedefName = type.GetName();
                if (!typedefsOnPath.Add(typedefName))
                {
                    return true;
                }
            }
            var recursive = type.IsTypedef() ? IsRecursive(type.GetModifiedType(), typedefsOnPath)
                : type.IsArray() ? IsRecursive(type.GetElementType(), typedefsOnPath)
                : type.IsCluster() && type.GetFields().Any(field => IsRecursive(field.GetDataType(), typedefsOnPath));
            if (typedefName != null)
            {
                typedefsOnPath.Remove(typedefName);
            }
            return recursive;
        }

        /// <summary>
        /// Gets the type definitions that a type uses at its top level: the type itself when it is a typedef, else the
        /// typedefs among its array elements and cluster fields (not those nested inside another typedef).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The typedef types.</returns>
        public static IEnumerable<ValriTor> FindAllTopLevelTypeDefinitions(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return Enumerable.Empty<ValriTor>();
            }
            if (type.IsTypedef())
            {
                return new[] { type };
            }
            if (type.IsArray())
            {
                return type.GetElementType().FindAllTopLevelTypeDefinitions();
            }
            if (type.IsCluster())
            {
                return type.GetFields().SelectMany(field => field.GetDataType().FindAllTopLevelTypeDefinitions());
            }
            return Enumerable.Empty<ValriTor>();
        }

        /// <summary>Gets whether a type carries the refnum attribute that names a user-defined class.</summary>
        public static bool HasRefnumUdrClassAttribute(this ValriTor type) => RefnumAttributes.HasRefnumUdrClassAttribute(type);

        /// <summary>Gets whether a type carries the refnum attribute that names the namespace of a user-defined class.</summary>
        public static bool HasRefnumUdrNamespaceAttribute(this ValriTor type) => RefnumAttributes.HasRefnumUdrNamespaceAttribute(type);

        /// <summary>
        /// Gets the passing rule of a parameter from how a call may wire it: a required, recommended or dynamic-dispatch
        /// parameter keeps that rule, one whose usage is not yet known is inferred by the compiler, and any other usage
        /// (none given, optional, the ways of passing a value) leaves the parameter optional. The VI's graph builder, the
        /// external code's and the web library's entry points and the signature caches ask it.
        /// </summary>
        /// <param name="callUsage">The parameter's call usage.</param>
        /// <returns>The passing rule.</returns>
        public static NIParameterPassingRule ParameterCallUsageToParameterPassingRule(this NationalInstruments.Compiler.ParameterCallUsage callUsage)
        {
            switch (callUsage)
            {
                case NationalInstruments.Compiler.ParameterCallUsage.Required:
                case NationalInstruments.Compiler.ParameterCallUsage.RequiredReadOnly:
                    return NIParameterPassingRule.Required;
                case NationalInstruments.Compiler.ParameterCallUsage.Recommended:
                    return NIParameterPassingRule.Recommended;
                case NationalInstruments.Compiler.ParameterCallUsage.DynamicDispatch:
                    return NIParameterPassingRule.DynamicDispatch;
                case NationalInstruments.Compiler.ParameterCallUsage.Unknown:
                    return NIParameterPassingRule.InferenceNeeded;
                default:
                    return NIParameterPassingRule.Optional;
            }
        }

        /// <summary>
        /// Gets how a call may wire a parameter from its passing rule (the other way of
        /// <see cref="ParameterCallUsageToParameterPassingRule"/>): a required, recommended, optional or dynamic-dispatch
        /// parameter keeps that usage; any other rule gives none. The .NET entry point's parameters ask it.
        /// </summary>
        /// <param name="passingRule">The parameter's passing rule.</param>
        /// <returns>The call usage.</returns>
        public static NationalInstruments.Compiler.ParameterCallUsage ParameterPassingRuleToParameterCallUsage(this NIParameterPassingRule passingRule)
        {
            switch (passingRule)
            {
                case NIParameterPassingRule.Required:
                    return NationalInstruments.Compiler.ParameterCallUsage.Required;
                case NIParameterPassingRule.Recommended:
                    return NationalInstruments.Compiler.ParameterCallUsage.Recommended;
                case NIParameterPassingRule.Optional:
                    return NationalInstruments.Compiler.ParameterCallUsage.Optional;
                case NIParameterPassingRule.DynamicDispatch:
                    return NationalInstruments.Compiler.ParameterCallUsage.DynamicDispatch;
                default:
                    return NationalInstruments.Compiler.ParameterCallUsage.None;
            }
        }

        /// <summary>Gets the name of a type's user-defined class (<see cref="RefnumAttributes.GetRefnumUdrClass"/>).</summary>
        public static string GetRefnumUdrClass(this ValriTor type) => RefnumAttributes.GetRefnumUdrClass(type);

        /// <summary>Gets the namespace of a type's user-defined class (<see cref="RefnumAttributes.GetRefnumUdrNamespace"/>).</summary>
        public static string GetRefnumUdrNamespace(this ValriTor type) => RefnumAttributes.GetRefnumUdrNamespace(type);

        /// <summary>Gets the refnum attribute that names a type's user-defined class (<see cref="RefnumAttributes.TryGetRefnumUdrClass"/>).</summary>
        public static bool TryGetRefnumUdrClass(this ValriTor type, out AttributeValue attributeValue) => RefnumAttributes.TryGetRefnumUdrClass(type, out attributeValue);

        /// <summary>Gets the refnum attribute that names the namespace of a type's user-defined class
        /// (<see cref="RefnumAttributes.TryGetRefnumUdrNamespace"/>).</summary>
        public static bool TryGetRefnumUdrNamespace(this ValriTor type, out AttributeValue? attributeValue) => RefnumAttributes.TryGetRefnumUdrNamespace(type, out attributeValue);

        /// <summary>
        /// Gets the type definitions that a type definition uses at its top level inside itself: those of its underlying
        /// type (not the type definition itself). For a type that is no type definition, those of the type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The typedef types.</returns>
        public static IEnumerable<ValriTor> FindAllTopLevelTypeDefinitionsInsideThisTypeDefinition(this ValriTor type)
        {
            return type.GetUnderlyingTypeIfTypeDefinition().FindAllTopLevelTypeDefinitions();
        }
    }
}
