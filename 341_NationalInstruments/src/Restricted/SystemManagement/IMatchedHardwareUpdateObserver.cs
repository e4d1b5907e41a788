using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Observes hardware update notifications for a content
  /// </summary>
  internal interface IMatchedHardwareUpdateObserver
  {
    /// <summary>
    /// Called when the hardware match state is updated in some capacity
    /// because of diagram or discovery changes.
    /// </summary>
    /// <param name="updateSources">Flags of the source of the match state update.</param>
    /// <param name="matchesChanged">True if matches have changed since the last update call.</param>
    void OnHardwareMatchStateUpdated(MatchedHardwareUpdateSources updateSources, bool matchesChanged);

    /// <summary>
    /// Called when the symbol value of a content changes that is a matched discovery symbol.
    /// </summary>
    /// <remarks>
    /// This is a performance optimization for faster results, before the next match state
    /// update notification. The following visitng methods can provide the matched symbol 
    /// change for simply re-running the validity bits:
    ///  - <see cref="IHardwareMatchmaker.VisitMatchedDiscoveryContents(Action{ISystemModelContent})"/>
    ///  - If class diagram, <see cref="IMatchedDataItemController.VisitMatchedCommunicationResources(Action{Restricted.SystemModel.IResource})"/>
    ///  - If PXI decoration diagram, <see cref="PXIEmbeddedController.VisitMatchedEmbeddedControllerContents(Action{ISystemModelContent})"/>.
    /// </remarks>
    void OnMatchedDiscoveryContentSymbolChanged();
  }
}
