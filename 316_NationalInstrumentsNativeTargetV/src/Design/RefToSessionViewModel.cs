using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.VI.Design
{
    /// <summary>
    /// This class has all the view model code for the RefToSession SubVI that had an intentionally vague prompt (So we won't cover plurals)
    /// </summary>
    class RefToSessionViewModel : NodeViewModel
    {
        public RefToSessionViewModel(RefToSession model)
            : base(model)
        {
            
        }

        /// <summary>
        /// We just want a blank square since these ways of referring to things are deprecated
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Renders only a plain rectangle, with no icon or glyph.
                yield return StockAssets.GetPrimitiveRectangle(this);
            }
        }
    }
}
