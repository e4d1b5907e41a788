using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Replace Array Subset
    /// </summary>
    internal class WaveformReplaceArraySubsetViewModel : NodeViewModel
    {
        #region Construction
        /// <summary>
        /// WaveformReplaceArraySubsetViewModel constructor
        /// </summary>
        /// <param name="model"></param>
        public WaveformReplaceArraySubsetViewModel(WaveformReplaceArraySubset model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the paint data used by the render subsystem to paint this view model in the UI.
        /// This includes all layers that this element owns.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The primitive rectangle is yielded first, and the icon paints over it.
                yield return StockAssets.GetPrimitiveRectangle(this);
                // This icon is fixed and does not depend on any model property.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ReplaceArraySubset") };
            }
        }
        #endregion
    }
}
