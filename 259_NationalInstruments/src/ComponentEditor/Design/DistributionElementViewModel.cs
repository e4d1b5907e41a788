/*
 * Base view model for distribution elements that follows whether their documents are locked. When
 * initialized it registers itself with the WPF weak PropertyChangedEventManager for the IsLocked
 * property of each document lock, and it removes those registrations when its model detaches.
 * Every property change it handles is passed on to the shared lock-change handling after the base
 * handling has run.
 */
namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using System.Collections.Generic;
  using System.ComponentModel;
  using NationalInstruments.Design;
  using NationalInstruments.Restricted.ComponentEditor.Design;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;
  #endregion

  /// <summary>
  /// Base view model for distribution elements that track the lock state of their documents.
  /// </summary>
  public abstract class DistributionElementViewModel : ElementViewModel, IDistributionLockedDocumentCommandParameter
  {
    #region Constructors

    protected DistributionElementViewModel()
    {
    }

    protected DistributionElementViewModel(Element element)
      : base(element)
    {
    }

    protected DistributionElementViewModel(IEnumerable<Element> elements)
      : base(elements)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the document locks associated with this view model.
    /// </summary>
    public IEnumerable<ILockDocument> DocumentLocks
    {
      // This is recomputed through the extension on every read, so initialization and detach each
      // iterate whatever set of locks the extension returns at that moment.
      get { return DistributionLockedDocumentCommandExtensions.GetDocumentLocks<DistributionElementViewModel>(this); }
    }

    #endregion

    #region Overrides

    protected override void OnInitialized()
    {
      foreach (ILockDocument documentLock in DocumentLocks)
      {
        // The listener is registered for the IsLocked property only, so changes to other
        // properties of a lock do not reach this view model through this subscription.
        PropertyChangedEventManager.AddListener(documentLock, this, "IsLocked");
      }
    }

    public override bool ModelDetached(Element modelElement)
    {
      foreach (ILockDocument documentLock in DocumentLocks)
      {
        // The registrations are removed before the base detach runs, so they are matched up while
        // this view model is still attached.
        PropertyChangedEventManager.RemoveListener(documentLock, this, "IsLocked");
      }
      return base.ModelDetached(modelElement);
    }

    protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      base.HandlePropertyChanged(sender, args);
      // This runs for every property change routed here, not only IsLocked, and always after the
      // base handler.
      DistributionLockedDocumentCommandExtensions.HandleIsLockedChanged(Host, sender, args);
    }

    #endregion
  }
}
