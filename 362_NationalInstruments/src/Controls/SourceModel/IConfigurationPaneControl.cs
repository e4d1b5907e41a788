namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): marks the control models that the panel's selection commands treat as
    /// common controls, configured through the configuration pane (351's and 381's selection command content ask
    /// <c>viewModel.Model is IConfigurationPaneControl</c>). Nothing calls a member.
    /// </summary>
    public interface IConfigurationPaneControl
    {
    }
}
