using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Visual for Terminal.
    /// </summary>
    internal class SystemHardwarePartsViewTerminalVisualGrid : Grid, ITerminalVisual
    {
        #region public properties
        /// <summary>
        /// Terminal
        /// </summary>
        public Terminal Terminal { get; set; }
        /// <summary>
        /// Designer
        /// </summary>
        public DesignerEditControlViewModel Designer { get; set; }
        /// <summary>
        /// The visual visble when the parent is on the left
        /// </summary>
        public SystemHardwarePartsViewVisual LeftVisualChild { get; set; }
        /// <summary>
        /// The visual visble when the parent is on the right.
        /// </summary>
        public SystemHardwarePartsViewVisual RightVisualChild { get; set; }
        #endregion

        #region Parts View behavior
        /// <summary>
        /// Set from terminal.Owner; measure and arrange assume the owner is SystemHardware.
        /// </summary>
        private readonly SystemHardware _systemHardware;
        #endregion

        /// <summary>
        /// Measures the visual
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            LeftVisualChild.Measure(constraint);
            RightVisualChild.Measure(constraint);

            // The two side visuals sit either side of a gap as wide as the hardware, so the total
            // width spans all three.
            var totalWidth = LeftVisualChild.DesiredSize.Width
                             + RightVisualChild.DesiredSize.Width
                             + _systemHardware.Width;
            // Both children share one measure rule, so the left height stands for both.
            var totalHeight = LeftVisualChild.DesiredSize.Height;
            return new Size(totalWidth, totalHeight);
        }

        /// <summary>
        /// Construct a SystemHardwarePartsViewTerminalVisualGrid with a terminal and the designer.
        /// </summary>
        public SystemHardwarePartsViewTerminalVisualGrid(NationalInstruments.SourceModel.Terminal terminal, DesignerEditControlViewModel editControl)
        {
            Terminal = terminal;
            Designer = editControl;
            _systemHardware = terminal.Owner as SystemHardware;

            // The sides are crossed on purpose: the left child draws with TerminalSide.Right
            // padding and the right child with Left.
            LeftVisualChild = new SystemHardwarePartsViewVisual(Terminal, Designer, TerminalSide.Right);
            RightVisualChild = new SystemHardwarePartsViewVisual(Terminal, Designer, TerminalSide.Left);

            Children.Add(LeftVisualChild);
            Children.Add(RightVisualChild);

        }

        /// <summary>
        /// Arrange the visual.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var leftSize = LeftVisualChild.DesiredSize;
            var rightSize = RightVisualChild.DesiredSize;

            LeftVisualChild.Arrange((Rect)new SMRect(new SMPoint(0, 0), (SMSize)leftSize));

            // Remember the adjustment to push them across.
            var rightLeftAdjustment = ((float)leftSize.Width + _systemHardware.Width) * (float)Designer.WindowZoom;
            RightVisualChild.Arrange((Rect)new SMRect(new SMPoint(rightLeftAdjustment, 0), (SMSize)rightSize));

            // Returns the given size unchanged rather than the measured total.
            return arrangeSize;
        }

        /// <summary>
        /// Nothing to initialize.
        /// </summary>
        public void Initialize(TerminalSide positioning)
        {
        }

        /// <summary>
        /// Terminal names are never shown.
        /// </summary>
        public bool ShouldShowTerminalNames { get { return false; } }

        /// <summary>
        /// Stored only to trigger a redraw; nothing shown reads it while rendering.
        /// </summary>
        private bool _highlightTerminal;
        /// <summary>
        /// Set whether to highlight the visual.
        /// </summary>
        public void HighlightTerminal(bool highlight)
        {
            if (_highlightTerminal != highlight)
            {
                _highlightTerminal = highlight;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Scaling is not handled by this visual. Implement the ITerminalVisual.
        /// </summary>
        public bool ScaleTo(double scale)
        {
            // implement ITerminalVisual
            return false;
        }

        /// <summary>
        /// Calculate the arrange rect.
        /// </summary>
        public SMRect UpdateArrangeRect(SMRect defaultArrangeRect, SMPoint transformedHotspot, TerminalSide determinedPositioning, IViewModel viewModel, Element wireElement, bool isHighlighted)
        {
            return defaultArrangeRect;
        }
    }
}
