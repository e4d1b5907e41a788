/*
 * Gives the Waveform Multiply node its look by overriding RenderData for the diagram and IconData
 * for the icon. Each sequence yields a triangle and then the Waveform_Multiply image resolved
 * against MocCommonResource, in that order. The class adds no fields and passes the model
 * unchanged to NodeViewModel.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the Waveform Multiply node drawing
    /// </summary>
    public class WaveformMultiplyViewModel : NodeViewModel
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformMultiplyViewModel" /> class.
        /// </summary>
        /// <param name="model">Node model</param>
        public WaveformMultiplyViewModel(WaveformMultiply model) : base(model)
        {
        }

        /// <inheritdoc cref="NodeViewModel.RenderData"/>
        public override IEnumerable<RenderData> RenderData
        {
            // Because this getter uses yield return, its body runs on each enumeration rather than
            // once.
            get 
            {
                // The diagram background comes from MocCommonResource's error-background triangle,
                // while the icon uses StockAssets.GetPrimitiveTriangle.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Multiply") };                
            }
        }

        /// <inheritdoc cref="NodeViewModel.IconData"/>
        public override IEnumerable<NineGridData> IconData
        {
            get { 
               yield return StockAssets.GetPrimitiveTriangle(this);
               // This is the same image path as in RenderData, so both must be changed together.
               yield return new ViewModelIconData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Multiply") };
            }
        }
    }
}
