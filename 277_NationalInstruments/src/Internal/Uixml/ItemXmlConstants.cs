/*
 * Shared string constants: known command and property IDs, plus file-name patterns for binding and
 * shared XML files.
 */
namespace NationalInstruments.Internal.Uixml
{
    public static class ItemXmlConstants
    {
        /// <summary>
        /// CommandDefinition compares command IDs without regard to case, and five of these drive
        /// its RequiresSave check.
        /// </summary>
        public static readonly string DiagnosticSelfTestCommandID = "selftest";
        public static readonly string DiagnosticResetCommandID = "reset";
        public static readonly string DiagnosticSelfCalCommandID = "selfcal";
        public static readonly string UpdateFirmwareCommandID = "updatefirmware";
        public static readonly string EraseFirmwareCommandID = "erasefirmware";
        public static readonly string ChangeCalPasswordCommandID = "changecalpassword";
        public static readonly string NamePropertyID = "name";
        public static readonly string IPAddressesPropertyID = "scs_ipaddr";
        public static readonly string StatusPropertyID = "scs_status";
        /// <summary>
        /// These are wildcard search patterns with a leading asterisk, not bare suffixes.
        /// </summary>
        public static readonly string BindingXmlSuffix = "*.binding.xml";
        public static readonly string SharedXmlSuffix = "*.shared.xml";
    }
}
