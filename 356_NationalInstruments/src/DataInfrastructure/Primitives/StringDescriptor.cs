using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// A data type descriptor for a string value.
    /// </summary>
    public struct StringDescriptor :
        IDataTypeDescriptor<string>,
        IOpLosslessConversion<string, string>
    {
        #region IOpConversion<TSource,TTarget>

        /// <inheritdoc />
        public string Convert(string value)
        {
            // Identity conversion: the same reference is returned, null included, and it is always
            // lossless.
            return value;
        }

        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)" />
        public ConversionResult TryConvert(string value, out string result)
        {
            // Always Lossless, even for a null input, because nothing is transformed.
            result = value;
            return ConversionResult.Lossless;
        }

        #endregion

        /// <summary>
        /// Returns the name of the type.
        /// </summary>
        public override string ToString()
        {
            return "StringDescriptor";
        }
    }
}
