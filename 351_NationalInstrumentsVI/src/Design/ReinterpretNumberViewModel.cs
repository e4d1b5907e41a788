/*
 * Renders the reinterpret number node as a sequence of two render entries. The stock short
 * primitive rectangle comes first, followed by the node image from the MocCommon resources.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the reinterpret number node
    /// </summary>
    public class ReinterpretNumberViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Reinterpret number model</param>
        public ReinterpretNumberViewModel(ReinterpretNumber model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The stock rectangle is yielded before the image, so it is always the first entry
                // in the sequence.
                yield return StockAssets.GetPrimitiveShortRectangle(this);

                // The image is resolved against the MocCommonResource type, not against this view
                // model.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ReinterpretNumber")
                };
            }
        }
    }
}
