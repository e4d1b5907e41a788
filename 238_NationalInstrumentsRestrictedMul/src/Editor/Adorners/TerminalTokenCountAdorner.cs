using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// An adorner that displays token count information for a terminal.
    /// </summary>
    public class TerminalTokenCountAdorner : ZoomableAdorner
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalTokenCountAdorner"/> class.
        /// </summary>
        /// <param name="visual">The visual which the adorner is adorning.</param>
        /// <param name="informationAdornerViewModel">The ViewModel providing information to the adorner.</param>
        /// <param name="terminalViewModel">The terminal's ViewModel.</param>
        /// <param name="initialZoomLevel">The initial zoom level.</param>
        public TerminalTokenCountAdorner(
            FrameworkElement visual,
            InformationAdornerViewModel informationAdornerViewModel,
            NationalInstruments.Core.IViewModel terminalViewModel,
            double initialZoomLevel)
            : base(visual, new InformationAdornerView(), informationAdornerViewModel, initialZoomLevel)
        {
            // The cast gives null when the argument is not a TerminalViewModel.
            // CalculateAdornerOriginOffset reads ViewModel.Hotspot, so a TerminalViewModel must be
            // passed.
            ViewModel = terminalViewModel as TerminalViewModel;
        }

        /// <summary>
        /// Gets the view model of the terminal.
        /// </summary>
        public TerminalViewModel ViewModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Calculates the offset at which the adorner should be placed.
        /// </summary>
        /// <param name="adornedVisualBounds">The bounds of the adorned visual.</param>
        /// <param name="adornerWidth">The width of the adorner.</param>
        /// <param name="adornerHeight">The height of the adorner.</param>
        /// <returns>An offset at which to place the adorner.</returns>
        protected override Point CalculateAdornerOriginOffset(Rect adornedVisualBounds, double adornerWidth, double adornerHeight)
        {
            // Starts from the terminal's hotspot. Terminals that are not NodeTerminalViewModels,
            // and unlisted sides, keep the label's top-left corner on the hotspot.
            double xOffset = ViewModel.Hotspot.X;
            double yOffset = ViewModel.Hotspot.Y;

            // For aesthetic reasons, the values should be adjusted slightly depending on the side on which the adorner draws the adorner.
            NodeTerminalViewModel nodeTerminal = ViewModel as NodeTerminalViewModel;
            if (nodeTerminal != null)
            {
                switch (nodeTerminal.Side)
                {
                    // Centres the label horizontally on the hotspot with a 1-unit gap above it.
                    // For example, a 20×10 label at hotspot (5, 0) goes to (-5, -11).
                    case NationalInstruments.CommonModel.TerminalSide.Top:
                    {
                        xOffset -= adornerWidth / 2;
                        yOffset -= adornerHeight + 1;
                        break;
                    }

                    // Centres the label horizontally with its top edge 1 unit below the hotspot.
                    case NationalInstruments.CommonModel.TerminalSide.Bottom:
                    {
                        xOffset -= adornerWidth / 2;
                        yOffset += 1;
                        break;
                    }

                    // The label ends 1 unit left of the hotspot and is centred vertically on it.
                    case NationalInstruments.CommonModel.TerminalSide.Right:
                    {
                        xOffset -= adornerWidth + 1;
                        yOffset -= adornerHeight / 2;
                        break;
                    }

                    // The label starts 1 unit right of the hotspot and is centred vertically on
                    // it.
                    case NationalInstruments.CommonModel.TerminalSide.Left:
                    {
                        xOffset += 1;
                        yOffset -= adornerHeight / 2;
                        break;
                    }
                }
            }

            return new Point(xOffset, yOffset);
        }
    }
}
