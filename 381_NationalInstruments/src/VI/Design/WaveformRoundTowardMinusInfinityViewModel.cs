using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that derives from NodeViewModel for WaveformRoundTowardMinusInfinity
    /// </summary>
    internal class WaveformRoundTowardMinusInfinityViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformRoundTowardMinusInfinityViewModel"/> class.
        /// </summary>
        /// <param name="model">Reference to the model.</param>
        public WaveformRoundTowardMinusInfinityViewModel(WaveformRoundTowardMinusInfinity model)
            : base(model)
        {

        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // Draws the stock primitive triangle first and then the round toward negative infinity
            // glyph; the yield order fixes which image lies on top.
            get
            {
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle")
                };
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RoundTowardNegativeInfinity")
                };
            }
        }
    }
}
