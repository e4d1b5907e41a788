using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Design time view of a polymorphic add node
    /// </summary>
    public class WaveformAddViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformAddViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformAdd.</param>
        public WaveformAddViewModel(WaveformAdd model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the RenderData
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The error-background triangle is the bottom layer, with the add glyph yielded
                // after it to draw on top.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Add")
                };
            }
        }

        /// <summary>
        /// Gets the icon data for the VI.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            // The icon uses the plain triangle, so only the diagram view carries the error
            // background.
            get
            {
                // Base shape first, then the add glyph from the same resource path as the diagram
                // image.
                yield return StockAssets.GetPrimitiveTriangle(this);
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Add")
                };
            }
        }
    }
}
