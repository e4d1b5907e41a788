using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the WaveformComplexToRealAndImaginary node
    /// </summary>
    public class WaveformComplexToRealAndImaginaryViewModel : NodeViewModel
    {
        /// <summary>
        /// ViewModel constructor
        /// </summary>
        /// <param name="model">Model to associate this ViewModel with</param>
        public WaveformComplexToRealAndImaginaryViewModel(WaveformComplexToRealAndImaginary model) : base(model)
        {
        }

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Uses the rectangle shape, as the polar node does. The glyph is yielded second so it
            // draws over the shape.
            get
            {
                yield return StockAssets.GetPrimitiveRectangle(this);
                // The resource path has to match an existing MocCommon node image.
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ComplexToRealAndImaginary") };
            }
        }
    }
}
