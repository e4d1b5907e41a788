using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the WaveformIncrement node
    /// </summary>
    internal class WaveformIncrementViewModel : NodeViewModel
    {
        /// <summary>
        /// ViewModel constructor
        /// </summary>
        /// <param name="model">Model to associate this ViewModel with</param>
        public WaveformIncrementViewModel(WaveformIncrement model) : base(model)
        {
        }

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // The triangle is loaded here straight from the platform resource path rather than
            // through StockAssets. It is yielded first so the increment glyph draws on top of it.
            get
            {
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                // The resource path has to match an existing MocCommon node image.
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/Increment") };
            }
        }
    }
}
