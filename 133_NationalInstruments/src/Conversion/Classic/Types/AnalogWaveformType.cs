using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// This class represents the existing LabVIEW waveform definition that has Double
    /// values in its attributes cluster. A new waveform definition may have any type in its
    /// attributes cluster.
    /// </summary>
    public class AnalogWaveformType<T> : WaveformType where T : NumberType, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogWaveformType{T}"/> class.
        /// </summary>
        public AnalogWaveformType() :
            base(new YArrayType(new T()))
        {
        }

        /// <summary>
        /// Internal type used to represent the Y array of pixels and dimensions.
        /// </summary>
        /// <seealso cref="NationalInstruments.Conversion.Classic.Types.ArrayType" />
        private class YArrayType : ArrayType
        {
            public YArrayType(BaseType yArrayElementType)
            {
                // Element type comes from the numeric type parameter T, so each numeric type
                // yields its own waveform class.
                ElementType = yArrayElementType;
                // A single -1 dimension makes Y a one-dimensional array of variable size.
                Dimensions.Add(-1);
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // The generic visit lets visitors recover the numeric element type T without
            // reflection.
            visitor.VisitAnalogWaveformType<T>(this);
        }

        /// <inheritdoc />
        public override TReturn AcceptVisitor<TReturn>(IBaseTypeVisitor<TReturn> visitor)
        {
            return visitor.VisitAnalogWaveformType<T>(this);
        }
    }
}
#pragma warning restore 618
