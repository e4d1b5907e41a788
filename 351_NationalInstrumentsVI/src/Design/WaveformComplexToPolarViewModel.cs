using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model for a waveform complex to polar node.
    /// </summary>
    public class WaveformComplexToPolarViewModel : NodeViewModel
    {
        /// <summary>
        /// Create a new WaveformComplexToPolarViewModel instance.
        /// </summary>
        /// <param name="model">The WaveformComplexToPolar model element.</param>
        public WaveformComplexToPolarViewModel(WaveformComplexToPolar model) : base(model)
        {
        }

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Unlike the conjugate node, this node uses the rectangle shape. The polar glyph is
            // yielded after it so it is drawn on top.
            get
            {
                yield return StockAssets.GetPrimitiveRectangle(this);
                // The resource path has to match an existing MocCommon node image.
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ComplexToPolar") };
            }
        }
    }
}
