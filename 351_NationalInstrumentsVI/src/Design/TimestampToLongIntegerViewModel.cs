using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Function node view model for the TimestampToLongInteger node shown in the Diagram.
    /// </summary>
    public class TimestampToLongIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of TimestampToLongIntegerViewModel.
        /// </summary>
        /// <param name="model">The model associated with this view model.</param>
        public TimestampToLongIntegerViewModel(TimestampToSigned32BitInteger model) :
            base(model)
        {
        }

        /// <summary>
        /// An override of how the node's background image is selected.
        /// </summary>
        public override IEnumerable<NationalInstruments.Core.RenderData> RenderData
        {
            get
            {
                // The bullet shape is yielded first so that the node image is drawn over it.
                yield return StockAssets.GetPrimitiveBullet(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToLongInteger")
                };
            }
        }
    }
}
