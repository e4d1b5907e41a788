using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Behavior used to update the control model's bounds based on changes in the HtmlViewModel view
    /// </summary>
    public interface IUpdateBoundsFromHtmlBehavior
    {
        /// <summary>
        /// Updates the control model's SMBounds on HtmlViewModel's bounds update event for a specified view element
        /// </summary>
        void ApplyBoundsUpdateToModel(IViewElement viewElement, Core.SMRect newBounds);
    }
}
