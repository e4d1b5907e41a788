using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Config.Hardware.Model.UiXml;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Factory delegate to create custom property model instances.
    /// </summary>
    /// <param name="definition">The property definition from the SCS UI XML file.</param>
    /// <param name="manager">The sysapi property group manager from which the new SimplePropertyModel
    /// will retrieve its configuration.</param>
    /// <returns>Constructed instance of a SimplePropertyModel derived type.</returns>
    public delegate SimplePropertyModel CustomPropertyModelFactory(PropertyDefinition definition, SysApiPropertyGroupManager manager);

    /// <summary>
    /// Enumeration of all possible Item status values.
    /// </summary>
    public enum ItemStatus
    {
        /// <summary>The hardware is present and alive</summary>
        Present,

        /// <summary>The hardware is not present</summary>
        NotPresent,

        /// <summary>The hardware is present and in simulation mode</summary>
        Simulated,

        /// <summary>The hardware driver cannot determine what the status is.</summary>
        Unknown
    }

    /// <summary>
    /// Enumeration of all possible ways to display commands.
    /// </summary>
    public enum CommandType
    {
        /// <summary>No command display.</summary>
        None,

        /// <summary>Show a spinner over the dialog to disable the dialog.</summary>
        Spinner,

        /// <summary>distribute the command out to each item via SysMan.dll for background execution.</summary>
        Background
    }

    /// <summary>
    /// Constant strings for all of the properties and IDs in SCS scs.item.xml files.
    /// </summary>
    static class ItemXmlConstants
    {
        #region Diagnostic Command IDs
        /// <summary>Command ID for the self test diagnostic command.</summary>
        public const string DiagnosticSelfTestCommandID    = "selftest";

        /// <summary>Command ID for the reset diagnostic command.</summary>
        public const string DiagnosticResetCommandID       = "reset";

        /// <summary>Command ID for the self cal diagnostic command.</summary>
        public const string DiagnosticSelfCalCommandID     = "selfcal";

        /// <summary>Command ID for the firmware update command.</summary>
        public const string UpdateFirmwareCommandID        = "updatefirmware";

        /// <summary>Command ID for the firmware formatting command.</summary>
        public const string EraseFirmwareCommandID         = "erasefirmware";

        /// <summary>Command ID for the cal password change command.</summary>
        public const string ChangeCalPasswordCommandID     = "changecalpassword";
        #endregion

        #region Item Property IDs

        /// <summary>Name of the item.</summary>
        public const string NamePropertyID                 = "name";

        /// <summary>A property containing a list strings containing IP Addresses.</summary>
        public const string IPAddressesPropertyID          = "scs_ipaddr";

        /// <summary>Status property.  Contains a string that is either "OK", "NOT_PRESENT", or "SIMULATED".</summary>
        public const string StatusPropertyID               = "scs_status";
        #endregion
    }
}
