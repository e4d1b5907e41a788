using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Design time view of a polymorphic multiply node
    /// </summary>
    public class WaveformMultiplyViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformMultiplyViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformMultiply.</param>
        public WaveformMultiplyViewModel(WaveformMultiply model)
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
                // The diagram triangle includes the error background; it is yielded first so the
                // multiply glyph is drawn over it.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Multiply")
                };
            }
        }

        /// <summary>
        /// Gets the icon data for the VI.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            // Icon rendering uses the plain stock triangle, so the icon never shows the error
            // background used on the diagram.
            get
            {
                // Order matters here too: the triangle is the base layer and the multiply glyph
                // sits above it.
                yield return StockAssets.GetPrimitiveTriangle(this);
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Multiply")
                };
            }
        }
    }
}
