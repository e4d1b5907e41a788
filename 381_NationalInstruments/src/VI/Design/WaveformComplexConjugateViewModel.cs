/*
 * Draws the complex conjugate waveform primitive: the render list is the stock primitive triangle
 * followed by the ComplexConjugate glyph from the shared MocCommon resources, yielded after the
 * shape so it sits on top. The constructor only forwards the model, and everything else comes from
 * NodeViewModel.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class defines view model for ComplexConjugate primitive.
    /// </summary>
    public class WaveformComplexConjugateViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor for ComplexConjugate.
        /// </summary>
        /// <param name="model">Model of the ComplexConjugate primitive.</param>
        public WaveformComplexConjugateViewModel(WaveformComplexConjugate model)
                : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return StockAssets.GetPrimitiveTriangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ComplexConjugate"),
                };
            }
        }
    }
}
