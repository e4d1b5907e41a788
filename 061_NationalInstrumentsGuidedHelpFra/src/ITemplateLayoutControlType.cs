namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Interface for template data types to create the layout template control.
    /// </summary>
    public interface ITemplateLayoutControlType
    {
        /// <summary>
        /// Creats a control associated with this type of template data.
        /// </summary>
        /// <returns>The new control.</returns>
        ITemplateLayoutControl CreateControl();
    }
}
