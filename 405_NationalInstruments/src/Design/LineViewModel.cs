using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the view model of a line or arrow on a panel or diagram
    // (362's controls view model provider makes it for a LineModel; 341's hardware arrows derive from it).

    /// <summary>
    /// The view model of a line shape.
    /// </summary>
    public class LineViewModel : ShapeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="LineViewModel"/> class.</summary>
        /// <param name="model">The line.</param>
        public LineViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>Gets the line.</summary>
        public LineModel Line => Model as LineModel;

        /// <summary>Sets the selection margin of the line's view (its proxied element).</summary>
        protected virtual void UpdateSelectionMargin()
        {
            UpdateSelectionMargin(ProxiedElement as System.Windows.FrameworkElement);
        }

        /// <summary>Sets the selection margin of a line's visual: the selection is drawn half the line's stroke beyond it.</summary>
        /// <param name="element">The visual, or null.</param>
        protected void UpdateSelectionMargin(System.Windows.FrameworkElement element)
        {
            if (element == null)
            {
                return;
            }
            var half = (Line?.StrokeThickness ?? 1) / 2;
            SelectionToolViewModel.SetSelectionMargin(element, new System.Windows.Thickness(-half));
        }
    }
}
