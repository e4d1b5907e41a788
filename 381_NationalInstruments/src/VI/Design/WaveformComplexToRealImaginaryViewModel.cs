/*
 * Draws the complex-to-real/imaginary waveform primitive: the stock primitive rectangle comes
 * first and the ComplexToReIm glyph from the shared MocCommon resources follows, layered over it.
 * The constructor only hands the model to NodeViewModel, which provides the rest of the node
 * behavior.
 */
using System.Collections.Generic;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for ComplexToRealImaginary.
    /// </summary>
    public class WaveformComplexToRealImaginaryViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">Model for the ComplexToRealImaginary.</param>
        public WaveformComplexToRealImaginaryViewModel(WaveformComplexToRealImaginary model)
                : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ComplexToReIm"),
                };
            }
        }
    }
}
