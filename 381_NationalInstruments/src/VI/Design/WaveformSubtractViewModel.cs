using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Design time view of a polymorphic subtract node
    /// </summary>
    public class WaveformSubtractViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformSubtractViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformSubtract.</param>
        public WaveformSubtractViewModel(WaveformSubtract model)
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
                // The error-background triangle is yielded before the subtract glyph so the glyph
                // stays visible on top.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Subtract")
                };
            }
        }

        /// <summary>
        /// Gets the icon data for the VI.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            // Icon data pairs the plain stock triangle with the same subtract image the diagram
            // uses.
            get
            {
                // The triangle comes first as the base layer; the glyph yielded next draws above
                // it.
                yield return StockAssets.GetPrimitiveTriangle(this);
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Subtract")
                };
            }
        }
    }
}
