using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Node view model for WaveformArraySize
    /// </summary>
    internal class WaveformArraySizeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformArraySizeViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that is the WaveformArraySize.</param>
        public WaveformArraySizeViewModel(WaveformArraySize model)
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
                // Rectangle first, then the array-size image, so the glyph sits on top of the
                // stock shape.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ArraySize")
                };
            }
        }
    }
}
