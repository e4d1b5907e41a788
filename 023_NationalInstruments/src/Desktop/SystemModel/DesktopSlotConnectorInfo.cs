using NationalInstruments.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// The information for a Desktop slot connector.
    /// </summary>
    public sealed class DesktopSlotConnectorInfo : SlotConnectorInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopSlotConnectorInfo"/> class.
        /// </summary>
        public DesktopSlotConnectorInfo()
            : base("Desktop", DesktopConnectorDefinitionCatalogItem.Name)
        {
        }
    }
}
