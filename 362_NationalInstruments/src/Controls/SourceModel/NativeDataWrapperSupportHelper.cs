using System;
using System.Collections;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Decides which CLR types can use a native data wrapper for graph data. Every public check
    /// returns false when its feature toggles are off.
    /// </summary>
    internal static class NativeDataWrapperSupportHelper
    {
        /// <summary>
        /// Determines if a clr type is a array scalar type eligible for native data wrapper.
        /// </summary>
        /// <param name="clrType">The type to check.</param>
        /// <returns>Whether this clr type can have a native data wrapper.</returns>
        internal static bool IsScalarArray(Type clrType)
            => CompilerFeatureToggles.IsGraphDataCopyPerformanceImprovementForArraysEnabled
               && TryGetValriTorFromClrArray(clrType, out ValriTor scalarType)
               && IsNumericScalar(scalarType);

        /// <summary>
        /// Determines if a clr type is a array analog waveform type eligible for native data wrapper.
        /// </summary>
        /// <param name="clrType">The type to check.</param>
        /// <returns>Whether this clr type should have a native data wrapper.</returns>
        internal static bool IsAnalogWaveformArray(Type clrType)
            => CompilerFeatureToggles.IsGraphDataCopyPerformanceImprovementForArraysEnabled
               && CompilerFeatureToggles.IsGraphDataCopyPerformanceImprovementForWaveformsEnabled
               && TryGetValriTorFromClrArray(clrType, out ValriTor waveformType)
               && IsAnalogWaveform(waveformType);

        /// <summary>
        /// Determines if a clr type is a array analog waveform type eligible for native data wrapper.
        /// </summary>
        /// <param name="clrType">The type to check.</param>
        /// <returns>Whether this clr type should have a native data wrapper.</returns>
        internal static bool IsAnalogWaveform(Type clrType)
            => CompilerFeatureToggles.IsGraphDataCopyPerformanceImprovementForWaveformsEnabled
               && TryGetValriTor(clrType, out ValriTor waveformType)
               && IsAnalogWaveform(waveformType);


        /// <summary>
        /// Complex numbers count as numeric scalars here, as well as real numerics.
        /// </summary>
        private static bool IsNumericScalar(ValriTor valriTor)
            => valriTor.IsNumeric() || valriTor.IsComplex();

        /// <summary>
        /// Complex analog waveforms are excluded even though they also count as analog waveforms.
        /// </summary>
        private static bool IsAnalogWaveform(ValriTor valriTor)
            => valriTor.IsAnalogWaveform() && !valriTor.IsComplexAnalogWaveform();

        private static bool TryGetValriTorFromClrArray(Type clrType, out ValriTor elementType)
        {
            // The out value must be assigned even when the type is not an array, so it starts as
            // Unset.
            elementType = ValriTor.Unset;
            return clrType.IsArray && TryGetValriTor(clrType.GetElementType(), out elementType);
        }

        private static bool TryGetValriTor(Type clrType, out ValriTor valriTor)
        {
            //Enumerables with AE extensions have NI type mapping in DataConversion.Wiring but
            //those types cannot be included as a datasource. Only explicitly defined arrays can
            //be used as a graph datasource.
            valriTor = IsCluster(clrType) || IsEnumerable(clrType) ? ValriTor.Unset : PFTypes.TypeToValriTor(clrType);
            // An Unset result means there is no usable mapping, which includes the cluster and
            // enumerable types that were filtered out above.
            return !valriTor.IsUnset();
        }

        private static bool IsCluster(Type clrType)
            => typeof(ICluster).IsAssignableFrom(clrType);

        private static bool IsEnumerable(Type clrType)
            => typeof(IEnumerable).IsAssignableFrom(clrType);
    }
}
