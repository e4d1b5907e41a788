using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that derives from NodeViewModel for WaveformReciprocal
    /// </summary>
    internal class WaveformReciprocalViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformReciprocalViewModel"/> class.
        /// </summary>
        /// <param name="model">Reference to the model.</param>
        public WaveformReciprocalViewModel(WaveformReciprocal model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // Draws the stock primitive triangle, then the reciprocal glyph on top of it; the
            // order of the two yields sets the draw order.
            get
            {
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle")
                };
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Reciprocal")
                };
            }
        }
    }
}
