/*
 * Builds a composition host from an explicit list of types plus every concrete wrapper factory. It
 * then checks how the compare engine manager serves the clock-driven logic file type: the type is
 * supported, it resolves to its own engine type, and that engine type hands out the VI compare
 * engine. One test compares two in-memory VIs that differ by one node and finds the removed node.
 * The other checks that repeated look-ups return one shared engine, distinct from the engine of
 * the VI file type.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.VICompare;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.Comparison.CdlCompare.Tests
{
    public class ClockDrivenLogicCompareTests
    {
        /// <summary>
        /// This is the file type name the manager is asked about; no model of this type is built,
        /// only the name is looked up.
        /// </summary>
        private const string ClockDrivenLogicType = "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic";

        /// <summary>The application's feature set, which the program that loads the model hands in.</summary>
        [System.ComponentModel.Composition.Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        /// <summary>The host the compare program composes: its engine manager and file types, both compare plug-ins, the VI model and the wrapper factories.</summary>
        private static CompositionHost CreateHost()
        {
            // Wrapper factories are picked by namespace suffix from both the compare engine
            // assembly and the VI compare assembly. Abstract, interface and open generic types are
            // dropped because the catalog cannot create them.
            var factories = LoadableTypes(typeof(ICompareWrapperFactory)).Concat(LoadableTypes(typeof(VICompareEngine)))
                .Where(type => (type.Namespace ?? string.Empty).EndsWith("WrapperFactories", StringComparison.Ordinal) && typeof(ICompareWrapperFactory).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters);
            return CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(FileTypeManager), typeof(CompareEngineManager), typeof(VICompareEngineType), typeof(ClockDrivenLogicCompareEngineType),
                typeof(VirtualInstrument), typeof(BlockDiagram), typeof(Increment), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint) }.Concat(factories)));
        }

        private static Type[] LoadableTypes(Type inAssembly)
        {
            // GetTypes throws when some of an assembly's types fail to load. The exception's Types
            // array still holds the loaded ones, with null for each failure, so the nulls are
            // filtered out.
            try
            {
                return inAssembly.Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null).ToArray();
            }
        }

        private static VirtualInstrument CreateWithIncrements(CompositionHost host, int count)
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            // The nodes are added inside one top-level transaction of the VI's source file, so the
            // file must be created before the transaction starts.
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                for (var i = 0; i < count; i++)
                {
                    vi.BlockDiagram.AddNode(Increment.Create(ElementCreateInfo.ForNew));
                }
            });
            return vi;
        }

        [Fact]
        public void TheCompareManagerGivesClockDrivenLogicTheVICompareEngineAndItListsTheRemovedNode()
        {
            var host = CreateHost();
            var manager = host.GetSharedExportedValue<ICompareEngineManager>();

            Assert.True(manager.IsFileTypeSupportedByCompare(ClockDrivenLogicType));
            var engineType = manager.GetBestDefinitionCompareEngineType(ClockDrivenLogicType);
            Assert.IsType<ClockDrivenLogicCompareEngineType>(engineType);
            var engine = engineType.CreateDefinitionCompareEngine();
            Assert.IsType<VICompareEngine>(engine);

            // The clock-driven logic model is not in the tree: its engine compares the diagrams it is handed, here two VIs'.
            var result = engine.CompareDefinitions(
                engine.CreateFullContentInformationFromDefinition(CreateWithIncrements(host, 2), host),
                engine.CreateFullContentInformationFromDefinition(CreateWithIncrements(host, 1), host));
            // The VI with two increments is the source and the VI with one is the target, so one
            // Increment shows up as deleted.
            Assert.Contains(result.ResultGroups.SelectMany(group => group.Changes), change => change is CompareResultDeleted && change.Source.Element is Increment);
        }

        [Fact]
        public void EachLookUpOfClockDrivenLogicGetsOneSharedEngineNotTheVIsOwn()
        {
            var manager = CreateHost().GetSharedExportedValue<ICompareEngineManager>();

            var first = manager.GetBestDefinitionCompareEngineType(ClockDrivenLogicType).CreateDefinitionCompareEngine();
            // A second look-up yields the very same engine object.
            Assert.Same(first, manager.GetBestDefinitionCompareEngineType(ClockDrivenLogicType).CreateDefinitionCompareEngine());
            Assert.IsType<VICompareEngineType>(manager.GetBestDefinitionCompareEngineType(VirtualInstrument.VIModelDefinitionType));
            // The VI model type gets its own engine type, and that type's engine is a different
            // object from the shared one.
            Assert.NotSame(first, manager.GetBestDefinitionCompareEngineType(VirtualInstrument.VIModelDefinitionType).CreateDefinitionCompareEngine());
        }
    }
}
