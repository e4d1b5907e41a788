/*
 * Collects the fixed string IDs for the diagnostic and firmware commands and for the name, IP
 * address and status properties, so code in this assembly compares against one shared spelling.
 */
using System.Windows.Controls;
using NationalInstruments.Internal.MAX.ObjectModel;
using System.Windows.Browser;

namespace NationalInstruments.Config.Hardware.Model
{
    internal static class ItemXmlConstants
    {
        /// <summary>
        /// Being const, these values are copied into each use at compile time, so a change needs
        /// every user rebuilt.
        /// </summary>
        public const string DiagnosticSelfTestCommandID = "selftest"; //$NON-NLS$
        public const string DiagnosticResetCommandID = "reset"; //$NON-NLS$
        public const string DiagnosticSelfCalCommandID = "selfcal"; //$NON-NLS$

        public const string UpdateFirmwareCommandID = "updatefirmware"; //$NON-NLS$
        public const string EraseFirmwareCommandID = "erasefirmware"; //$NON-NLS$

        public const string NamePropertyID = "name"; //$NON-NLS$
        public const string IPAddressesPropertyID = "scs_ipaddr"; //$NON-NLS$
        public const string StatusPropertyID = "scs_status"; //$NON-NLS$
    }
}
