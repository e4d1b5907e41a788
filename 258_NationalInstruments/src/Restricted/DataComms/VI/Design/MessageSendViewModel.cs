using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// The <see cref="MessageSendViewModel"/> class.
    /// </summary>
    internal sealed class MessageSendViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">the element</param>
        public MessageSendViewModel(MessageSend element) : base(element)
        {
        }

        /// <summary>
        /// The render data for the element
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // No Content override here, so no text label is built; the node shows only the
            // rectangle and the icon.
            get
            {
                yield return StockAssets.GetPrimitiveRectangle(this);
                // The path is resolved relative to DataCommsResource and must match the image's
                // resource location.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/MessageSend") };
            }
        }
    }
}
