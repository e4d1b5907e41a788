using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Matlab
{
    /// <summary>
    /// Exported through MEF so the license GUID in the part metadata can be read for this assembly.
    /// </summary>
    [Export]
    [PartMetadata("AssemblyLicense", "{8913EFF6-3D38-4494-8CF8-90E47FED3EF3}")]
    public class AssemblyLicense
    {
    }
}
