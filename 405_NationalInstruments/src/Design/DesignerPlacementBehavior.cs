using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new: the placement behavior a designer's layout behavior answers (351's VI diagram and panel layout behaviors
// give it through QueryService): how the elements not yet placed in the designer (the unplaced items palette's) are
// laid out and placed.
namespace NationalInstruments.Design
{
    /// <summary>
    /// Places elements that are not yet placed in a designer.
    /// </summary>
    public interface IDesignerPlacementBehavior
    {
        /// <summary>Places the elements in the editor.</summary>
        /// <param name="elementsToPlace">The elements to place.</param>
        /// <param name="documentEditControl">The editor they are placed in.</param>
        /// <param name="elementId">The palette element the placement starts from.</param>
        /// <returns>A task that completes when the elements are placed.</returns>
        Task PlaceAllElementsAsync(IEnumerable<Element> elementsToPlace, DocumentEditControl documentEditControl, string elementId);
    }

    /// <summary>
    /// The base of the placement behaviors of designers.
    /// </summary>
    public abstract class DesignerPlacementBehavior : IDesignerPlacementBehavior
    {
        /// <inheritdoc />
        public abstract Task PlaceAllElementsAsync(IEnumerable<Element> elementsToPlace, DocumentEditControl documentEditControl, string elementId);
    }
}
