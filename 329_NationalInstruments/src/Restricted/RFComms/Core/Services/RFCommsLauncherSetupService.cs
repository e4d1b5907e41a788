/*
 * Supplies this product's launcher branding: the branding image kind loads the embedded CSDS logo
 * relative to this type, and every other kind is left to the base launcher setup service. The
 * export attribute's priority and the package license metadata decide when this service takes
 * part.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.Restricted.RFComms.Core;

namespace NationalInstruments.Restricted.RFComms.Core.Services
{
    /// <summary>
    /// Customize Launcher Service for the LabVIEW Communications System Design Suite
    /// </summary>
    [ExportSetupService(.4)]
    [PartMetadata("LicenseIdentifier", RFCommsLicenseHelper.RFCommsPackageId)]
    public class RFCommsLauncherSetupService : NationalInstruments.Shell.Launcher.BaseLauncherSetupService
    {
        /// <inheritdoc />
        public override NationalInstruments.Core.PlatformImage GetApplicationSpecificImage(LauncherApplicationSpecificImage kind)
        {
            if (kind == LauncherApplicationSpecificImage.BrandingImage)
            {
                return ResourceHelpers.LoadBitmapImage(typeof(RFCommsLauncherSetupService), "Images/CSDSLogo.png");
            }
            return base.GetApplicationSpecificImage(kind);
        }
    }
}
