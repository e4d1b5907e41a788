/*
 * Maps a FlexData scalar sample type to the LabVIEW uniform waveform type with the same element
 * width and signedness, covering the ten integer and floating-point sample types. Any other type
 * code, including OneByteBoolean, throws BadTypeException.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Internal
{
    [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", Justification = "Suppressing warning while work is in progress")]
    static class LabVIEWMeasurementDataTypeHelpers
    {
        public static LabVIEWMeasurementDataType WaveformSampleTypeToLabviewMeasurementDataType(FlexDataType sampleType)
        {
            // Each case pairs a width and a signedness one to one, e.g. TwoByteUnsignedInteger
            // maps to UniformUInt16Waveform. The accepted set matches IsSupportedScalarNumericType
            // when one-byte booleans are disallowed.
            switch (sampleType)
            {
                case FlexDataType.OneByteSignedInteger:
                    return LabVIEWMeasurementDataType.UniformInt8Waveform;
                case FlexDataType.OneByteUnsignedInteger:
                    return LabVIEWMeasurementDataType.UniformUInt8Waveform;
                case FlexDataType.TwoByteSignedInteger:
                    return LabVIEWMeasurementDataType.UniformInt16Waveform;
                case FlexDataType.TwoByteUnsignedInteger:
                    return LabVIEWMeasurementDataType.UniformUInt16Waveform;
                case FlexDataType.FourByteSignedInteger:
                    return LabVIEWMeasurementDataType.UniformInt32Waveform;
                case FlexDataType.FourByteUnsignedInteger:
                    return LabVIEWMeasurementDataType.UniformUInt32Waveform;
                case FlexDataType.EightByteSignedInteger:
                    return LabVIEWMeasurementDataType.UniformInt64Waveform;
                case FlexDataType.EightByteUnsignedInteger:
                    return LabVIEWMeasurementDataType.UniformUInt64Waveform;
                case FlexDataType.FourByteFloatingPoint:
                    return LabVIEWMeasurementDataType.UniformFlt32Waveform;
                case FlexDataType.EightByteFloatingPoint:
                    return LabVIEWMeasurementDataType.UniformFlt64Waveform;
                // Throwing here, rather than returning a default, prevents an unsupported sample
                // type from being labelled as some waveform type.
                default:
                    throw new BadTypeException("invalid waveform type");
            }
        }
    }
}
