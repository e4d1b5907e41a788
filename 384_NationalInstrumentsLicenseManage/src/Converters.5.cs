/*
 * Builds the inputs that the interaction layer needs for the licensing wizard, for silent package
 * activation and for storing a serial number. Enum and version members are delegated to the shared
 * converters, and the remaining fields are copied positionally.
 */
using IC = NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement
{
    internal static partial class Converters
    {
        /// <summary>
        /// Wizard mode, product version and demo mode are each converted through their own helpers.
        /// The results are then passed as mode, product name, version and demo mode, in that
        /// constructor order.
        /// </summary>
        public static IC.CustomWizardInfo ToInternalCustomWizardInfo(this NationalInstruments.LicenseManagement.CustomWizardInfo publicCustomWizardInfo)
        {
            var wizardMode = publicCustomWizardInfo.WizardMode.ToInternalWizardMode();
            var version = publicCustomWizardInfo.ProductVersion.ToInternalVersion();
            var demoMode = publicCustomWizardInfo.DemoStartMode.ToInternalDemoStartMode();

            return new IC.CustomWizardInfo(wizardMode, publicCustomWizardInfo.ProductName, version, demoMode);
        }

        /// <summary>
        /// The arguments are passed positionally as name, converted version and serial number, in
        /// the constructor's order.
        /// </summary>
        public static IC.PackageActivationRequest ToInternalPackageActivationRequest(this NationalInstruments.LicenseManagement.PackageActivationRequest packageActivationRequest)
        {
            return new IC.PackageActivationRequest(packageActivationRequest.PackageName,
                    packageActivationRequest.PackageVersion.ToInternalVersion(),
                    packageActivationRequest.SerialNumber);
        }

        /// <summary>
        /// LicenseVersion is read here. ToSerialNumberInfo fills that value from the internal
        /// Version field, which keeps the round trip consistent.
        /// </summary>
        public static IC.SerialNumberInfo ToInternalSerialNumberInfo(this NationalInstruments.LicenseManagement.SerialNumberInfo publicSerialNumberInfo)
        {
            return new IC.SerialNumberInfo(publicSerialNumberInfo.LicenseName, publicSerialNumberInfo.LicenseVersion.ToInternalVersion(),
                                        publicSerialNumberInfo.SerialNumber, publicSerialNumberInfo.ProductDisplayName);
        }
    }
}
