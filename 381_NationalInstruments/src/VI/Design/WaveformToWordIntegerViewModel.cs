/*
 * Draws the waveform-to-word-integer primitive as the stock bullet shape with the ToWordInteger
 * glyph from the shared MocCommon resources yielded after it, on top. The class is internal and
 * its constructor only passes the model to NodeViewModel.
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
    /// WaveformToWordInteger view model. 
    /// </summary>
    internal class WaveformToWordIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor for WaveformToWordInteger.
        /// </summary>
        /// <param name="model">Model of WaveformToWordInteger.</param>
        public WaveformToWordIntegerViewModel(WaveformToWordInteger model)
                : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return StockAssets.GetPrimitiveBullet(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToWordInteger"),
                };
            }
        }
    }
}
