/*
 * Holds predicates that decide which data types TDMS primitives accept. The scalar check accepts
 * numerics other than complex extended and fixed point, plus timestamp, string and boolean, and
 * variant only when allowed. The waveform check adds analog waveforms. The read/write check
 * accepts analog waveforms, digital tables and digital waveforms, and also arrays of accepted
 * elements up to a limited rank. The property check accepts scalars, with variant always allowed,
 * or 1D arrays of them.
 */
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Common type propagation functions for TDMS primitives
    /// </summary>
    internal class TDMSTypePropagationHelper
    {
        public static bool IsAllowedTDMSScalarDataType(ValriTor dataType, bool allowVariant)
        {
            if (dataType.IsNumeric())
            {
                if ((!dataType.IsComplexExtended()) && // exclude TDMS data types that aren't supported
                    (!dataType.IsAnyFixedPoint()))
                {
                    return true;
                }
            }

            if (dataType.IsTimestamp() || dataType.IsString() || dataType.IsBoolean())
            {
                return true;
            }

            if (allowVariant && dataType.IsVariant())
            {
                return true;
            }

            return false;
        }

        public static bool IsAllowedTDMSScalarDataTypeOrWaveform(ValriTor dataType, bool allowVariant)
        {
			if (IsAllowedTDMSScalarDataType(dataType, allowVariant))
			{
				return true;
			}
			else if (dataType.IsAnalogWaveform()) // Waveform - Analog
			{
				return true;
			}
			return false;
		}

        public static bool IsAllowedStandardTDMSReadOrWriteDataType(ValriTor dataType, bool allowVariant)
        {
            if (dataType.IsAnalogWaveform() || dataType.IsDigitalTable() || dataType.IsDigitalWaveform())
            {
                return true;
            }
            
            if (dataType.IsArray())
            {
                // Only the element type is tested below, so nested structure inside the element is
                // judged by the scalar and waveform checks alone.
                ValriTor eltDataType = dataType.GetElementType();       // Primitives & Waveforms Only
                int maxRank = 2;

                if (eltDataType.IsAnalogWaveform())
                {      // Arrays of waveforms are limited to one dimension
                    // Analog waveform arrays must be rank 1, so a 2D waveform array is rejected. A
                    // 2D Double array passes, and any 3D array fails.
                    --maxRank;
                }

                if (dataType.GetRank() <= maxRank)
                {
                    // Digital waveform elements are not accepted here, because this check covers
                    // only scalars and analog waveforms.
                    return IsAllowedTDMSScalarDataTypeOrWaveform(eltDataType, allowVariant);
                }
            }
			return false;
        }

        public static bool IsAllowedTDMSPropertyDataType(ValriTor dataType)
        {
            if (IsAllowedTDMSScalarDataType(dataType, true))
            {
                return true;
            }
            // Properties allow variant elements but only rank 1, so a 2D Double array is rejected
            // as a property.
            if (dataType.IsArray() && (dataType.GetRank() == 1) &&
                IsAllowedTDMSScalarDataType(dataType.GetElementType(), true))
            {  // Scalars or 1D array of scalars, no Any Data
                return true;
            }

			return false;
        }
    }
}
