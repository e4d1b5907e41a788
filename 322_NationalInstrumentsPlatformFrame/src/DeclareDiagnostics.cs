using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    ///     Helper class to declare the Composition.
    /// </summary>
    [Export(typeof (DeclareDiagnostics))]
    [PartMetadata("AssemblyLicense", "Diagnostics")]
    public class DeclareDiagnostics
    {
    }
}
