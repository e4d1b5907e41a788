using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Node view model for WaveformSquareRoot
    /// </summary>
    internal class WaveformSquareRootViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformSquareRootViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformSquareRoot.</param>
        public WaveformSquareRootViewModel(WaveformSquareRoot model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the RenderData
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // The stock triangle is yielded before the square-root glyph so the glyph renders
            // above it.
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
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SquareRoot")
                };
            }
        }
    }
}
