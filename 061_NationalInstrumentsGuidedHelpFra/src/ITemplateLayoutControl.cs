namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A control that displays the layout data.
    /// </summary>
    public interface ITemplateLayoutControl
    {
        /// <summary>
        /// The data that describes how to lay out this control.
        /// </summary>
        TemplateGridLayoutData TemplateGridLayoutData { get; set; }
    }
}
