/*
 * Builds the drawing for a Waveform Add node from two overridden NodeViewModel sequences:
 * RenderData for the node on the diagram and IconData for its icon. Each yields a triangle shape
 * first and then the Waveform_Add image, resolved against MocCommonResource. The class keeps no
 * state of its own.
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
    /// ViewModel for the Waveform Add node drawing
    /// </summary>
    public class WaveformAddViewModel : NodeViewModel
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformAddViewModel" /> class.
        /// </summary>
        /// <param name="model">Node model</param>
        public WaveformAddViewModel(WaveformAdd model) : base(model)
        {
        }

        /// <inheritdoc cref="NodeViewModel.RenderData"/>
        public override IEnumerable<RenderData> RenderData
        {
            // As an iterator, this getter runs again on each enumeration and builds new render
            // objects every time.
            get 
            {
                // The diagram uses the error-background triangle from MocCommonResource, while
                // IconData uses the plain StockAssets triangle.
                yield return MocCommonResource.GetPrimitiveTriangleWithErrorBackground(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Add") };
            }
        }

        /// <inheritdoc cref="NodeViewModel.IconData"/>
        public override IEnumerable<NineGridData> IconData
        {
            get { 
                yield return StockAssets.GetPrimitiveTriangle(this);
                // This path must stay the same as the one in RenderData so the icon and the
                // diagram node show the same image.
                yield return new ViewModelIconData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Waveform_Add") };
            }
        }
    }
}
