using System.ComponentModel.Composition;
using NationalInstruments.Restricted.Vireo.Compiler;

namespace NationalInstruments.Restricted.Vireo
{
    /// <summary>
    /// Assembly license
    /// </summary>
    /// <remarks>
    /// The presence of this class in your assembly license your assembly for custom use in LabVIEW
    /// </remarks>
    [Export]
    [PartMetadata("AssemblyLicense", VireoLicenseInfo.VireoLicenseId)]
    public class AssemblyLicense
    {
    }
}
