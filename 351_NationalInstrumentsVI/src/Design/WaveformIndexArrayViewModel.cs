using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the Waveform Index Array node drawing
    /// </summary>
    internal class WaveformIndexArrayViewModel : NodeViewModel
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformIndexArrayViewModel" /> class.
        /// </summary>
        /// <param name="model">Node model</param>
        public WaveformIndexArrayViewModel(WaveformIndexArray model) : base(model)
        {
        }

        /// <inheritdoc cref="NodeViewModel.RenderData"/>
        public override IEnumerable<RenderData> RenderData
        {
            get 
            {
                // The rectangle comes first so it sits under the IndexArray glyph, which is shared
                // with the plain array node image.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IndexArray") };
            }
        }
    }
}
