using System.Reflection;
using NationalInstruments.Core.IO;
using NationalInstruments.Licensing;

namespace NationalInstruments.Restricted.RFComms.Core
{
    /// <summary>
    /// Provides information about the RF Comms licenses.
    /// </summary>
    public static class RFCommsLicenseHelper
    {
        /// <summary>
        /// The ID of the LVComms package.  This is also the NIPD:PackageList element ID in NI-LM repos.
        /// </summary>
        public const string RFCommsPackageId = "{FEE23E29-AF03-4126-AA33-3044F089FD1D}";

        /// <summary>
        /// The ID of the pro license.  It has to be the same ID used in NI-LM repos.
        /// </summary>
        public const string RFCommsProLicenseId = "{BA5396C7-B0C5-44D1-BD65-36C2B68C6CC3}";

        /// <summary>
        /// The ID of the required LabVIEW FPGA license
        /// required for LabVIEW comms design and sim on windows
        /// </summary>
        public const string FpgaBaseLicenseId = "{66056242-BDBA-4250-AF16-C9FC2EA0CA54}";

        /// <summary>
        /// The ID of the required LabVIEW Realtime license
        /// required for LabVIEW comms design and sim on linux
        /// </summary>
        public const string RealtimeBaseLicenseId = "{F06F66D6-9CE5-4AA8-A4F4-EC2048A60F62}";

        /// <summary>
        /// The ID of the required PXI Base license
        /// required for LabVIEW comms deployment to NIPXI hardware
        /// </summary>
        public const string PxiBaseLicenseId = "{0e3666ed-550b-485c-8647-9ac223cd8a9d}";

        /// <summary>
        /// The ID of the required DalnoTo Base license
        /// required for LabVIEW add-ons that depend on DalnoTo bitfile
        /// </summary>
        public const string DalnoToBaseLicenseId = "{C3AA5EC1-F8CB-41C8-8145-470DCBD2C9BA}";

        /// <summary>
        /// License ID for system discovery
        /// </summary>
        public const string RFCommsSystemDiscoveryLicenseId = "{73455579-56C6-4560-9DE5-3292B5932044}";

        /// <summary>
        /// Core feature name
        /// </summary>
        public const string CoreFeatureName = "LVCOMMS_CORE";

        /// <summary>
        /// The pro feature name that will be activated in the license.
        /// </summary>
        public const string ProFeatureName = "LVCOMMS_STE";

        /// <summary>
        /// The FPGA feature name that will be activated in the license.
        /// </summary>
        public const string FpgaBaseFeatureName = "FPGA_BASE";

        /// <summary>
        /// The Realtime feature name that will be activated in the license.
        /// </summary>
        public const string RealtimeBaseFeatureName = "REALTIME_BASE";

        /// <summary>
        /// The PXI feature name that will be activated in the license.
        /// </summary>
        public const string PxiBaseFeatureName = "PXI_BASE";

        /// <summary>
        /// The DalnoTo feature name that will be activated in the license.
        /// </summary>
        public const string DalnoToBaseFeatureName = "DALNOTO_BASE";

        /// <summary>
        /// The DalnoTo SD feature name that will be activated in the license.
        /// </summary>
        public const string DalnoToSDFeatureName = "DALNOTO_SD";

        //// The wlan feature name that will be activated in the license.
        internal const string WlanFeatureName = "LVCOMMS_WLAN";

        //// The lte feature name that will be activated in the license.
        internal const string LteFeatureName = "LVCOMMS_LTE";

        /// <summary>
        /// The storage must not be null. Any status other than NotLicensed (an inactive feature) counts as pro.
        /// </summary>
        internal static bool IsProVersion(LicenseActivationStorage licenseActivationStorage)
        {
            licenseActivationStorage.TryGetFeatureStatus(RFCommsLicenseHelper.ProFeatureName, out var s);
            return s != LicenseStatus.NotLicensed;
        }

        /// <summary>
        /// This backs IsProMode, a static readonly field evaluated once when the type is first
        /// used. Adding or removing the assembly later has no effect until the process restarts.
        /// </summary>
        private static bool ProContentExists()
        {
            bool result = false;
            // This looks beside the executing assembly's own file, not the working directory. A
            // null or empty directory leaves the result false.
            string directoryPath = LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!string.IsNullOrEmpty(directoryPath))
            {
                // Only the file's existence is checked and the assembly is not loaded, so any file
                // with this name turns pro mode on.
                directoryPath = LongPath.Combine(directoryPath, "NationalInstruments.LabVIEW.Comms.dll");
                result = LongPathFile.Exists(directoryPath);
            }
            return result;
        }
        /// <summary>
        /// Is the current CSD package Pro or not
        /// </summary>
        public static readonly bool IsProMode = ProContentExists();
    }
}
