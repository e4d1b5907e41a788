/*
 * Wraps a FlatSequence element for comparison, passing it and its owner straight to
 * StructureWrapper, which supplies all its behavior.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    public class FlatSequenceWrapper : StructureWrapper
    {
        public FlatSequenceWrapper(FlatSequence flatSequence, ContentWrapper ownerWrapper) : base(flatSequence, ownerWrapper)
        {
        }
    }
}
