using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the WaveformToSigned16BitInteger block diagram element.
    /// </summary>
    internal class WaveformToSigned16BitIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Create a new WaveformToSigned16BitIntegerViewModel instance.
        /// </summary>
        /// <param name="model">The WaveformToSigned16BitInteger model element.</param>
        public WaveformToSigned16BitIntegerViewModel(WaveformToSigned16BitInteger model) : base(model)
        {
        }

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // The bullet shape is shared by all the conversion nodes. Only the glyph yielded next
            // tells the target type apart.
            get
            {
                yield return StockAssets.GetPrimitiveBullet(this);
                // The resource path has to match an existing MocCommon node image.
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ToSigned16BitInteger") };
            }
        }
    }
}
