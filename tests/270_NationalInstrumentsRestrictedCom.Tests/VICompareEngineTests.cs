using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.VICompare;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.Comparison.VICompare.Tests
{
    public class VICompareEngineTests
    {
        /// <summary>The application's feature set, which the program that loads the model hands in.</summary>
        [System.ComponentModel.Composition.Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        /// <summary>The host holds the VI model's parts and every wrapper factory of the compare engine and of the VI compare plug-in.</summary>
        internal static CompositionHost CreateHost(params Type[] more)
        {
            var factories = LoadableTypes(typeof(ICompareWrapperFactory)).Concat(LoadableTypes(typeof(VICompareEngine)))
                .Where(type => (type.Namespace ?? string.Empty).EndsWith("WrapperFactories", StringComparison.Ordinal) && typeof(ICompareWrapperFactory).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters);
            return CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(VirtualInstrument), typeof(BlockDiagram), typeof(WhileLoop), typeof(LoopDiagram),
                typeof(LoopIteration), typeof(LoopCondition), typeof(Increment), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint) }.Concat(more).Concat(factories)));
        }

        /// <summary>The types of an assembly that load without WPF's control types, which Mono lacks.</summary>
        private static Type[] LoadableTypes(Type inAssembly)
        {
            try
            {
                return inAssembly.Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null).ToArray();
            }
        }

        /// <summary>A VI with a while loop on its block diagram and the given number of increments in the loop, each wired to the next when asked.</summary>
        private static VirtualInstrument CreateLoopWithIncrements(CompositionHost host, int count, bool wired = false)
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var loop = WhileLoop.Create(ElementCreateInfo.ForNew);
            var increments = Enumerable.Range(0, count).Select(_ => Increment.Create(ElementCreateInfo.ForNew)).ToArray();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(loop);
                foreach (var increment in increments)
                {
                    loop.NestedDiagram.AddNode(increment);
                }
                for (var i = 1; wired && i < count; i++)
                {
                    loop.NestedDiagram.WireBetween(increments[i - 1].OutputTerminal, increments[i].InputTerminal);
                }
            });
            return vi;
        }

        [Fact]
        public void TwoVIsComparedThroughTheVICompareEngineListTheRemovedIncrement()
        {
            var host = CreateHost();
            var source = CreateLoopWithIncrements(host, 2);
            var target = CreateLoopWithIncrements(host, 1);
            var engine = new VICompareEngineType().CreateDefinitionCompareEngine();

            var result = engine.CompareDefinitions(
                engine.CreateFullContentInformationFromDefinition(source, host),
                engine.CreateFullContentInformationFromDefinition(target, host));

            var changes = result.ResultGroups.SelectMany(group => group.Changes).ToList();
            Assert.Contains(changes, change => change is CompareResultDeleted && change.Source.Element is Increment);
            Assert.DoesNotContain(changes, change => change is CompareResultAdded && change.Target.Element is Increment);
            var same = engine.CompareDefinitions(
                engine.CreateFullContentInformationFromDefinition(CreateLoopWithIncrements(host, 2, true), host),
                engine.CreateFullContentInformationFromDefinition(CreateLoopWithIncrements(host, 2, true), host));
            // Two VIs of the same content, their increments wired: each node and wire is matched and nothing is listed as changed
            // (a node's terminals are compared as its followers, not as a property).
            Assert.Empty(same.ResultGroups.SelectMany(group => group.Changes));
        }
        /// <summary>A VI with a case structure of two cases; when asked, each case's increment is wired to a tunnel that joins both cases.</summary>
        private static VirtualInstrument CreateCasesWiredToATunnel(CompositionHost host, bool wired)
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var structure = CaseStructure.Create();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(structure);
                while (structure.NestedDiagrams.Count() < 2)
                {
                    structure.AddCase(CaseDiagram.Create(ElementCreateInfo.ForNew));
                }
                var cases = structure.NestedDiagrams.Cast<Diagram>().ToList();
                var tunnel = wired ? structure.MakeTunnel<CaseTunnel>(vi.BlockDiagram, cases[0], cases[1]) : null;
                foreach (var diagram in cases.Where(_ => wired))
                {
                    var increment = Increment.Create(ElementCreateInfo.ForNew);
                    diagram.AddNode(increment);
                    diagram.WireBetween(increment.OutputTerminal, tunnel.GetPrimaryTerminal(diagram));
                }
            });
            return vi;
        }

        [Fact]
        public void TheDifferencesOfEachCaseAreListedInAGroupOfTheirOwnThoughAWiredTunnelJoinsThem()
        {
            var host = CreateHost(typeof(CaseStructure), typeof(CaseDiagram), typeof(CaseSelector), typeof(CaseTunnel), typeof(AssemblyResourceManager));
            var engine = new VICompareEngineType().CreateDefinitionCompareEngine();

            var result = engine.CompareDefinitions(
                engine.CreateFullContentInformationFromDefinition(CreateCasesWiredToATunnel(host, false), host),
                engine.CreateFullContentInformationFromDefinition(CreateCasesWiredToATunnel(host, true), host));

            // The VI grouper splits connected changes by the case (or root diagram) that holds them: each case's increment
            // with its wire, and the tunnel on the structure alone.
            var groups = result.ResultGroups.Select(group => string.Join(",", group.Changes.Select(change => change.Target.Element.GetType().Name).OrderBy(name => name)));
            Assert.Equal(new[] { "CaseTunnel", "Increment,ManhattanWire", "Increment,ManhattanWire" }, groups.OrderBy(names => names));
        }
    }
}
