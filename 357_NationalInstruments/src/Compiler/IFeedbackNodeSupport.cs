namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Indicates whether the feedback node is supported.
    /// </summary>
    public interface IFeedbackNodeSupport
    {
        /// <summary>
        /// Indictes that feedback node is supported.
        /// </summary>
        bool IsFeedbackNodeSupported { get; }
    }
}
