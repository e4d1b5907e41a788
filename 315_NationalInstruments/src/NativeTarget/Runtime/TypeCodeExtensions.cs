using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides the <see cref="TypeCodeExtensions.ToManagedType(NativeTypeCode)"/> method to map native code to managed types.
    /// </summary>
    public static class TypeCodeExtensions
    {
        /// <summary>
        /// Converts the native type code to the corresponding managed type as grouped in <see cref="NativeTypeCode"/>.
        /// </summary>
        /// <param name="nativeTypeCode">The native type code.</param>
        /// <returns>The managed type.</returns>
        public static Type ToManagedType(this NativeTypeCode nativeTypeCode)
        {
            // Only the codes listed here map; every other code throws NotSupportedException. kVoid
            // maps to typeof(void), which cannot be instantiated, so callers that create values
            // must handle it. Examples: iL maps to int, uQ to ulong and fS to float.
            switch (nativeTypeCode)
            {
                case NativeTypeCode.kVoid:
                    return typeof(void);
                case NativeTypeCode.iB:
                    return typeof(sbyte);
                case NativeTypeCode.iW:
                    return typeof(short);
                case NativeTypeCode.iL:
                    return typeof(int);
                case NativeTypeCode.iQ:
                    return typeof(long);
                case NativeTypeCode.uB:
                    return typeof(byte);
                case NativeTypeCode.uW:
                    return typeof(ushort);
                case NativeTypeCode.uL:
                    return typeof(uint);
                case NativeTypeCode.uQ:
                    return typeof(ulong);
                case NativeTypeCode.fS:
                    return typeof(float);
                case NativeTypeCode.fD:
                    return typeof(double);
                case NativeTypeCode.booleanCode:
                    return typeof(bool);
                case NativeTypeCode.stringCode:
                    return typeof(string);
                default:
                    throw new NotSupportedException("This type is not yet supported.");
            }
        }
    }
}
