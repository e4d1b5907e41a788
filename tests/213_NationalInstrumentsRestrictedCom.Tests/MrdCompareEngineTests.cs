/*
 * Composes a host with the multirate compare plug-in and the model types, asks the compare engine
 * manager for the engine of a multirate diagram and compares two built diagrams with it.
 * CreateHost adds every concrete wrapper factory that reflection finds. CreateDiagram builds a
 * diagram with a downsample and, when asked, an upsample wired to it. The test checks the engine
 * type, the deletion of the upsample and that the downsample shows no change.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Restricted.Comparison.MrdCompare.Tests
{
    public class MrdCompareEngineTests
    {
        /// <summary>The application's feature set, which the program that loads the model hands in.</summary>
        [System.ComponentModel.Composition.Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        /// <summary>The host the compare program composes: its engine manager and file types, the multirate compare plug-in, the multirate model and the wrapper factories.</summary>
        private static CompositionHost CreateHost()
        {
            // The factories are the concrete, non-generic ICompareWrapperFactory implementations
            // in that interface's assembly whose namespace ends in WrapperFactories; a type with
            // no namespace counts as empty and is left out.
            var factories = LoadableTypes(typeof(ICompareWrapperFactory))
                .Where(type => (type.Namespace ?? string.Empty).EndsWith("WrapperFactories", StringComparison.Ordinal) && typeof(ICompareWrapperFactory).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters);
            return CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(FileTypeManager), typeof(CompareEngineManager), typeof(MrdCompareEngineType), typeof(AssemblyResourceManager),
                typeof(DspDiagramModel), typeof(Downsample), typeof(Upsample), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint) }.Concat(factories)));
        }

        /// <summary>
        /// Returns the assembly's types, or only those that loaded when some fail to, so a type
        /// that cannot load does not stop the host from being built.
        /// </summary>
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

        /// <summary>A multirate diagram with a downsample, wired to an upsample when asked.</summary>
        private static DspDiagramModel CreateDiagram(CompositionHost host, bool withUpsample)
        {
            // The diagram is created in the host and given its own source file before any node is
            // added.
            var diagram = DspDiagramModel.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, diagram);
            var input = Downsample.Create(ElementCreateInfo.ForNew);
            // All nodes and the wire are added in one top-level user transaction.
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                diagram.RootDiagram.AddNode(input);
                if (withUpsample)
                {
                    var output = Upsample.Create(ElementCreateInfo.ForNew);
                    diagram.RootDiagram.AddNode(output);
                    // The downsample's first output terminal is wired to the upsample's first
                    // input terminal.
                    diagram.RootDiagram.WireBetween((WireableTerminal)input.OutputTerminals.First(), (WireableTerminal)output.InputTerminals.First());
                }
            });
            return diagram;
        }

        [Fact]
        public void TheCompareManagerGivesMultirateDiagramsTheirEngineAndItListsTheRemovedUpsample()
        {
            var host = CreateHost();
            var manager = host.GetSharedExportedValue<ICompareEngineManager>();
            // The manager picks the engine type by the diagram's definition type.
            var engineType = manager.GetBestDefinitionCompareEngineType(DspDiagramModel.DspDiagramModelDefinition);
            Assert.IsType<MrdCompareEngineType>(engineType);
            var engine = engineType.CreateDefinitionCompareEngine();

            // The diagram with the upsample is the source and the one without is the target, so
            // the upsample appears as deleted.
            var result = engine.CompareDefinitions(
                engine.CreateFullContentInformationFromDefinition(CreateDiagram(host, true), host),
                engine.CreateFullContentInformationFromDefinition(CreateDiagram(host, false), host));

            var changes = result.ResultGroups.SelectMany(group => group.Changes).ToList();
            Assert.Contains(changes, change => change is CompareResultDeleted && change.Source.Element is Upsample);
            // The null-conditionals cover changes that have only one side; the downsample is on
            // both sides and must produce no change.
            Assert.DoesNotContain(changes, change => change.Source?.Element is Downsample || change.Target?.Element is Downsample);
        }
    }
}
