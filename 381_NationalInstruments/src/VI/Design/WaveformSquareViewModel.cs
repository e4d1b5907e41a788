using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Node view model for WaveformSquare
    /// </summary>
    internal class WaveformSquareViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformSquareViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformSquare.</param>
        public WaveformSquareViewModel(WaveformSquare model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the RenderData
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Background triangle first and the square glyph second; swapping them would hide the
            // glyph behind the shape.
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
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Square")
                };
            }
        }
    }
}
