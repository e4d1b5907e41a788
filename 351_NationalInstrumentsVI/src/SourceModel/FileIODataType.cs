namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The data types handled by file I/O.
    /// </summary>
    public enum FileIODataType
    {
        /// <summary>Double</summary>
        Double,
        /// <summary>1D array of doubles</summary>
        Double1D,
        /// <summary>Integer</summary>
        Int,
        /// <summary>1D array of integers</summary>
        Int1D,
        /// <summary>String</summary>
        String,
        /// <summary>1D array of strings</summary>
        String1D,
        /// <summary>Double waveform</summary>
        DblWaveform,
        /// <summary>Unknown</summary>
        Unknown
    }
}
