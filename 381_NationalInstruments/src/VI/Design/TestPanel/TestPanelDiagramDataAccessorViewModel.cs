using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// ViewModel used to hide the data accessor label in the test panel diagram
    /// </summary>
    internal class TestPanelDiagramDataAccessorViewModel : DataAccessorEditor
    {
        /// <summary>
        /// Creates a new instance of <see cref="TestPanelDiagramDataAccessorViewModel"/>.
        /// </summary>
        /// <param name="dataAccessor">The data accessor model.</param>
        public TestPanelDiagramDataAccessorViewModel(DataAccessor dataAccessor)
            : base(dataAccessor)
        {
            // The editor's own label is hidden because TestPanelDataAccessorLabel shows the label
            // text as the node content.
            LabelVisible = false;
        }

        /// <summary>
        /// The key to the view's data template.
        /// </summary>
        public override string ViewTemplate
        {
            get
            {
                return "Stock_NineGridBackgroundTextContent";
            }
        }

        /// <summary>
        /// Creates the visual control to be used as the view of this view model
        /// </summary>
        /// <param name="parentView">The parent visual of this view instance.</param>
        /// <returns>New instantiation of the view</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parentView)
        {
            return new TestPanelDataAccessorLabel();
        }

        /// <summary>
        /// Gets the grid and size mode of this node, never resize, autogrow or autogrow override options as this is a simple label
        /// </summary>
        public override ViewSizeMode ViewSizeMode
        {
            get
            {
                // A read accessor keeps room for a badge; a write accessor may autogrow. Both use
                // Layout sizing and are never given resize handles.
                return IsRead ? ViewSizeMode.Layout | ViewSizeMode.HandlesBadge : ViewSizeMode.Layout | ViewSizeMode.AutoGrowOverride;
            }
        }

        /// <summary>
        /// Hide icon for data accessor
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // No icons, images or render data are produced, so only the text label is drawn.
                yield break;
            }
        }

        /// <summary>
        /// remove background image
        /// </summary>
        public override NineGridData BackgroundImageData
        {
            get { return null; }
        }

        /// <summary>
        /// remove foreground image
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the render data.
        /// </summary>
        /// <returns>Returns the RenderData for the component.</returns>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield break;
            }
        }
    }
}
