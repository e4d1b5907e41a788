using NationalInstruments.DataValues;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Explains an error: a target exports one to describe the errors its code reports (the native target's
    /// ExplainErrorInformation).
    /// </summary>
    public interface IExplainErrorInformationProvider
    {
        /// <summary>
        /// Gets the explanation of an error cluster (status, code, source).
        /// </summary>
        ErrorInformation GetExplainErrorInformation(ICluster errorCluster);
    }
}
