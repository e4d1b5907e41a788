using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (declared in no part; 341's hardware and 309's docked constant view models implement it): a view model
    /// that makes the terminal adorner the wiring tool shows over its view (a part whose terminals stand elsewhere than
    /// their hotspots say). The wiring tool asks the view model under the pointer for it, else makes the standard one.
    /// </summary>
    public interface ICustomizeTerminalAdornerProvider
    {
        /// <summary>Makes the terminal adorner of the view model's view.</summary>
        /// <param name="adornedElement">The view.</param>
        /// <param name="tool">The wiring tool.</param>
        /// <param name="mousePosition">The pointer's position.</param>
        /// <returns>The adorner, or null to show none.</returns>
        WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition);
    }

    /// <summary>
    /// Written new (declared in no part; 341's hardware view model implements it): a view model whose soft selection
    /// (the outline shown while the pointer is over it) covers another rectangle than its bounds.
    /// </summary>
    public interface ICustomizeSoftSelectionRect
    {
        /// <summary>Gets the rectangle of the soft selection, in the designer's coordinates.</summary>
        SMRect SoftSelectionRectangle { get; }
    }

    /// <summary>
    /// Written new (declared in no part; 094's older copy has the same members in the older units; 341's hardware view
    /// model implements it): a view model whose sub-items are selected and moved inside it (a rubber band over it selects
    /// its sub-items, and the arrow keys move them).
    /// </summary>
    public interface ISelectableSubItems : IMoveSelected
    {
        /// <summary>Selects the sub-items a rubber band rectangle touches.</summary>
        /// <param name="testRect">The rubber band's rectangle.</param>
        /// <returns>Whether any sub-item was selected.</returns>
        bool RubberBandSelect(SMRect testRect);

        /// <summary>Moves the selected sub-items.</summary>
        /// <param name="deltaX">The horizontal movement.</param>
        /// <param name="deltaY">The vertical movement.</param>
        /// <param name="round">Whether the positions are rounded to whole units.</param>
        /// <param name="snapToGrid">Whether the movement snaps to the designer's grid.</param>
        void MoveDelta(float deltaX, float deltaY, bool round, bool snapToGrid);
    }
}
