/*
 * Draws the Waveform Subtract node with two overridden sequences: RenderData on the diagram and
 * IconData for the icon. Both yield a triangle shape and then the Waveform_Subtract image resolved
 * against MocCommonResource. Apart from these overrides, the class only hands the model to the
 * NodeViewModel constructor.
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
    /// ViewModel for the Waveform Subtract node drawing
    /// </summary>
    public class WaveformSubtractViewModel : NodeViewModel
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformSubtractViewModel" /> class.
        /// </summary>
        /// <param name="model">Node model</param>
        public WaveformSubtractViewModel(WaveformSubtract model) : base(model)
        {
        }

        /// <inheritdoc cref="NodeViewModel.RenderData"/>
        public override IEnumerable<RenderData> RenderData
        {
            // This iterator creates fresh render objects each time the sequence is enumerated.
            get 
            {
                // The diagram triangle here is the error-background version, which differs from
                // the plain StockAssets triangle used in IconData.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Subtract") };                
            }
        }

        /// <inheritdoc cref="NodeViewModel.IconData"/>
        public override IEnumerable<NineGridData> IconData
        {
            get { 
               yield return StockAssets.GetPrimitiveTriangle(this);
               // The icon repeats the RenderData image path, so a renamed resource must be updated
               // in both getters.
               yield return new ViewModelIconData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Subtract") };
            }
        }
    }
}
