using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Data type descriptor for <see cref="DigitalSample"/>.
    /// </summary>
    public struct DigitalSampleDescriptor :
        IDataTypeDescriptor<DigitalSample>,
        IOpLosslessConversion<DigitalSample, DigitalSample>,
        IOpLosslessConversion<DigitalState, DigitalSample>,
        IOpConversion<DigitalSample, DigitalState>,
        IOpConversion<DigitalSample, string>,
        IOpConversion<string, DigitalSample>
    {
        #region Object apis
        /// <summary>
        /// Returns the name of the descriptor as its string representation.
        /// </summary>
        /// <returns>Name of the descriptor.</returns>
        public override string ToString()
        {
            return "DigitalSampleDescriptor";
        }
        #endregion Object apis

        #region IOpConversion API
        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.Convert(TValue)" />
        public DigitalSample Convert(DigitalSample value)
        {
            return value;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(DigitalSample value, out DigitalSample result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.Convert(TValue)" />
        public DigitalSample Convert(DigitalState value)
        {
            return DigitalSample.FromDigitalState(value);
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(DigitalState value, out DigitalSample result)
        {
            result = Convert(value);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(DigitalSample value, out DigitalState result)
        {
            // An empty sample yields ForceDown, and multi-line samples keep only the first state.
            result = value.Count > 0 ? value[0] : DigitalState.ForceDown;

            //If the multidigital state is multiline or indexed into a parent, we return lossy conversion.
            return value.Count != 1 || value.ParentIndex >= 0 ? ConversionResult.LossOfIdentity : ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(DigitalSample value, out string result)
        {
            result = value.ToString();
            // A '?' in the text marks a state that has no text form, so the string cannot
            // round-trip.
            return (result.IndexOf('?') >= 0) ? ConversionResult.LossOfIdentity : ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TValue,TConvert}.TryConvert(TValue, out TConvert)" />
        public ConversionResult TryConvert(string value, out DigitalSample result)
        {
            // A failed parse is reported as LossOfIdentity rather than by throwing.
            return DigitalSample.TryParse(value, out result)
                    ? ConversionResult.Lossless
                    : ConversionResult.LossOfIdentity;
        }
        #endregion IOpConversion API
    }
}
