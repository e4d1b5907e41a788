using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Generalize behavior for the objects which contain more than one selectable items.
    /// </summary>
    /// <example>
    /// See Wire.GetAdorner in Wiring Example.
    /// </example>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubItems", Justification = "TODO")]
    public interface ISelectableSubItems : ISelectableItem
    {
        /// <summary>
        /// Called to determine which member adorners have been selected without having the mouse move.
        /// This method lets the selectable item being a collection of selectable objects do a rubberband selection.
        /// </summary>
        /// <param name="testRect">The rect that was dragged to perform the select.</param>
        /// <returns>
        /// Returns true if the item internally rubber band selected some internal items. Otherwise returns false.
        /// </returns>
        bool RubberBandSelect(Rect testRect);

        #region Element Movement/Make Space

        /// <summary>
        /// Called to move the membership point or do make space (form the facade).
        /// </summary>
        /// <param name="startPosition">The position of the model element in its owner's coordinate 
        /// system when make space was invoked.</param>
        /// <param name="direction">The direction of movement.</param>
        void BeginMakeSpace(UIPosition startPosition, MovementDirection direction);

        /// <summary>
        /// Called to as notification to release the capture that occurs in the BeginMakeSpace call (from the facade).
        /// </summary>
        void EndMakeSpace();

        /// <summary>
        /// This method gets called when an element is to be moved.
        /// </summary>
        /// <param name="deltaX">The horizontal distance the element is to be moved.</param>
        /// <param name="deltaY">The vertical distance the element is to be moved.</param>
        /// <param name="round">specifies whether the new position should be rounded to integer values.</param>
        void MoveDelta(double deltaX, double deltaY, bool round);

        /// <summary>
        /// Moves the element to the left by MinMove if it currently selected.
        /// </summary>
        /// <returns>True if element could be moved otherwise returns false.</returns>
        bool MoveSelectedLeft();
        
        /// <summary>
        /// Moves the element to the right by MinMove if it currently selected.
        /// </summary>
        /// <returns>True if element could be moved otherwise returns false.</returns>
        bool MoveSelectedRight();

        /// <summary>
        /// Moves the element upwards by MinMove if it currently selected.
        /// </summary>
        /// <returns>True if element could be moved otherwise returns false.</returns>
        bool MoveSelectedUp();

        /// <summary>
        /// Moves the element downwards by MinMove of it currently selected.
        /// </summary>
        /// <returns>True if element could be moved otherwise returns false.</returns>
        bool MoveSelectedDown();
        #endregion

        #region DropTarget and Reparenting

        /// <summary>
        /// Should overlay parent changes when this element is movedOver (inside) them. 
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparentable", Justification = "TODO")]
        bool Reparentable { get; }

        #endregion

    }
}
