using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Delegate for reporting an error.
    /// </summary>
    /// <param name="error">The error.</param>
    public delegate void ReportError(string error);
}
