using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design {
  /// <summary>
  /// Holds the arguments for the <see cref="SelectedCardsChanged"/> event on <see cref="HomeViewModel"/>.
  /// </summary>
  /// <threadsafety static="true" instance="false"/>
  [StableApi]
  public class SelectedCardsChangedEventArgs : System.EventArgs {
    /// <summary>
    /// The lists are stored as passed, not copied, so later changes by the caller show through the
    /// properties.
    /// </summary>
    private readonly IList<ICardViewModel> _selection;
    private readonly IList<ICardViewModel> _deselection;

    /// <summary>
    /// Constructs an instance of the class.
    /// </summary>
    /// <param name="selection">Cards that are currently selected.</param>
    /// <param name="deselection">Cards that are no longer selected.</param>
    public SelectedCardsChangedEventArgs(IList<ICardViewModel> selection, IList<ICardViewModel> deselection) {
      // No null check is made, so either list may be null and readers of the properties must allow
      // for it.
      _selection = selection;
      _deselection = deselection;
    }

    /// <summary>
    /// Gets the list of cards that are currently selected.
    /// </summary>
    /// <transactional>Yes</transactional>
    public IList<ICardViewModel> SelectedItems {
      get {
        return _selection;
      }
    }

    /// <summary>
    /// Gets the list of cards that are no longer selected.
    /// </summary>
    /// <transactional>Yes</transactional>
    public IList<ICardViewModel> DeselectedItems {
      get {
        return _deselection;
      }
    }
  }
}
