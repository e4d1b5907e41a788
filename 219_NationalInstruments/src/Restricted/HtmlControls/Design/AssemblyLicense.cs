using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.HtmlControls.Design
{
    /// <summary>
    /// HTML Control's assembly level license
    /// </summary>
    [Export]
    [PartMetadata("AssemblyLicense", HtmlVILicenseInfo.HtmlVILicenseId)]
    public class AssemblyLicense
    {
    }
}
