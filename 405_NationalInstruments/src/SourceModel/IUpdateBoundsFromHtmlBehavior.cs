using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a view element takes the bounds that its HTML rendering reports (a flexible layout places its controls
    /// itself, so the model follows the page rather than the page the model).
    /// </summary>
    public interface IUpdateBoundsFromHtmlBehavior
    {
        /// <summary>Applies the bounds the HTML rendering reports to the view element's model.</summary>
        /// <param name="viewElement">The view element.</param>
        /// <param name="newBounds">The bounds reported.</param>
        void ApplyBoundsUpdateToModel(IViewElement viewElement, SMRect newBounds);
    }
}
