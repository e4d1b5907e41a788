using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.SystemModel
{
  /// <summary>
  /// Provides access to the information about the PXI slot profile.
  /// </summary>
  public sealed class PxiSlotConnectorInfo : SlotConnectorInfo
  {
    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public PxiSlotConnectorInfo()
      : base("PXI", PxiHybridConnectorCatalogItem.Name)
    {
    }
  }
}
