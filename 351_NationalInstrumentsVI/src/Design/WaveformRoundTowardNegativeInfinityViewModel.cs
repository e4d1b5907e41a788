using System.Collections.Generic;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted;
using NationalInstruments.Design; 
using NationalInstruments.SourceModel; 
using NationalInstruments.Core; 

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Round Toward Negative Infinity
    /// </summary>
    internal class WaveformRoundTowardNegativeInfinityViewModel : NodeViewModel
    {
        #region Construction
        /// <summary>
        /// WaveformRoundTowardNegativeInfinityViewModel constructor
        /// </summary>
        /// <param name="model"></param>
        public WaveformRoundTowardNegativeInfinityViewModel(WaveformRoundTowardNegativeInfinity model)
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
                // The stock triangle is yielded first as the background, and the icon paints over
                // it.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                // This icon is fixed and does not depend on any model property.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RoundTowardNegativeInfinity") };
            }
        }
       #endregion
    }
}
