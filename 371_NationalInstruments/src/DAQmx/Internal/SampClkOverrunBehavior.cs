namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the behavior when a sample clock overrun occurs.
    /// </summary>
    internal enum SampClkOverrunBehavior
    {
        /// <summary>
        /// These driver codes choose what a read returns when the sample clock overruns. Neither
        /// value is zero.
        /// </summary>
        RepeatLastSample = 16062,
        ReturnSentinelValue = 16063
    }
}
