using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.Comparison.VICompare.Tests
{
    public class UnplacedItemsResultsSorterTests
    {
        /// <summary>A VI with the given number of increments on its block diagram and one unplaced diagram item.</summary>
        private static VirtualInstrument CreateVI(CompositionHost host, int placed, Node unplaced)
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                for (var i = 0; i < placed; i++)
                {
                    vi.BlockDiagram.AddNode(Increment.Create(ElementCreateInfo.ForNew));
                }
                vi.DiagramUnplacedItems.AddChild(unplaced);
            });
            return vi;
        }

        /// <summary>0: a placed change; 1: a change whose target is unplaced; 2: an unplaced item of the source side only.</summary>
        private static int Kind(OneSideGroupViewModel group)
        {
            var result = group.ObjectResults[0].ObjectResult.CompareResult;
            return result.Target?.Owner?.Element is DiagramUnplacedItems ? 1
                : result.Target == null && result.Source?.Owner?.Element is DiagramUnplacedItems ? 2 : 0;
        }

        [Fact]
        public void TheCompareWindowListsPlacedChangesThenUnplacedChangesThenUnplacedItemsOfTheSourceOnly()
        {
            // The result view models read each element's documentation through the host's resource manager.
            var host = VICompareEngineTests.CreateHost(typeof(AssemblyResourceManager));
            var engine = new VICompareEngineType().CreateDefinitionCompareEngine();
            var result = engine.CompareDefinitions(
                engine.CreateFullContentInformationFromDefinition(CreateVI(host, 2, Increment.Create(ElementCreateInfo.ForNew)), host),
                engine.CreateFullContentInformationFromDefinition(CreateVI(host, 1, WhileLoop.Create(ElementCreateInfo.ForNew)), host));
            // The compare document's constructor only binds its shortcut keys, which the test-only WPF stand-in can't make (no
            // KeyBinding(ICommand, KeyGesture)): the sorter reads only the document's kind and last active editor (none here).
            var document = (CompareDocument)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CompareDocument));
            // Each result group as the compare window shows it on the source side, given in the reverse of the sorted order.
            var groups = result.ResultGroups.Select((group, index) =>
            {
                var grouped = new GroupedResultViewModel(null, index, group, document);
                var source = new OneSideGroupViewModel(grouped, CompareSide.Source, false, null, document);
                source.CreateObjectViewModel(new OneSideGroupViewModel(grouped, CompareSide.Target, false, null, document), null, null);
                return source;
            }).Where(group => group.ObjectResults.Count == 1).OrderByDescending(Kind).ToList();
            Assert.Equal(new[] { 0, 1, 2 }, groups.Select(Kind).Distinct().OrderBy(kind => kind));

            var sorted = new UnplacedItemsResultsSorter().SortResults(document, groups.ToList(), null, null);

            Assert.Equal(groups.Select(Kind).OrderBy(kind => kind), sorted.Select(Kind));
            // With a block diagram as the root but no compare editor active yet, the unplaced results stay in their given order.
            var root = VirtualInstrument.Create(new ElementCreateInfo(host)).BlockDiagram;
            Assert.Equal(sorted, new UnplacedItemsResultsSorter().SortResults(document, groups.ToList(), null, root));
            // Another document keeps the given order.
            Assert.Equal(groups, new UnplacedItemsResultsSorter().SortResults(null, groups, null, null));
        }
    }
}
