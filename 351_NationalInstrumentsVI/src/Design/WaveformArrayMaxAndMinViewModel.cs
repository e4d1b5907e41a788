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
    /// ViewModel for the Waveform Array Max And Min node drawing
    /// </summary>
    public class WaveformArrayMaxAndMinViewModel : NodeViewModel
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformArrayMaxAndMinViewModel" /> class.
        /// </summary>
        /// <param name="model">Node model</param>
        public WaveformArrayMaxAndMinViewModel(WaveformArrayMaxAndMin model) : base(model)
        {
        }

        /// <inheritdoc cref="NodeViewModel.RenderData"/>
        public override IEnumerable<RenderData> RenderData
        {
            get 
            {
                // The rectangle background is yielded first so the array glyph is drawn over it;
                // this node has no separate icon data.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ArrayMaxAndMin") };                
            }
        }
    }
}
