/*
 * Extension methods that classify NativeParameterDataType values and convert between them and
 * ValriTor types. The classification methods compare against enum members, so they depend on the
 * declaration order of NativeParameterDataType. The two converters use explicit cases and fall
 * back to Void for anything they do not recognise.
 */
using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides utility extensions for the <see cref="NativeParameterDataType" /> type.
    /// </summary>
    public static class NativeParameterDataTypeExtensions
    {
        /// <summary>
        /// Determines whether parameter can be made an array
        /// </summary>
        public static bool CanBeArray(this NativeParameterDataType dataType)
        {
            // Every member declared before CString qualifies, so a new member inserted ahead of
            // CString becomes array-capable without any other change. Beyond those members, only
            // the three waveform types qualify.
            return dataType < NativeParameterDataType.CString ||
                dataType == NativeParameterDataType.SingleAnalogWaveform ||
                dataType == NativeParameterDataType.DoubleAnalogWaveform ||
                dataType == NativeParameterDataType.DigitalWaveform;
        }

        /// <summary>
        /// Determines whether the specified type is numerical.
        /// </summary>
        public static bool IsNumeric(this NativeParameterDataType dataType)
        {
            // Numeric means declared at or before Double, including Double itself and every member
            // placed ahead of it.
            return dataType <= NativeParameterDataType.Double;
        }

        /// <summary>
        /// Determines whether parameter can be made a pointer.
        /// </summary>
        public static bool CanBePointer(this NativeParameterDataType dataType)
        {
            // This includes CString itself, unlike CanBeArray, which stops just before it, and
            // adds AdaptToType.
            return dataType <= NativeParameterDataType.CString ||
                dataType == NativeParameterDataType.AdaptToType;
        }

        /// <summary>
        /// Converts from NativeParameterDataType to <see cref="ValriTor" />.
        /// </summary>
        /// <remarks>
        /// Cluster and Picture types are intentionally not handled.
        /// </remarks>
        public static ValriTor ToValriTor(this NativeParameterDataType dataType)
        {
            // Each supported member maps to one fixed type object. Void and any value without a
            // case, including one outside the declared members, return PFTypes.Void.
            switch (dataType)
            {
                case NativeParameterDataType.Int8:
                    return PFTypes.Int8;
                case NativeParameterDataType.Int16:
                    return PFTypes.Int16;
                case NativeParameterDataType.Int32:
                    return PFTypes.Int32;
                case NativeParameterDataType.Int64:
                    return PFTypes.Int64;
                case NativeParameterDataType.UInt8:
                    return PFTypes.UInt8;
                case NativeParameterDataType.UInt16:
                    return PFTypes.UInt16;
                case NativeParameterDataType.UInt32:
                    return PFTypes.UInt32;
                case NativeParameterDataType.UInt64:
                    return PFTypes.UInt64;
                case NativeParameterDataType.Single:
                    return PFTypes.Single;
                case NativeParameterDataType.Double:
                    return PFTypes.Double;
                case NativeParameterDataType.PointerSizedInt:
                    return SolvaNia.IntPtr;
                case NativeParameterDataType.UnsignedPointerSizedInt:
                    return PFTypes.UIntPtr;
                case NativeParameterDataType.StringHandle:
                    // The string kinds, AdaptToType and InstanceDataPointer map to objects on
                    // NativeMethodParameterType, and ToNativeParameterDataType recognises them by
                    // equality with those same objects.
                    return NativeMethodParameterType.StringHandle;
                case NativeParameterDataType.CString:
                    return NativeMethodParameterType.CString;
                case NativeParameterDataType.PString:
                    return NativeMethodParameterType.PascalString;
                case NativeParameterDataType.SingleAnalogWaveform:
                    return SolvaNia.SingleAnalogWaveform;
                case NativeParameterDataType.DoubleAnalogWaveform:
                    return PFTypes.DoubleAnalogWaveform;
                case NativeParameterDataType.DigitalWaveform:
                    return PFTypes.DigitalWaveform;
                case NativeParameterDataType.AdaptToType:
                    return NativeMethodParameterType.AdaptToTypeHandleByValue;
                case NativeParameterDataType.InstanceDataPointer:
                    return NativeMethodParameterType.InstanceDataPointer;
                case NativeParameterDataType.Void:
                default:
                    return PFTypes.Void;
            }
        }

        /// <summary>
        /// Converts from ValriTor to <see cref="NativeParameterDataType" />.
        /// </summary>
        /// <remarks>
        /// Cluster and Picture types are intentionally not handled.
        /// </remarks>
        public static NativeParameterDataType ToNativeParameterDataType(this ValriTor type)
        {
            // Fixed numeric kinds are resolved by GetKind first. Every other type falls through to
            // an ordered chain of predicate and equality tests in which the first match wins.
            switch (type.GetKind())
            {
                case ValriTorKind.Int8:
                    return NativeParameterDataType.Int8;
                case ValriTorKind.Int16:
                    return NativeParameterDataType.Int16;
                case ValriTorKind.Int32:
                    return NativeParameterDataType.Int32;
                case ValriTorKind.Int64:
                    return NativeParameterDataType.Int64;
                case ValriTorKind.UInt8:
                    return NativeParameterDataType.UInt8;
                case ValriTorKind.UInt16:
                    return NativeParameterDataType.UInt16;
                case ValriTorKind.UInt32:
                    return NativeParameterDataType.UInt32;
                case ValriTorKind.UInt64:
                    return NativeParameterDataType.UInt64;
                case ValriTorKind.Single:
                    return NativeParameterDataType.Single;
                case ValriTorKind.Double:
                    return NativeParameterDataType.Double;
                default:
                    // A type reaches these checks only if GetKind did not already pick one of the
                    // numeric cases above, so the equality tests apply only to such types.
                    if (type.IsIntPtr())
                    {
                        return NativeParameterDataType.PointerSizedInt;
                    }
                    else if (type.IsUIntPtr())
                    {
                        return NativeParameterDataType.UnsignedPointerSizedInt;
                    }
                    else if (type.Equals(NativeMethodParameterType.StringHandle))
                    {
                        return NativeParameterDataType.StringHandle;
                    }
                    else if (type.Equals(NativeMethodParameterType.CString))
                    {
                        return NativeParameterDataType.CString;
                    }
                    else if (type.Equals(NativeMethodParameterType.PascalString))
                    {
                        return NativeParameterDataType.PString;
                    }
                    else if (type.IsSingleAnalogWaveform())
                    {
                        return NativeParameterDataType.SingleAnalogWaveform;
                    }
                    else if (type.IsDoubleAnalogWaveform())
                    {
                        return NativeParameterDataType.DoubleAnalogWaveform;
                    }
                    else if (type.IsDigitalWaveform())
                    {
                        return NativeParameterDataType.DigitalWaveform;
                    }
                    else if (type.Equals(NativeMethodParameterType.AdaptToTypeHandleByValue))
                    {
                        return NativeParameterDataType.AdaptToType;
                    }
                    else if (type.Equals(NativeMethodParameterType.InstanceDataPointer))
                    {
                        return NativeParameterDataType.InstanceDataPointer;
                    }
                    else if (type.IsVoid())
                    {
                        return NativeParameterDataType.Void;
                    }
                    else
                    {
                        // Unrecognised types map to Void just like a void type, so the IsVoid
                        // branch and this fallback give the same result and callers cannot tell an
                        // unsupported type from a void one.
                        return NativeParameterDataType.Void;
                    }
            }
        }

    }
}
