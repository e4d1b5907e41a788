using System.Windows;
using System.Windows.Documents;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The adorner of a selection tool's movement handle, added above the selection outlines in the designers that
    /// support one (<see cref="DesignerEditControlViewModel.IsMoveHandleSupported"/>) and ordered by its
    /// <see cref="Weight"/>.
    /// </summary>
    public class MovementAdorner : Adorner
    {
        /// <summary>Initializes a new instance of the <see cref="MovementAdorner"/> class.</summary>
        /// <param name="adornedElement">The selection tool's visual.</param>
        public MovementAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        /// <summary>Gets the weight that orders the adorner above the selection outlines.</summary>
        public double Weight => 1;
    }
}
