using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="TimeStampToUnsignedQuadInteger"/> <br/>
    /// Separated out into its own file to match the rest of VI model assets for this time (e.g., <see cref="TimeStampToUnsignedQuadInteger"/>).
    /// </summary>
    public class TimestampToUnsignedQuadIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TimestampToUnsignedQuadIntegerViewModel"/>.
        /// </summary>
        public TimestampToUnsignedQuadIntegerViewModel(TimestampToUnsigned64BitInteger model) : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The primitive bullet is yielded first, and the node image after it, so the image
                // renders over the bullet.
                yield return StockAssets.GetPrimitiveBullet(this);
                yield return new ViewModelImageData(this)
                { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToUnsignedQuadInteger") };
            }
        }
    }
}
