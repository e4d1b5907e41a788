/*
 * Both tests build a VI that holds one case structure inside a top-level transaction, then edit
 * its first case diagram. One test duplicates the case and checks that the copy lands directly
 * after the original with its own increment node, while the original keeps its one. The other test
 * sets the case's pattern to its current value and then to a different one, and checks the boolean
 * each call returns.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The case structure editor's duplicate-case command, through the case structure of a VI made through 351's model.
    /// </summary>
    public class StackedStructureTests
    {
        [Fact]
        public void DuplicatingACaseInsertsACopyOfItsContentsRightAfterIt()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(CaseStructure), typeof(CaseDiagram), typeof(CaseSelector));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var caseStructure = CaseStructure.Create();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(caseStructure);
                // An increment node in the first case gives the duplicate some content to copy.
                caseStructure.NestedDiagrams.OfType<CaseDiagram>().First().AddNode(Increment.Create(ElementCreateInfo.ForNew));
            });
            var original = caseStructure.NestedDiagrams.OfType<CaseDiagram>().First();
            int count = caseStructure.NestedDiagrams.Count();

            CaseDiagram copy = null;
            // The copy is captured from inside the transaction lambda so it can be found among the
            // cases afterwards.
            file.TransactionManager.TransactTopLevel("Duplicate", TransactionPurpose.User, () => copy = original.DuplicateCase());

            var cases = caseStructure.NestedDiagrams.OfType<CaseDiagram>().ToList();
            Assert.Equal(count + 1, cases.Count);
            // The copy sits at the index right after the original, not at the end of the list.
            Assert.Same(copy, cases[cases.IndexOf(original) + 1]);
            Assert.Single(copy.Nodes.OfType<Increment>());
            Assert.Single(original.Nodes.OfType<Increment>());
        }

        [Fact]
        public void EditingACasePatternReportsWhetherTheCaseChanged()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(CaseStructure), typeof(CaseDiagram), typeof(CaseSelector));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var caseStructure = CaseStructure.Create();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(caseStructure));
            var firstCase = caseStructure.NestedDiagrams.OfType<CaseDiagram>().First();
            string pattern = firstCase.Pattern;

            // Both flags start at the opposite of the expected result, so each assertion proves
            // the call wrote it.
            bool unchanged = true, changed = false;
            file.TransactionManager.TransactTopLevel("Edit", TransactionPurpose.User, () => unchanged = firstCase.SetAndNormalizePattern(pattern));
            // Picks a pattern that surely differs from the current one: False when it is True,
            // otherwise True.
            file.TransactionManager.TransactTopLevel("Edit", TransactionPurpose.User, () => changed = firstCase.SetAndNormalizePattern(pattern == "True" ? "False" : "True"));

            // Setting the same pattern again returns false, meaning nothing changed.
            Assert.False(unchanged);
            Assert.True(changed);
            Assert.NotEqual(pattern, firstCase.Pattern);
        }
    }
}
