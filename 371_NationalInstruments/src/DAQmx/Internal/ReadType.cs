namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the data acquisition technique that you are using.
    /// </summary>
    internal enum ReadType
    {
        /// <summary>
        /// Specifies you are performing standard data acquisition where you do not 
        /// use averaging. You are typically using this technique for sampling rates up to 5 MS/s.
        /// </summary>
        Normal = 10459,

        /// <summary>
        /// Specifies you are performing data acquisition using undersampling 
        /// with averaging.
        /// </summary>
        Decimate = 10464,

        /// <summary>
        /// Specifies you are performing data acquisition using undersampling 
        /// with peak detection.
        /// </summary>
        PeakDetect = 10463,

        /// <summary>
        /// Specifies you are performing high-resolution data acquisition using 
        /// oversampling with averaging.
        /// </summary>
        HighRes = 10465
    }
}
