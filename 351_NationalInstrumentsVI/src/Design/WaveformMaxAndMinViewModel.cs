using  NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Max And Min
    /// </summary>
    internal class WaveformMaxAndMinViewModel : NodeViewModel
    {
        #region Construction
        /// <summary>
        /// WaveformMaxAndMinViewModel constructor
        /// </summary>
        /// <param name="model"></param>
        public WaveformMaxAndMinViewModel(WaveformMaxAndMin model)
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
                // The primitive rectangle is yielded first so that the Max And Min icon paints
                // over it.
                yield return StockAssets.GetPrimitiveRectangle(this);
                // This icon is fixed and does not depend on any model property, so the node always
                // looks the same.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MaxAndMin") };
            }
        }
        #endregion
    }
}
