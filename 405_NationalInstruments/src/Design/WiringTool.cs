using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The visual of the wiring tool: it lies over the designer's surface and hands the pointer's presses, moves and
    /// releases and the escape key to its <see cref="WiringToolViewModel"/>, which starts, previews and ends wires.
    /// </summary>
    public partial class WiringTool : DesignerTool
    {
        /// <summary>Initializes a new instance of the <see cref="WiringTool"/> class.</summary>
        /// <param name="viewModel">The tool's view model.</param>
        public WiringTool(WiringToolViewModel viewModel)
            : base(viewModel)
        {
            Focusable = true;
        }

        /// <summary>Gets the tool's view model.</summary>
        public WiringToolViewModel WiringToolViewModel => (WiringToolViewModel)ViewModel;

        /// <summary>Gets the adorner manager of the designer the tool works in.</summary>
        public AdornerManager AdornerManager => Designer?.AdornerManager;

        /// <summary>Gets the wiring tool whose visual holds a visual (the visual itself or one of its ancestors).</summary>
        /// <param name="source">A visual inside a designer.</param>
        /// <returns>The wiring tool, or null.</returns>
        public static WiringTool GetWiringTool(PlatformVisual source)
        {
            for (var visual = source; !visual.IsEmpty; visual = visual.Parent)
            {
                if (visual.Visual is WiringTool tool)
                {
                    return tool;
                }
            }
            return null;
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            if (!e.Handled)
            {
                e.Handled = WiringToolViewModel.ProcessPreviewLeftButtonDown(new UIPosition(this, e));
            }
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (!e.Handled)
            {
                e.Handled = WiringToolViewModel.ProcessPreviewMouseMove(new UIPosition(this, e));
            }
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);
            if (WiringToolViewModel.InWireOperation)
            {
                // A right press while wiring cancels the gesture.
                WiringToolViewModel.CancelWiring();
                e.Handled = true;
            }
        }

        /// <inheritdoc />
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Escape && WiringToolViewModel.InWireOperation)
            {
                WiringToolViewModel.CancelWiring();
                e.Handled = true;
            }
        }
    }
}
