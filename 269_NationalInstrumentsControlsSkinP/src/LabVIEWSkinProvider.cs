using System;

namespace NationalInstruments.Controls.SkinProviders
{
    /// <summary>
    /// The .NET LabVIEW skin is deprecated since the .NET controls are being integrated into the Controls assemblies, and the Skin Provider assemblies are being removed.
    /// </summary>
    [Obsolete("Controls skins are being integrated into the Controls assemblies, and the SkinProviders assemblies are being removed. After the skins are integrated, this Obselete Warning will be changed to an Obsolete Error and you should remove all manual skin imports.")]
    public class LabVIEWSkinProvider
    {
    }
}
