namespace NationalInstruments.Core
{
  /// <summary>
  /// Provides a base <see cref="IVisualCollectionProvider"/> for visual collections to provide display
  /// ordering information for their contained <see cref="PlatformVisual"/>.
  /// </summary>
  public abstract class VisualCollectionProvider : IVisualCollectionProvider
  {
    /// <summary>
    /// The delegate for setting the display index of a child visual
    /// </summary>
    public VisualDisplayIndexAssignedHandler VisualDisplayIndexAssigned
    {
      get;
      set;
    }

    /// <summary>
    /// Sets the display index for a given <see cref="NationalInstruments.Core.PlatformVisual"/>.
    /// </summary>
    /// <param name="visual">The visual to set the display index for.</param>
    /// <param name="displayIndex">The display index.</param>
    public abstract void SetDisplayIndex(PlatformVisual visual, int displayIndex);

    /// <summary>
    /// Removes a given <see cref="PlatformVisual"/> from management by the <see cref="IVisualCollectionProvider"/>.
    /// </summary>
    /// <param name="visual">The visual to remove.</param>
    public abstract void Remove(PlatformVisual visual);

    /// <summary>
    /// Invokes the <see cref="NationalInstruments.Core.VisualCollectionProvider.VisualDisplayIndexAssigned"/> delegate.
    /// </summary>
    /// <param name="childVisual">The child visual.</param>
    /// <param name="displayIndex">The index at which the child is displayed.</param>
    protected void OnVisualDisplayIndexAssigned(PlatformVisual childVisual, int displayIndex)
    {
      // The delegate is copied to a local first, so a concurrent change to the property between
      // the null check and the call cannot cause a null invocation. When no handler is set, the
      // call does nothing.
      var handler = VisualDisplayIndexAssigned;
      if (handler != null)
        handler(childVisual, displayIndex);
    }
  }
}
