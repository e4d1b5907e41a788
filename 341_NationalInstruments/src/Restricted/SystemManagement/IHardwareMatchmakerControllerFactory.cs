using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Factory for creating <see cref="IHardwareMatchmakerController"/> objects.
  /// </summary>
  internal interface IHardwareMatchmakerControllerFactory
  {
    /// <summary>
    /// Creates a controller for a particular content.
    /// </summary>
    /// <param name="facade">The facade to which the controller belongs.</param>
    /// <param name="observer">An observer of the controller.</param>
    IHardwareMatchmakerController Create(IFacade facade, IMatchedHardwareUpdateObserver observer);
  }
}
