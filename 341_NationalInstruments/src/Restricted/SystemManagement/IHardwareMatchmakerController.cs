using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// A controller for managing tasks associated with instantiating 
  /// an <see cref="IHardwareMatchmaker"/>.
  /// </summary>
  internal interface IHardwareMatchmakerController
  {
    /// <summary>
    /// Notify the matchmaker that the system model has changed.
    /// </summary>
    /// <param name="ownerChanges">Owner hierarchy changes.</param>
    /// <param name="symbolChanges">Symbol value changes.</param>
    void OnDiagramChanged(
      IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> ownerChanges,
      IEnumerable<Tuple<ISystemModelContent, DynamicPropertySymbol>> symbolChanges);

    /// <summary>
    /// Updates the matchmaker state to rebase off of a system model difference.
    /// </summary>
    void UpdateMatchStateForDiagramChange();

    /// <summary>
    /// Interface to the hardware matchmaker 
    /// </summary>
    IHardwareMatchmaker HardwareMatchmaker { get; }

    /// <summary>
    /// Ensures that the matchmaker has registered events from
    /// knowledge sources like a discovery::Manager
    /// </summary>
    void EnsureRegisteredForEvents();

    /// <summary>
    /// Called when the matchmaker controller is being detached from its owner.
    /// </summary>
    void OnDetaching();

    /// <summary>
    /// Pauses hardware matching, returns a disposable that, 
    /// when disposed, resumes matching.
    /// </summary>
    IDisposable PauseHardwareMatching();

    /// <summary>
    /// Sets if hardware matching is enabled or not.
    /// </summary>
    void SetHardwareMatchingEnabled(bool enabled);
  }
}
