using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the WaveformToSigned8BitInteger block diagram element.
    /// </summary>
    internal class WaveformToSigned8BitIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Create a new WaveformToSigned8BitIntegerViewModel instance.
        /// </summary>
        /// <param name="model">The WaveformToSigned8BitInteger model element.</param>
        public WaveformToSigned8BitIntegerViewModel(WaveformToSigned8BitInteger model) : base(model)
        {
        }

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // The numeric conversion nodes all share the bullet shape. The glyph is yielded after
            // it, so only the glyph tells the target type apart.
            get
            {
                yield return StockAssets.GetPrimitiveBullet(this);
                // The resource path has to match an existing MocCommon node image.
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ToSigned8BitInteger") };
            }
        }
    }
}
