namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// This class contains constants used by PXI Platform Services
    /// </summary>
    /// <remarks>
    /// This class is public to be used by other plugins referring to PXI Platform Services SysAPI Expert name.
    /// </remarks>
    public static class PxiSystemManagementConstants
    {
        /// <summary>
        /// This is the PXI expert name
        /// </summary>
        public const string PxiExpertName = "ni-pxi";

        /// <summary>
        /// This is the QPXI expert name
        /// </summary>
        public const string QpxiExpertName = "ni-qpxi";

        /// <summary>
        /// This is the VISA expert name
        /// </summary>
        public const string VisaExpertName = "ni-visa";
    }
}
