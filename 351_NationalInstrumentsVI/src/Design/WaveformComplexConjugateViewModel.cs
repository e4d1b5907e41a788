using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model for a waveform complex to conjugate node.
    /// </summary>
    public class WaveformComplexConjugateViewModel : NodeViewModel
    {
        /// <summary>
        /// Create a new WaveformComplexConjugateViewModel instance.
        /// </summary>
        /// <param name="model">The WaveformComplexConjugate model element.</param>
        public WaveformComplexConjugateViewModel(WaveformComplexConjugate model) : base(model)
        {
        }

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Yields the triangle shape first, then the complex-conjugate glyph drawn on top of
            // it.
            get
            {
                yield return StockAssets.GetPrimitiveTriangle(this);
                // The icon resource lives with the MocCommon resources, not in this assembly.
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ComplexConjugate") };
            }
        }
    }
}
