/*
 * Draws the publish-stream node as a stock primitive rectangle followed by its icon. Unlike the
 * other stream view models here, it does not override Content and so sets no text label.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal sealed class StreamPublishViewModel : NationalInstruments.Design.NodeViewModel
    {
		public StreamPublishViewModel(NationalInstruments.Restricted.DataComms.VI.SourceModel.StreamPublish element)
			: base((NationalInstruments.SourceModel.Node)element)
		{
		}
		
		/// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<RenderData> RenderData
        {
            get
            {
                // Both render items come from a lazy iterator, so each enumeration of RenderData
                // builds them again.
                yield return StockAssets.GetPrimitiveRectangle(this);

                yield return new ViewModelImageData(this)
                {
                    ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.DataComms.DataCommsResource), "VI/Design/Resources/StreamPublish")
                };
            }
        }
	}
}
