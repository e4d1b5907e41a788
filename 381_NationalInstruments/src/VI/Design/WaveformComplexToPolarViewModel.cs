/*
 * Draws the complex-to-polar waveform primitive as the stock primitive rectangle with the
 * ComplexToPolar glyph from the shared MocCommon resources yielded after it, so the glyph sits on
 * the shape. The constructor only passes the model to the base, which supplies everything else.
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
    /// The WaveformComplexToPolar view model.
    /// </summary>
    public class WaveformComplexToPolarViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor for WaveformComplexToPolar
        /// </summary>
        /// <param name="model">Model of the primitive</param>
        public WaveformComplexToPolarViewModel(WaveformComplexToPolar model)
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
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ComplexToPolar"),
                };
            }
        }
    }
}
