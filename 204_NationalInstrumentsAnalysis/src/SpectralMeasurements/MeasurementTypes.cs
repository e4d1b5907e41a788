// Written new (no part held them): the types of the spectral and pulse measurements that the tree names but declares
// nowhere, with the members the code and its comments name. The values cross to the native engine as integers; the
// tree gives none, so they are numbered in order.
namespace NationalInstruments.Analysis.SpectralMeasurements
{
    /// <summary>
    /// Specifies the order of the detected tones.
    /// </summary>
    public enum ToneSortingOrder
    {
        /// <summary>The tones are sorted by increasing frequency.</summary>
        IncreasingFrequency = 0
    }

    /// <summary>
    /// Specifies what the reference levels of a pulse or transition measurement represent.
    /// </summary>
    public enum ReferenceLevelUnit
    {
        /// <summary>The reference levels are real numbers.</summary>
        Absolute = 0,

        /// <summary>The reference levels are percentages of the determined amplitude.</summary>
        Percentage = 1
    }

    /// <summary>
    /// Specifies the polarity of the pulse or transition to find.
    /// </summary>
    public enum MeasurementPolarity
    {
        /// <summary>A positive pulse.</summary>
        Positive = 0,

        /// <summary>A negative pulse.</summary>
        Negative = 1
    }

    /// <summary>
    /// Specifies the method that determines the high and low state levels.
    /// </summary>
    public enum MeasurementMethod
    {
        /// <summary>The levels are the peaks of the signal.</summary>
        Peak = 0,

        /// <summary>The levels come from a histogram of the signal.</summary>
        Histogram = 1
    }

    /// <summary>
    /// Specifies the type of an input spectrum (the tree names none of its members).
    /// </summary>
    public enum SpectrumType
    {
    }

    /// <summary>
    /// Specifies the units of a converted spectrum (the tree names none of its members).
    /// </summary>
    public enum DisplayUnits
    {
    }
}
