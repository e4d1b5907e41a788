/*
 * Gives a stream write-single-element node its diagram look: a primitive rectangle, then the
 * node's image. Content adds a three-line "Write Single Element" label that is created on first
 * request and cached.
 */
using NationalInstruments.DataComms;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class StreamWriteSingleElementViewModel : NodeViewModel
    {
        /// <summary>
        /// Created by the first Content read; from then on that single TextBlock is returned, since
        /// nothing resets it.
        /// </summary>
        private TextBlock _textBlock;

        public StreamWriteSingleElementViewModel(StreamWriteSingleElement element) : base(element)
        { }

        public override System.Collections.Generic.IEnumerable<RenderData> RenderData
        {
            get
            {
                // The iterator rebuilds both render items on every enumeration and always yields
                // the rectangle before the image.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/StreamWriteSingleElement")
                };
            }
        }

        public override object Content
        {
            get
            {
                if (_textBlock == null)
                    _textBlock = CreateTextBlockContent("Write\nSingle\nElement");
                return _textBlock;
            }
        }
    }
}
