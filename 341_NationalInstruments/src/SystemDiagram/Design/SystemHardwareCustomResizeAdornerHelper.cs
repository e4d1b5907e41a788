using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Custom Resize Adorner Helper for leaves.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.Tools.ExceptionAnalyzer", "NIEXC004", Justification = "This class inherits its constructor from a base class and we cannot mark the base as sealed.")]
    internal sealed class SystemHardwareCustomResizeAdornerHelper : ResizeAdornerHelper
    {
        /// <summary>
        /// Initializes a new instance of the SystemHardwareCustomResizeAdornerHelper class.
        /// </summary>
        /// <param name="editControl">The EditControl containing the resizing element.</param>
        /// <param name="viewModel">The element being resized.</param>
        public SystemHardwareCustomResizeAdornerHelper(DesignerEditControlViewModel editControl, IViewElementViewModel viewModel) 
            : base(editControl, viewModel)
        {
        }

        /// <summary>
        /// Override this method to constrain resize to be only in the horizontal direction.
        /// </summary>
        /// <param name="rect">The bonds to transform.</param>
        /// <param name="direction">The direction of the resize.</param>
        /// <returns>The bounds in a format that can be used to set the bounds for the viewmodel.</returns>
        public override SMRect ConvertBounds(SMRect rect, ResizeDirections direction)
        {
            var currentRect = GetCurrentRect();
            // Height and Y come from the rect before resizing began, so any vertical drag is
            // undone and only width and X can change.
            rect.Height = currentRect.Height; // let's forcibly keep height unchanged to what it was before all resizing
            rect.Y = currentRect.Y; // keep y constant
            return base.ConvertBounds(rect, direction);
        }
    }
}
