using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Node view model for WaveformAbsoluteValue
    /// </summary>
    internal class WaveformAbsoluteValueViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformAbsoluteValueViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformAbsoluteValue.</param>
        public WaveformAbsoluteValueViewModel(WaveformAbsoluteValue model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the RenderData
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Yield order is draw order: the stock triangle comes first so the absolute-value
            // glyph is drawn on top of it.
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
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/AbsoluteValue")
                };
            }
        }
    }
}
