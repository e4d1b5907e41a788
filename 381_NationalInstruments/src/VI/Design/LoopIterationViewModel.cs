using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.ComponentModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// For each loop iteration, the loop iteration terminal outputs the current number of completed iterations.
    /// </summary>
    public sealed class LoopIterationViewModel : LoopBuiltInViewModel
    {
        /// <summary>
        /// Initializes a new instance of the LoopIterationViewModel class.
        /// </summary>
        /// <param name="element">Element on which to base the view model.</param>
        public LoopIterationViewModel(LoopIteration element) : base(element)
        { }

        /// <summary>
        /// Gets the Loop containing this BuiltIn instance
        /// </summary>
        public override Loop Loop => LoopIteration.Loop;

        /// <summary>
        /// Gets the underlying loop.iteration instance.
        /// </summary>
        public LoopIteration LoopIteration => (LoopIteration)Element;

        /// <summary>
        /// Gets the set of shape instructions that comprise this icon.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Being an iterator, this builds new render data on every enumeration, never a cached
            // list.
            get
            {
                // Order matters: RenderData is drawn in sequence, so the light rectangle is
                // yielded first as the background and the iteration icon after it lands on top.
                yield return StockAssets.GetLightPrimitiveRectangle(this);
                // The icon is looked up by its resource path in the assembly holding
                // MocCommonResource, so renaming or moving that image breaks this lookup.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), @"Resources/Diagram/StructureTerminals/IterationTerminal") };
            }
        }
    }
}
