using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Class containing the graphical representation of the Message Link To Endpoint element.
    /// </summary>
    internal sealed class MessageLinkToEndpointViewModel : NodeViewModel
    {
        #region Member Fields

        /// <summary>
        /// Created on first access to Content and reused afterwards.
        /// </summary>
        private System.Windows.Controls.TextBlock _textBlock;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">the element</param>
        public MessageLinkToEndpointViewModel(MessageLinkToEndpoint element) : base(element)
        {
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The render data for the element
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The background rectangle is yielded before the icon image.
                yield return StockAssets.GetPrimitiveRectangle(this);
                // The path is resolved relative to DataCommsResource, so moving or renaming the
                // image needs this string changed too.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/MessageLinkToEndpoint") };
            }
        }

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>
        /// The element's primary content.
        /// </value>
        public override object Content
        {
            get
            {
                // Built once and cached, so every read returns the same TextBlock; the line breaks
                // split the label over three lines.
                return _textBlock ?? (_textBlock = CreateTextBlockContent("Link\nMessage\nEndpoint"));
            }
        }
        #endregion
    }
}
