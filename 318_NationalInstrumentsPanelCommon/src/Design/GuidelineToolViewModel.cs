using System.Windows;
using System.Windows.Media;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new: the guideline tool of a panel's designer, which PanelViewModel asks to redraw its guidelines when
    // the panel's guidelines or layout constraints change, and PanelDocumentEditControl asks whether it is in layout view.

    /// <summary>
    /// The view model of the designer tool that shows a panel's guidelines.
    /// </summary>
    public class GuidelineToolViewModel : DesignerToolViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="GuidelineToolViewModel"/> class.</summary>
        /// <param name="panel">The panel whose guidelines the tool shows.</param>
        public GuidelineToolViewModel(GuidelinePanelModel panel)
        {
            Panel = panel;
        }

        /// <summary>Gets the panel whose guidelines the tool shows.</summary>
        public GuidelinePanelModel Panel { get; }

        /// <summary>Gets or sets whether the panel is shown in layout view, where the tool edits the guidelines (and
        /// takes the double-clicks on the panel).</summary>
        public bool InLayoutView { get; set; }

        /// <summary>Gets the guideline tool of a designer's tool set, or null when it offers none.</summary>
        /// <param name="designer">The designer.</param>
        /// <returns>The tool.</returns>
        public static GuidelineToolViewModel GetGuidelineTool(DesignerEditControlViewModel designer)
        {
            return designer?.FindTool<GuidelineToolViewModel>();
        }

        /// <summary>Gets the tool, once the view model is active in a designer.</summary>
        public GuidelineTool GuidelineTool => Tool as GuidelineTool;

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new GuidelineTool(this);
        }
    }

    /// <summary>
    /// The designer tool that shows a panel's guidelines (<see cref="GuidelineAdorner"/>).
    /// </summary>
    public class GuidelineTool : DesignerTool
    {
        /// <summary>Initializes a new instance of the <see cref="GuidelineTool"/> class.</summary>
        /// <param name="viewModel">The tool's view model.</param>
        public GuidelineTool(GuidelineToolViewModel viewModel)
            : base(viewModel)
        {
            GuidelineAdorner = new GuidelineAdorner(viewModel.Panel);
        }

        /// <summary>Gets the element that draws the guidelines.</summary>
        public GuidelineAdorner GuidelineAdorner { get; }
    }

    /// <summary>
    /// Draws a panel's guidelines over it: each at its position resolved against the panel's size.
    /// </summary>
    public class GuidelineAdorner : FrameworkElement
    {
        private static readonly Pen GuidelinePen = new Pen(Brushes.DodgerBlue, 1.0);
        private readonly GuidelinePanelModel _panel;

        /// <summary>Initializes a new instance of the <see cref="GuidelineAdorner"/> class.</summary>
        /// <param name="panel">The panel.</param>
        public GuidelineAdorner(GuidelinePanelModel panel)
        {
            _panel = panel;
            IsHitTestVisible = false;
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            var width = _panel.Width;
            var height = _panel.Height;
            foreach (var guideline in _panel.HorizontalGuidelines)
            {
                var y = guideline.GetResolvedPosition(height);
                drawingContext.DrawLine(GuidelinePen, new Point(0, y), new Point(width, y));
            }
            foreach (var guideline in _panel.VerticalGuidelines)
            {
                var x = guideline.GetResolvedPosition(width);
                drawingContext.DrawLine(GuidelinePen, new Point(x, 0), new Point(x, height));
            }
        }
    }
}
