using System;
using System.Collections;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    // Helper class to determine if a .NET type is supported with Native Data Wrapper on IPC edges
    internal static class NativeDataWrapperSupportHelper
    {
        // Scalar arrays include all the real, complex numeric scalars
        // No support for numeric with units, enums, boolean
        internal static bool IsScalarArray(Type clrType)
        {
            // Arrays count only when the array feature toggle is on and the element maps to a real
            // or complex numeric ValriTor.
            return Compiler.NativeDataWrapperFeatureToggle.EnableArrays && TryGetValriTorFromClrArray(clrType, out var elementType) && IsNumericScalar(elementType);
        }

        // Analog waveform arrays include analog waveforms (extended and not extended)
        // No support for complex or digital waveforms
        internal static bool IsAnalogWaveformArray(Type clrType)
        {
            // Both toggles must be on, since this is an array whose elements are waveforms.
            return Compiler.NativeDataWrapperFeatureToggle.EnableArrays
                   && Compiler.NativeDataWrapperFeatureToggle.EnableWaveforms
                   && TryGetValriTorFromClrArray(clrType, out var elementType)
                   && IsAnalogWaveform(elementType);
        }

        // Analog waveform includes analog waveforms (extended and not extended)
        // No support for complex or digital waveforms
        internal static bool IsAnalogWaveform(Type clrType)
        {
            return Compiler.NativeDataWrapperFeatureToggle.EnableWaveforms
                   && TryGetValriTor(clrType, out var elementType)
                   && IsAnalogWaveform(elementType);
        }

        private static bool IsNumericScalar(ValriTor valriTor)
        {
            return valriTor.IsNumeric() || valriTor.IsComplex();
        }

        private static bool IsAnalogWaveform(ValriTor valriTor)
        {
            return valriTor.IsAnalogWaveform() && !valriTor.IsComplexAnalogWaveform();
        }

        private static bool TryGetValriTorFromClrArray(Type clrType, out ValriTor elementType)
        {
            elementType = ValriTor.Unset;
            // Only CLR arrays qualify; the element type, not the array type, is mapped, and
            // elementType stays Unset on failure.
            return clrType.IsArray && TryGetValriTor(clrType.GetElementType(), out elementType);
        }

        private static bool TryGetValriTor(Type clrType, out ValriTor valriTor)
        {
            // Cluster and enumerable types are never mapped, so an array of arrays or of clusters
            // is not a scalar array.
            valriTor = IsCluster(clrType) || IsEnumerable(clrType) ? ValriTor.Unset : PFTypes.TypeToValriTor(clrType);
            // A type that PFTypes cannot map yields Unset and therefore false.
            return !valriTor.IsUnset();
        }

        private static bool IsCluster(Type clrType) => typeof(ICluster).IsAssignableFrom(clrType);

        private static bool IsEnumerable(Type clrType) => typeof(IEnumerable).IsAssignableFrom(clrType);
    }
}
