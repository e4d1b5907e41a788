using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Function node view model for the WaveformComplexToRealImaginary node shown in the Diagram.
    /// </summary>
    public class WaveformComplexToRealImaginaryViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of WaveformComplexToRealImaginaryViewModel.
        /// </summary>
        /// <param name="model">The model associated with this view model.</param>
        public WaveformComplexToRealImaginaryViewModel(WaveformComplexToRealImaginary model) :
            base(model)
        {
        }

        /// <summary>
        /// An override of how the node's background image is selected.
        /// </summary>
        public override IEnumerable<NationalInstruments.Core.RenderData> RenderData
        {
            get
            {
                // This node uses the rectangle shape, unlike the bullet used by the other waveform
                // conversions, and the shape is yielded before the image so the image draws on
                // top.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ComplexToReIm")
                };
            }
        }
    }
}
