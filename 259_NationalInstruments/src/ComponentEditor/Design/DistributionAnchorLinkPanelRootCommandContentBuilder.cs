namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using NationalInstruments.Core;
  using NationalInstruments.Shell;
  #endregion using

  /// <summary>
  /// Builds commands for the component distribution anchor links panel.
  /// </summary>
  internal class DistributionAnchorLinkPanelRootCommandContentBuilder : RootCommandContentBuilder
  {
  }
}
