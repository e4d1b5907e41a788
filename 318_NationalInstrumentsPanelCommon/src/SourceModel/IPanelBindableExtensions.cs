using NationalInstruments.Core;
using NationalInstruments.SourceModel;


namespace NationalInstruments.PanelCommon.SourceModel
{
  /// <summary>
  /// Extension methods to conveniently set directionality of controls.
  /// </summary>
  [StableApi(ToBeReplacedBy = "MODELS-16221, MODELS-16222, MODELS-16224, MODELS-16226")]
  public static class IPanelBindableExtensions
  {
    /// <summary>
    /// Changes the directionality of a control.
    /// </summary>
    /// <param name="control">The control.</param>
    /// <param name="directionality">The directionality.</param>
    public static void SetDirectionality(this UIModel control, Directionality directionality)
    {
      // A null control gives a null bindable from ToBindable, so this call then throws rather than
      // doing nothing.
      control.ToBindable().SetDirectionality(directionality);
    }

    /// <summary>
    /// Changes the directionality of a control.
    /// </summary>
    /// <param name="bindable">The control's <see cref="IPanelBindable"/>.</param>
    /// <param name="directionality">The directionality.</param>
    public static void SetDirectionality(this IPanelBindable bindable, Directionality directionality)
    {
      // Directionality is assigned even when it already equals the current value.
      bindable.Directionality = directionality;
    }
  }
}
