using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel.Copying;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that derives from NodeViewModel for WaveformReplaceArraySubset
    /// </summary>
    internal class WaveformReplaceArraySubsetViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformReplaceArraySubsetViewModel"/> class.
        /// </summary>
        /// <param name="model">Reference to the model.</param>
        public WaveformReplaceArraySubsetViewModel(WaveformReplaceArraySubset model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // Unlike the other waveform math nodes, this one uses the rectangular primitive frame
            // rather than the triangle, and then draws the replace array subset glyph over that
            // frame.
            get
            {
                // draw primitive square
                yield return StockAssets.GetPrimitiveRectangle(this);
                // draw icon for replace array subset
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ReplaceArraySubset")
                };
            }
        }
    }
}
