namespace NationalInstruments.Restricted
{
    using System.ComponentModel;

    /// <summary>
    /// The enumeration which contains different epoches
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum PrecisionDateTimeEpoch
    {
        /// <summary>
        /// .Net epoch
        /// </summary>
        DotNetEpoch = 0,

        /// <summary>
        /// c-time epoch
        /// </summary>
        CTimeEpoch = 1,

        /// <summary>
        /// LabView epoch
        /// </summary>
        LabViewEpoch = 2,

        /// <summary>
        /// FILTTIME epoch
        /// </summary>
        FileTimeEpoch = 3
    }
}
