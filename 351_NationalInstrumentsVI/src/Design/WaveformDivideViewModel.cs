/*
 * Supplies the Waveform Divide node's appearance through RenderData for the diagram and IconData
 * for the icon. Both sequences yield a triangle followed by the Waveform_Divide image resolved
 * against MocCommonResource. The wrapped model goes straight to the base constructor.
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
    /// ViewModel for the Waveform Divide node drawing
    /// </summary>
    public class WaveformDivideViewModel : NodeViewModel
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformDivideViewModel" /> class.
        /// </summary>
        /// <param name="model">Node model</param>
        public WaveformDivideViewModel(WaveformDivide model) : base(model)
        {
        }

        /// <inheritdoc cref="NodeViewModel.RenderData"/>
        public override IEnumerable<RenderData> RenderData
        {
            // Each read re-enumerates this iterator, so new shape and image objects are created on
            // every pass.
            get 
            {
                // The triangle is the error-background variant here, unlike the StockAssets
                // triangle yielded for the icon.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Divide") };                
            }
        }

        /// <inheritdoc cref="NodeViewModel.IconData"/>
        public override IEnumerable<NineGridData> IconData
        {
            get { 
               yield return StockAssets.GetPrimitiveTriangle(this);
               // This resource path repeats the one in RenderData, so renaming the image means
               // editing both places.
               yield return new ViewModelIconData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Divide") };
            }
        }
    }
}
