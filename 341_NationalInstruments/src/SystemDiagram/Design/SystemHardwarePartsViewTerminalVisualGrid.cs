using System.Windows;
using System.Windows.Controls;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Visual to show SystemHardware pass-through terminals
    /// </summary>
    internal sealed class SystemHardwarePartsViewTerminalVisualGrid : Grid, ITerminalVisual
    {
        private readonly SystemHardware _systemHardware;
        private bool _highlightTerminal;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemHardwarePartsViewTerminalVisualGrid"/> class.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="editControl">The edit control.</param>
        public SystemHardwarePartsViewTerminalVisualGrid(Terminal terminal, DesignerEditControlViewModel editControl)
        {
            Terminal = terminal;
            Designer = editControl;
            // The cast yields null when the owner is not a SystemHardware, and both layout passes
            // read its Width, so this grid relies on such an owner.
            _systemHardware = terminal.Owner as SystemHardware;
            // One handle per side shares the same terminal; each child decides from its Side how
            // to offset its drawing.
            LeftVisualChild = new SystemHardwarePartsViewVisual(Terminal, Designer, TerminalSide.Left);
            RightVisualChild = new SystemHardwarePartsViewVisual(Terminal, Designer, TerminalSide.Right);
            Children.Add(LeftVisualChild);
            Children.Add(RightVisualChild);
        }

        /// <summary>
        /// Gets or sets the terminal.
        /// </summary>
        /// <value>The terminal.</value>
        public Terminal Terminal { get; set; }

        /// <summary>
        /// Gets or sets the designer.
        /// </summary>
        /// <value>The designer.</value>
        public DesignerEditControlViewModel Designer { get; set; }

        /// <summary>
        /// Gets or sets the left visual child.
        /// </summary>
        /// <value>The left visual child.</value>
        public SystemHardwarePartsViewVisual LeftVisualChild { get; set; }

        /// <summary>
        /// Gets or sets the right visual child.
        /// </summary>
        /// <value>The right visual child.</value>
        public SystemHardwarePartsViewVisual RightVisualChild { get; set; }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"></see> derived class.
        /// </summary>
        /// <param name="arrangeSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var leftDesiredSize = LeftVisualChild.DesiredSize;
            var rightDesiredSize = RightVisualChild.DesiredSize;
            // Children are arranged at their measured sizes, so MeasureOverride must run first for
            // DesiredSize to be set.
            LeftVisualChild.Arrange(new Rect(new SMPoint(0, 0), leftDesiredSize));
            // The right handle starts after the left handle and the block body, scaled by zoom.
            // Example: left width 10, block width 100, zoom 2 gives x = 220.
            var rightPointX = ((float)leftDesiredSize.Width + _systemHardware.Width) * (float)Designer.WindowZoom;
            RightVisualChild.Arrange(new Rect(new SMPoint((float)rightPointX, 0), rightDesiredSize));
            return arrangeSize;
        }

        /// <summary>
        /// Initializes the specified positioning.
        /// </summary>
        /// <param name="positioning">The positioning.</param>
        public void Initialize(TerminalSide positioning)
        {
        }

        /// <summary>
        /// Gets a value indicating whether [should show terminal names].
        /// </summary>
        /// <value><c>true</c> if [should show terminal names]; otherwise, <c>false</c>.</value>
        public bool ShouldShowTerminalNames => false;

        /// <summary>
        /// Highlights the terminal.
        /// </summary>
        /// <param name="highlight">if set to <c>true</c> [highlight].</param>
        public void HighlightTerminal(bool highlight)
        {
            // Redraw only on a real change, so repeated calls with the same value cost nothing.
            if (_highlightTerminal != highlight)
            {
                _highlightTerminal = highlight;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Scales to.
        /// </summary>
        /// <param name="scale">The scale.</param>
        /// <returns></returns>
        public bool ScaleTo(double scale) => false;

        /// <summary>
        /// Updates the arrange rect.
        /// </summary>
        /// <param name="defaultArrangeRect">The default arrange rect.</param>
        /// <param name="transformedHotspot">The transformed hotspot.</param>
        /// <param name="determinedPositioning">The determined positioning.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="wireElement">The wire element.</param>
        /// <param name="isHighlighted">if set to <c>true</c> [is highlighted].</param>
        /// <returns></returns>
        public SMRect UpdateArrangeRect(SMRect defaultArrangeRect, SMPoint transformedHotspot, TerminalSide determinedPositioning, IViewModel viewModel, Element wireElement, bool isHighlighted)
        {
            // The grid keeps the arrange rect it is given and does no custom placement.
            return defaultArrangeRect;
        }

        /// <summary>
        /// Measures the override.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            LeftVisualChild.Measure(constraint);
            RightVisualChild.Measure(constraint);
            // Measured width is unscaled, so at zoom other than 1 it differs from the zoomed span
            // used when arranging the right child.
            var width = LeftVisualChild.DesiredSize.Width + RightVisualChild.DesiredSize.Width + _systemHardware.Width;
            // Only the left child's height is used; both children measure to the same constant
            // size.
            var height = LeftVisualChild.DesiredSize.Height;
            return new Size(width, height);
        }
    }

}
