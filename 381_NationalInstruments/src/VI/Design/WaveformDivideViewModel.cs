using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Unlike the single-input nodes, this one has separate diagram and icon renderings.
    /// </summary>
    public class WaveformDivideViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformDivideViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformDivide.</param>
        public WaveformDivideViewModel(WaveformDivide model)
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
                // The diagram background comes from a helper whose triangle includes an error
                // background, unlike the plain triangle in the icon data.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Divide")
                };
            }
        }

        /// <summary>
        /// Gets the icon data for the VI.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            // The icon uses the plain stock triangle rather than the error-background variant used
            // on the diagram.
            get
            {
                // Shape first, then the divide glyph from the same resource as the diagram image.
                yield return StockAssets.GetPrimitiveTriangle(this);
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Divide")
                };
            }
        }
    }
}
