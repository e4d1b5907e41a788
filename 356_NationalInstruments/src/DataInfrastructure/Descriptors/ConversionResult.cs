namespace NationalInstruments.DataInfrastructure.Descriptors
{
    /// <summary>
    /// How much of a value survived a conversion. The members are ordered by severity, so the
    /// greater of two results is the worse one (see the chained converters of DataTypeDescriptors).
    /// </summary>
    public enum ConversionResult
    {
        /// <summary>The result holds the value exactly.</summary>
        Lossless = 0,

        /// <summary>The result was rounded or truncated to the nearest representable value.</summary>
        LossOfPrecision = 1,

        /// <summary>The value lay outside the result type's range and was clamped to a bound.</summary>
        LossOfRange = 2,

        /// <summary>The value has no counterpart in the result type (for example NaN to an integer).</summary>
        LossOfIdentity = 3,

        /// <summary>The value could not be converted at all (for example text that is no number).</summary>
        Unsupported = 4,

        /// <summary>The conversion succeeded: the same as <see cref="Lossless"/>.</summary>
        Success = Lossless,

        /// <summary>The conversion lost precision: the same as <see cref="LossOfPrecision"/>.</summary>
        Lossy = LossOfPrecision,

        /// <summary>The conversion failed: the same as <see cref="Unsupported"/>.</summary>
        Error = Unsupported,
        // 362's selector value converter: the text converts to the value already held.
        NoChange = 5,
    }
}
