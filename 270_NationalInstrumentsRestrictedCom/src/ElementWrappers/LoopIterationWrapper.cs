using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// API to access the properties and methods of the LoopIteration as ContentWrapper.
    /// </summary>
    public class LoopIterationWrapper : StructureBuiltInWrapper
    {
        /// <summary>
        /// The constructor of LoopIterationWrapper.
        /// </summary>
        /// <param name="loopIteration">The LoopIteration structure represented by the LoopIterationWrapper.</param>
        /// <param name="owner">The owner of the LoopIterationWrapper.</param>
        public LoopIterationWrapper(LoopIteration loopIteration, ContentWrapper owner) : base(loopIteration, owner)
        {
            // The key is the type's full name, which is identical for every LoopIteration. Any two
            // loop iterations therefore share a match key, whatever their other state.
            MatchKey = typeof (LoopIteration).ToString();
        }
    }
}
