using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Node view model for WaveformIndexArray
    /// </summary>
    internal class WaveformIndexArrayViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformIndexArrayViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformIndexArray.</param>
        public WaveformIndexArrayViewModel(WaveformIndexArray model)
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
                // The stock rectangle is yielded first and serves as the backdrop, with the
                // index-array image drawn over it.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IndexArray")
                };
            }
        }
    }
}
