/*
 * Converts a ParameterWaveformType element type into the SolvaNia analog waveform ValriTor with
 * that element type; for example, Int16 becomes Int16AnalogWaveform and ComplexDouble becomes
 * ComplexDoubleAnalogWaveform. The switch covers eight integer widths, Single, Double and two
 * complex types. Unlike the numeric conversion, it has no ComplexExtended or pointer-sized case.
 * Any value without a case throws InvalidEnumArgumentException with the parameter name, the raw
 * integer and the enum type.
 */
using NationalInstruments.DataTypes;
using System;
using System.ComponentModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    public static class ParameterWaveformTypeExtensions
    {
        public static ValriTor ToValriTor(this ParameterWaveformType dataType)
        {
            switch (dataType)
            {
                case ParameterWaveformType.Int8:
                    return SolvaNia.Int8AnalogWaveform;
                case ParameterWaveformType.Int16:
                    return SolvaNia.Int16AnalogWaveform;
                case ParameterWaveformType.Int32:
                    return SolvaNia.Int32AnalogWaveform;
                case ParameterWaveformType.Int64:
                    return SolvaNia.Int64AnalogWaveform;
                case ParameterWaveformType.UInt8:
                    return SolvaNia.UInt8AnalogWaveform;
                case ParameterWaveformType.UInt16:
                    return SolvaNia.UInt16AnalogWaveform;
                case ParameterWaveformType.UInt32:
                    return SolvaNia.UInt32AnalogWaveform;
                case ParameterWaveformType.UInt64:
                    return SolvaNia.UInt64AnalogWaveform;
                case ParameterWaveformType.Single:
                    return SolvaNia.SingleAnalogWaveform;
                case ParameterWaveformType.Double:
                    return SolvaNia.DoubleAnalogWaveform;
                case ParameterWaveformType.ComplexSingle:
                    return SolvaNia.ComplexSingleAnalogWaveform;
                case ParameterWaveformType.ComplexDouble:
                    return SolvaNia.ComplexDoubleAnalogWaveform;
                // Any member the waveform enum might gain lands here and throws; it does not fall
                // back to some default waveform type.
                default:
                    throw new InvalidEnumArgumentException(nameof(dataType), (int) dataType, typeof(ParameterWaveformType));
            }
        }
    }
}
