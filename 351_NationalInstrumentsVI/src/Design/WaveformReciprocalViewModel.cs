using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Reciprocal
    /// </summary>
    internal class WaveformReciprocalViewModel : NodeViewModel
    {
        #region Construction
        /// <summary>
        /// WaveformReciprocalViewModel constructor
        /// </summary>
        /// <param name="model"></param>
        public WaveformReciprocalViewModel(WaveformReciprocal model)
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
                // The stock triangle is yielded first as the background, and the Reciprocal icon
                // paints over it.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                // This icon is fixed and does not depend on any model property.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Reciprocal") };
            }
        }
        #endregion
    }
}
