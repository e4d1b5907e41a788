using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Class containing the graphical representation of the Message Destroy Endpoint element.
    /// </summary>
    internal sealed class MessageDestroyEndpointViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">the element</param>
        public MessageDestroyEndpointViewModel(MessageDestroyEndpoint element) : base(element)
        {
        }

        /// <summary>
        /// The render data for the element
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // There is no Content override here, so unlike the create and configure endpoint nodes
            // no text label is built; only the rectangle and icon are produced.
            get
            {
                yield return StockAssets.GetPrimitiveRectangle(this);
                // The path is resolved relative to DataCommsResource and must match the image's
                // resource location.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/MessageDestroyEndpoint") };
            }
        }
    }
}
