/*
 * Builds a VI with a case structure whose Int32 selector has the ranges up to -5 and -4 to -2 and
 * no default frame. It runs the semantic analysis and expects the missing-range message on the
 * structure. The two ranges cover every value up to -2 and nothing above it, so -1 and greater
 * fall in a gap.
 */
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using DataRange = NationalInstruments.SourceModel.Modeling.DataRange;

namespace NationalInstruments.LabVIEW.SemanticAnalysis.Tests
{
    /// <summary>
    /// The gap check of a signed case selector's ranges.
    /// </summary>
    public class CaseSelectorRangeTests
    {
        [Fact]
        public void SignedRangesEndingBelowZeroWithoutADefaultAreAGap()
        {
            var vi = VirtualInstrument.Create();
            var caseStructure = CaseStructure.Create(vi.BlockDiagram);
            caseStructure.CreateDiagram();
            Constant.Create(vi.BlockDiagram, 1, BuiltinDataType.Int32).OutputTerminal.WireTo(caseStructure.Selector.GetOuterTerminal(0));
            // A range unbounded below that ends at -5, so it takes every value from Int32's
            // minimum up to -5.
            caseStructure.Selector.CreateRange(0, DataRange.CreateNegativelyUnboundedRange(-5));
            caseStructure.Selector.CreateRange(1, DataRange.CreateBoundedRange(-4, -2));
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            analyzer.CheckSemantics();

            Assert.Contains(StructureSpecificUserMessages.CaseMissingRangeValueAndNoDefaultDiagram, analyzer.GetNodeUserMessages(caseStructure).Messages);
        }
    }
}
