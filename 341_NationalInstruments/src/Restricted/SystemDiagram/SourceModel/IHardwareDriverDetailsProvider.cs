using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Reports driver information for content. GetDriverStatus should not query remotely, so it may
  /// be called often; FindDriverDetailsAsync may do slower work on another thread.
  /// </summary>
  internal interface IHardwareDriverDetailsProvider
  {
    /// <summary>
    /// Returns true if driver details are relevant.
    /// </summary>
    bool DriverDetailsAreRelevant(ISystemModelContent content);

    /// <summary>
    /// Gets the status of the driver for the content.
    /// Should not do any remote queries.
    /// </summary>
    HardwareDriverStatus GetDriverStatus(ISystemModelContent content);

    /// <summary>
    /// Finds driver details for the content.
    /// Should perform query on another thread as necessary.
    /// </summary>
    Task<HardwareDriverDetails> FindDriverDetailsAsync(ISystemModelContent content);
  }
}
