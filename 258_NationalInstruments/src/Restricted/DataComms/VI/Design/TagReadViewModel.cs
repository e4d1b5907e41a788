/*
 * Gives a tag read node its diagram look: a primitive rectangle, then the node's image, and
 * nothing else beyond the base view model.
 */
using NationalInstruments.DataComms;
using NationalInstruments.SourceModel;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal sealed class TagReadViewModel : NodeViewModel
    {
        public TagReadViewModel(TagRead element) : base(element)
        { }

        public override System.Collections.Generic.IEnumerable<RenderData> RenderData
        {
            get
            {
                // Because this is an iterator, the rectangle and image data are recreated on each
                // enumeration, rectangle first.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/TagRead")
                };
            }
        }
    }
}
