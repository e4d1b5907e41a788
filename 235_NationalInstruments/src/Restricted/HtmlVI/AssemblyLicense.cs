using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.VI;

namespace NationalInstruments.Restricted.HtmlVI
{
    /// <summary>
    /// This class is used to mark an assembly as LicensingApiPart.
    /// </summary>
    [Export]
    [PartMetadata("AssemblyLicense", "{7511AA76-B324-43E8-8974-E5F6A53A7B44}")]
    public class AssemblyLicense
    {
    }
}
