using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="TimeStampToQuadInteger"/> <br/>
    /// Separated out into its own file to match the rest of VI model assets for this time (e.g., <see cref="TimeStampToQuadInteger"/>).
    /// </summary>
    public class TimestampToQuadIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TimestampToQuadIntegerViewModel"/>.
        /// </summary>
        public TimestampToQuadIntegerViewModel(TimestampToSigned64BitInteger model) : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The primitive bullet is yielded first so the node image is drawn on top of it.
                yield return StockAssets.GetPrimitiveBullet(this);
                yield return new ViewModelImageData(this)
                { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToQuadInteger") };
            }
        }
    }
}
