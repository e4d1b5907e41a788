using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.VI.Design;
using NationalInstruments.DataComms.VI.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// View Model for the MessageConfigureAndCreateEndpoint node.
    /// </summary>
    internal sealed class MessageConfigureAndCreateEndpointViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageConfigureAndCreateEndpointViewModel"/> class.
        /// </summary>
        ///
        /// <param name="element">
        /// The model element producing this view model.
        /// </param>
        public MessageConfigureAndCreateEndpointViewModel(MessageConfigureAndCreateEndpoint element) : base(element)
        {
        }

        /// <summary>
        /// Gets a collection of data items that to be rendered in a VI Diagram controls.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Built with yield, so a new ViewModelImageData is created each time the sequence is
            // enumerated.
            get
            {
                // The rectangle comes before the image in the sequence. The image path is resolved
                // against the assembly holding DataCommsResource.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/MessageConfigureAndCreateEndpoint")
                };
            }
        }
    }
}
