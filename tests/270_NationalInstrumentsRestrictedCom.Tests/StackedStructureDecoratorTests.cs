/*
 * Tests how the case selector decorator lines up the cases of two compared case structures. Each
 * test builds VIs holding a case structure and fills a match set with the pairs of matched
 * structures and cases, either from the compare engine or by hand. It then wraps the structures'
 * editors in stacked structure decorators and checks the case lists and selections. The second
 * decorator is always reached through the first one's OtherSideStackedStructureViewModelDecorator
 * and only works once Initialized has been called on it.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.Comparison.VICompare.Tests
{
    public class StackedStructureDecoratorTests
    {
        /// <summary>The case structure's editor as a designer holds it: the designer hands it one view model per case.</summary>
        private sealed class DesignerCaseStructureEditor : CaseStructureEditor
        {
            private readonly List<ViewElementParentViewModel> _cases;

            public DesignerCaseStructureEditor(CaseStructure model) : base(model)
            {
                // The view models are built once, here, so cases added to the model later are not
                // listed.
                _cases = model.NestedDiagrams.Select(diagram => (ViewElementParentViewModel)new CaseDiagramViewModel((CaseDiagram)diagram)).ToList();
            }

            public override IEnumerable<ViewElementParentViewModel> NestedDiagrams => _cases;
        }

        /// <summary>A VI with a case structure of the given number of cases, each case holding as many increments as its index.</summary>
        private static CaseStructure CreateCaseStructure(CompositionHost host, int cases)
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var structure = CaseStructure.Create();
            // Every edit to the new VI is made inside one top-level transaction on its file's
            // transaction manager.
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(structure);
                // Whatever cases the new structure starts with are kept, and this loop only adds
                // cases until the count reaches cases.
                while (structure.NestedDiagrams.Count() < cases)
                {
                    structure.AddCase(CaseDiagram.Create(ElementCreateInfo.ForNew));
                }
                var diagrams = structure.NestedDiagrams.ToList();
                for (var i = 0; i < diagrams.Count; i++)
                {
                    // Case i gets i increments, so with 3 cases they hold 0, 1 and 2 increments
                    // and no two cases have the same content.
                    for (var j = 0; j < i; j++)
                    {
                        ((Diagram)diagrams[i]).AddNode(Increment.Create(ElementCreateInfo.ForNew));
                    }
                }
            });
            return structure;
        }

        [Fact]
        public void TheCaseSelectorOfTwoComparedVIsListsTheUnmatchedCaseInItsPlaceAndFollowsTheSelection()
        {
            var host = VICompareEngineTests.CreateHost(typeof(CaseStructure), typeof(CaseDiagram), typeof(CaseSelector), typeof(AssemblyResourceManager));
            var source = CreateCaseStructure(host, 3);
            // Three cases against two leaves the source's third case, the one with two increments,
            // without a counterpart.
            var target = CreateCaseStructure(host, 2);
            var engine = new VICompareEngineType().CreateDefinitionCompareEngine();
            var result = (VIDefinitionCompareResult)engine.CompareDefinitions(
                engine.CreateFullContentInformationFromDefinition(source.Definition, host),
                engine.CreateFullContentInformationFromDefinition(target.Definition, host));

            // The stacked structures and their cases the engine matched, as the case selector decorator keeps them.
            var matches = new MatchResultSet<Content>();
            foreach (var pair in result.GetMatchResultSet(DiagramWrapper.DiagramType).MatchedPairs)
            {
                // Only pairs where both sides are nested diagrams, or both are stacked structures,
                // are kept, so matched increments and wires stay out of the set.
                if ((pair.Key.Element is NestedDiagram && pair.Value.Element is NestedDiagram) || (pair.Key.Element is StackedStructure && pair.Value.Element is StackedStructure))
                {
                    matches.UpdateMatchedResult((Content)pair.Key.Element, (Content)pair.Value.Element);
                }
            }
            var sourceCases = source.NestedDiagrams.ToList();
            var targetCases = target.NestedDiagrams.ToList();
            Assert.Same(target, matches.FindMatchedItem(source));
            // The third source case is unmatched, which is the case the target must show as a
            // placeholder.
            Assert.Null(matches.FindMatchedItem(sourceCases[2]));

            // The target side's decorator comes from the source's, but it has no editor until
            // Initialized is called with one.
            var left = StackedStructureViewModelDecorator.Create(new DesignerCaseStructureEditor(source), new Dictionary<Element, ModificationType>(), null, matches, CompareSide.Source, true);
            var right = left.OtherSideStackedStructureViewModelDecorator;
            right.Initialized(new DesignerCaseStructureEditor(target), new Dictionary<Element, ModificationType>(), matches, CompareSide.Target);

            // The target lists the source's third case, which it lacks, as a placeholder after its own two.
            Assert.Equal(3, right.Diagrams.Count());
            Assert.IsType<MissingDiagramViewModelDecorator>(right.Diagrams.Last());
            // The target's own cases keep their order ahead of the placeholder.
            Assert.Equal(new Element[] { targetCases[0], targetCases[1] }, right.Diagrams.Take(2).Select(d => d.SourceViewModel.Model));
            Assert.Equal(3, left.Diagrams.Count());

            // Selecting a case on one side selects its match on the other.
            left.SelectedDiagram = left.Diagrams.First(d => d.SourceViewModel.Model == sourceCases[1]);
            Assert.Same(sourceCases[1], source.SelectedDiagram);
            // The target's selection follows the match of the case chosen on the source side, not
            // the case at the same position.
            Assert.Same(matches.FindMatchedItem(sourceCases[1]), target.SelectedDiagram);
        }

        [Fact]
        public void SelectingACaseWhileTheOtherSideIsNotShownYetSelectsItOnThisSideAlone()
        {
            var host = VICompareEngineTests.CreateHost(typeof(CaseStructure), typeof(CaseDiagram), typeof(CaseSelector), typeof(AssemblyResourceManager));
            var source = CreateCaseStructure(host, 2);
            var target = CreateCaseStructure(host, 2);
            var matches = new MatchResultSet<Content>();
            // Here the match set is filled by hand: the two structures, then their cases paired by
            // position through Zip.
            matches.UpdateMatchedResult(source, target);
            foreach (var pair in source.NestedDiagrams.Zip(target.NestedDiagrams, (sourceCase, targetCase) => new[] { sourceCase, targetCase }))
            {
                matches.UpdateMatchedResult((Content)pair[0], (Content)pair[1]);
            }
            // Kept so the test can show that the target's selection does not change.
            var targetSelection = target.SelectedDiagram;

            // The target's structure has no view yet, so its decorator is not initialized.
            var left = StackedStructureViewModelDecorator.Create(new DesignerCaseStructureEditor(source), new Dictionary<Element, ModificationType>(), null, matches, CompareSide.Source, true);
            // Choosing the last case changes the source model's selection even though no other
            // side exists yet.
            left.SelectedDiagram = left.Diagrams.Last();

            Assert.Same(source.NestedDiagrams.Last(), source.SelectedDiagram);
            Assert.Same(targetSelection, target.SelectedDiagram);
        }
    }
}
