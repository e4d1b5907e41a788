namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using System.Windows;
  using System.Windows.Controls;
  #endregion

  /// <summary>
  /// Component Distribution Anchor Panel
  /// </summary>
  internal class DistributionAnchorLinkPanel : Control
  {
    /// <summary>
    /// Null until the template is applied, and stays null if the template has no PART_CommandsPanel
    /// that is a Panel.
    /// </summary>
    private Panel _commandsPanel;

    public DistributionAnchorLinkPanel()
    {
    }

    /// <summary>
    /// Static constructor
    /// </summary>
    static DistributionAnchorLinkPanel()
    {
      // Makes the default style lookup use this type, so the themed template is applied.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionAnchorLinkPanel), new FrameworkPropertyMetadata(typeof(DistributionAnchorLinkPanel)));
    }

    /// <summary>
    /// CommandsPanel property
    /// </summary>
    public Panel CommandsPanel
    {
      get { return _commandsPanel; }
    }

    /// <summary>
    /// Called when template applied
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // The as cast yields null instead of throwing when the part is missing or of another type.
      _commandsPanel = GetTemplateChild("PART_CommandsPanel") as Panel;
    }
  }
}
