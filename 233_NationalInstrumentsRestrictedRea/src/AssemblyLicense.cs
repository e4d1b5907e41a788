using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.RealTime
{
    /// <summary>
    /// Defines a compatible license for the NationalInstruments.Restricted.RealTime assembly.
    /// </summary>
    [Export]
    [PartMetadata("AssemblyLicense", "{F06F66D6-9CE5-4AA8-A4F4-EC2048A60F62}")]
    public class AssemblyLicense
    {
    }
}
