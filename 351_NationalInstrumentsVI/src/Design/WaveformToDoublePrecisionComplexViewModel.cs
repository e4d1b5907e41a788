using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the WaveformToDoublePrecisionComplex block diagram element.
    /// </summary>
    internal class WaveformToDoublePrecisionComplexViewModel : NodeViewModel
    {
        /// <summary>
        /// Create a new WaveformToDoublePrecisionComplexViewModel instance.
        /// </summary>
        /// <param name="model">The WaveformToDoublePrecisionComplex model element.</param>
        public WaveformToDoublePrecisionComplexViewModel(WaveformToDoublePrecisionComplex model) : base(model)
        {
        }

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // The bullet shape is shared by all the conversion nodes. Only the glyph yielded next
            // tells the complex target type apart.
            get
            {
                yield return StockAssets.GetPrimitiveBullet(this);
                // The resource path has to match an existing MocCommon node image.
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ToDoublePrecisionComplex") };
            }
        }
    }
}
