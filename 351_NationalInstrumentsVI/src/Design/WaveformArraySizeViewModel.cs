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
    /// ViewModel for the Waveform Array Size node drawing
    /// </summary>
    internal class WaveformArraySizeViewModel : NodeViewModel
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformArraySizeViewModel" /> class.
        /// </summary>
        /// <param name="model">Node model</param>
        public WaveformArraySizeViewModel(WaveformArraySize model) : base(model)
        {
        }

        /// <inheritdoc cref="NodeViewModel.RenderData"/>
        public override IEnumerable<RenderData> RenderData
        {
            get 
            {
                // The background shape must come before the image because later entries are drawn
                // on top.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ArraySize") };
            }
        }
    }
}
