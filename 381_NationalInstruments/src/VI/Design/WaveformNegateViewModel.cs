using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Node view model for WaveformNegate
    /// </summary>
    internal class WaveformNegateViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformNegateViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformNegate.</param>
        public WaveformNegateViewModel(WaveformNegate model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the RenderData
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // The triangle is yielded before the glyph, so the negate image layers above the
            // background shape.
            get
            {
                // Triangle back
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle")
                };
                // Image
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Negate")
                };
            }
        }
    }
}
