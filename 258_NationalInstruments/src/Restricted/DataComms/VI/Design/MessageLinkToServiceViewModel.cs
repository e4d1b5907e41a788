using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Class containing the graphical representation of the Message Link To Service element.
    /// </summary>
    internal sealed class MessageLinkToServiceViewModel : NodeViewModel
    {
        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">the element</param>
        public MessageLinkToServiceViewModel(MessageLinkToService element) : base(element)
        {
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The render data for the element
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // No Content override here, so no text label is built; the node is only the rectangle
            // and the icon.
            get
            {
                yield return StockAssets.GetPrimitiveRectangle(this);
                // The path is resolved relative to DataCommsResource, so renaming or moving the
                // image needs this string updated.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/MessageLinkToService") };
            }
        }

        #endregion
    }
}
