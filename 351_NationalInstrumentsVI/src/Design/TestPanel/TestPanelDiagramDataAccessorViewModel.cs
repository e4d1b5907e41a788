/*
 * Presents a data accessor on the test panel diagram as a text label. The label is hidden, and the
 * visual is a TestPanelDataAccessorLabel drawn with the nine-grid text template. The icon,
 * background, foreground and render data are all empty, so no image data reaches the view.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Dfir;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;

namespace NationalInstruments.VI.Design.TestPanel
{
    internal class TestPanelDiagramDataAccessorViewModel : DataAccessorEditor
    {
        public TestPanelDiagramDataAccessorViewModel(DataAccessor dataAccessor):base(dataAccessor)
        {
            this.LabelVisible = false;
        }

        public override string ViewTemplate => "Stock_NineGridBackgroundTextContent";

        protected override PlatformVisual CreateVisualControl(PlatformVisual parentView)
        {
            return new TestPanelDataAccessorLabel();
        }

        public override ViewSizeMode ViewSizeMode
        {
            get
            {
                // Read accessors are sized to their text alone; every other accessor also keeps a
                // fixed width alongside the text.
                if (IsRead)
                    return ViewSizeMode.FixedToText;
                else
                    return ViewSizeMode.FixedToWidthAndText;
            }
        }

        /// <summary>
        /// Yields nothing, so the accessor supplies no icons; BackgroundImageData,
        /// ForegroundImageData and RenderData likewise return nothing.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                yield break;
            }
        }

        public override NineGridData BackgroundImageData => null;

        public override NineGridData ForegroundImageData => null;

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield break;
            }
        }

    }
}
