/*
 * Builds a system design from the DAQmx, desktop and PXI module kinds and seeds a discovery
 * catalog with one PXI device. It then composes a host holding that catalog and an inert activity
 * manager, and places a DAQmx processing element model in a channel specification owned by a
 * source file. Starting the discovery service through its project explorer hook must leave the
 * model with no modules. Adding the module through the catalog raises a batch update event, after
 * which the model must hold one available module with four channels and four analog input
 * producers. Types needing WPF are filtered out of every type catalog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Services;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// The DAQmx discovery service as the project explorer starts it: the discovery catalog's hardware, then a batch of
    /// changes, read through the provider's hardware information and added to the DAQmx model of the channel specification
    /// (the module's datasheet is the test data's product 0x71B1, four voltage inputs); a PXI device its lists don't name is
    /// kept out. The DAQmx driver is absent (its calls fail as in a test).
    /// </summary>
    public class DiscoveryTests
    {
        [Fact]
        public void ADiscoveredModuleJoinsTheModelWithItsChannelsAndAnUnlistedPxiDeviceDoesNot()
        {
            // Each module kind's assembly becomes a type catalog of only its loadable types; the
            // system host uses these kinds to instantiate the catalog items below.
            var systemHost = SystemDesignHost.NewHost(new TypeCatalog(Loadable(typeof(DAQmxSymbols).Assembly)),
                new TypeCatalog(Loadable(typeof(NationalInstruments.Desktop.SystemModel.DesktopModuleKind).Assembly)),
                new TypeCatalog(Loadable(typeof(NationalInstruments.Pxi.SystemModel.PxiModuleKind).Assembly)));
            var system = SystemDesignDefinition.Create(new ElementCreateInfo(systemHost));
            SystemDesignHost.CreateSystemDesignFile(systemHost, system);
            var catalog = new Catalog();
            // Added before the service starts, so this device is part of the catalog's initial
            // Hardware list.
            catalog.Found.Add(Discover(system.SystemModelFacade, NIPXI6221_70B5CatalogItem.Name, "PXI1Slot2", "PXI-6221"));

            // The host composes the composition host type, the DAQmx provider's assembly and the
            // PEF supervisor's assembly, each filtered through Loadable.
            var host = CompositionHost.InitializeNew(new AggregateCatalog(new TypeCatalog(typeof(CompositionHost)),
                new TypeCatalog(Loadable(typeof(DAQmxProcessingElementModel).Assembly)), new TypeCatalog(Loadable(typeof(PefSystemManager).Assembly))));
            // The batch adds the test's discovery catalog and activity manager to the host as
            // exported values.
            var batch = new CompositionBatch();
            batch.AddExportedValue<IDiscoveryCatalog>(catalog);
            batch.AddExportedValue<IScheduledActivityManager>(new ActivityManager());
            host.Compose(batch);
            // The model comes from the provider registered under the DAQmx provider id and is
            // created with a null argument.
            var model = (DAQmxProcessingElementModel)ProcessingElementManagerFrameworkExtensions.GetProviderType(host, DAQmxProcessingElementModelType.ProviderId).CreateProcessingElementModel(null);
            var specification = new ChannelSpecification();
            // The specification is built inside one top-level non-user transaction: the chassis
            // owner is added, then the subsystem owner, which receives the model.
            SourceFile.Create(host, specification).TransactionManager.TransactTopLevel("Open", TransactionPurpose.NonUser, () =>
            {
                var owner = SourceModelSubsystemOwner.Create(new ElementCreateInfo(host));
                specification.AddComponent(ChassisModelOwner.Create(new ElementCreateInfo(host)));
                specification.AddComponent(owner);
                owner.AddProcessingElementModel(model);
            });
            // Registers the model as a channel provider with the host's active PEF system manager.
            host.ActivePefSystemManager().AddChannelProvider(model);

            // The prior value is saved and restored in finally, so the global flag does not carry
            // into other tests even when a step inside throws.
            bool inTestCode = GlobalTestingState.IsInTestCode;
            GlobalTestingState.IsInTestCode = true;
            try
            {
                // Exactly one DAQmxDiscoveryService must be among the project explorer
                // initializations, or Single throws; it is started with a null argument.
                host.GetSharedExportedValues<NationalInstruments.ProjectExplorer.IProjectExplorerInitialization>().OfType<DAQmxDiscoveryService>().Single().OnProjectExplorerCreated(null);
                // After start-up, the seeded PXI device has produced no module.
                Assert.Empty(model.Modules);
                // Add raises BatchHardwareUpdatesCompleted, and the assertions below run right
                // after, so the model must already hold the module by the time Add returns.
                catalog.Add(Discover(system.SystemModelFacade, NI9215_71B1CatalogItem.Name, "Mod1", "NI 9215"));
            }
            finally
            {
                GlobalTestingState.IsInTestCode = inTestCode;
            }

            var module = Assert.Single(model.Modules);
            Assert.Equal("Mod1", module.DeviceName);
            Assert.True(module.Available);
            // Channels ai0 to ai3, in order: the four voltage inputs of the module's datasheet.
            Assert.Equal(new[] { "ai0", "ai1", "ai2", "ai3" }, module.ChannelAdapters.Select(c => c.ChannelName));
            Assert.Equal(4, model.Producers.OfType<Model.Channel.AnalogInputChannelModel>().Count());
        }

        /// <summary>
        /// Creates one hardware item in its own top-level transaction: it instantiates the catalog
        /// item, then sets its hardware alias and model name.
        /// </summary>
        private static ISystemModelContent Discover(IFacade facade, XName item, string alias, string modelName)
        {
            // Assigned inside the transaction's lambda, so it is declared as null outside it.
            IProcess device = null;
            facade.TransactionManager.TransactTopLevel("Discover", TransactionPurpose.NonUser, () =>
            {
                device = facade.Instantiate(item);
                device.SetValue(DiscoverySymbols.HardwareAlias, alias);
                device.SetValue(Symbols.ModelName, modelName);
            });
            return device;
        }

        /// <summary>The discovery catalog: the hardware found, and a batch of hardware added.</summary>
        private sealed class Catalog : IDiscoveryCatalog
        {
            public readonly List<ISystemModelContent> Found = new List<ISystemModelContent>();

            public event EventHandler<BatchHardwareUpdateEventArgs> BatchHardwareUpdatesCompleted;

            public IEnumerable<ISystemModelContent> Hardware => Found;

            public ITree RootTree => throw new NotSupportedException();

            /// <summary>
            /// Discovered content is exactly what has been found so far, checked by containment in
            /// Found.
            /// </summary>
            public bool IsDiscoveredContent(ISystemModelContent content) => Found.Contains(content);

            public ISystemModelContent FindDiscoveredContent(DiscoveryAddress address) => throw new NotSupportedException();

            public IEnumerable<ISystemModelContent> PlaceDiscoveredContents(IEnumerable<ISystemModelContent> discoveredContents, IFacade facadeManager) =>
                throw new NotSupportedException();

            public void Add(ISystemModelContent hardware)
            {
                Found.Add(hardware);
                // Each Add raises one batch holding a single hardware-added entry; with no
                // subscribers, the null-conditional skips the raise.
                BatchHardwareUpdatesCompleted?.Invoke(this, new BatchHardwareUpdateEventArgs(new[] { new HardwareAddedEventArgs(hardware) }));
            }
        }

        /// <summary>The host's channel specification document, which holds the system's chassis and processing elements.</summary>
        private sealed class ChannelSpecification : ChannelSpecificationDefinition
        {
            /// <summary>
            /// The component collection owned by this specification, exposed through Components.
            /// </summary>
            private readonly OwnerComponentCollection _components;

            public ChannelSpecification()
            {
                _components = new OwnerComponentCollection(this);
            }

            public override IEnumerable<Element> Components => _components;

            public override BindingKeyword ModelDefinitionType => (BindingKeyword)"ChannelSpecification";

            /// <summary>
            /// The name the specification serializes under, in its own XML namespace.
            /// </summary>
            public override XName XmlElementName => XName.Get("ChannelSpecification", "http://tests.example/Lumberjack");
        }

        /// <summary>The host's activity manager, whose own needs dispatcher hooks that Mono lacks: the datasheet warm-up isn't run.</summary>
        private sealed class ActivityManager : IScheduledActivityManager
        {
            public IEnumerable<ScheduledActivity> Activities => throw new NotSupportedException();
            public bool Deferring => throw new NotSupportedException();
            public bool IsShuttingDown => throw new NotSupportedException();
            public bool IsUIThread => throw new NotSupportedException();
            /// <summary>
            /// Subscribing and unsubscribing are accepted and ignored, so no handler is ever
            /// called.
            /// </summary>
            public event EventHandler<DeferringChangedEventArgs> DeferringChanged { add { } remove { } }
            public bool Enqueue(ScheduledActivity activity) => throw new NotSupportedException();
            /// <summary>
            /// Running an activity completes at once without executing it, so the datasheet warm-up
            /// never runs; every other member throws.
            /// </summary>
            public Task RunActivityAsync(ScheduledActivity activity) => Task.CompletedTask;
            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();
            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();
            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();
            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();
            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();
            public void FlushActivities() => throw new NotSupportedException();
            public void FlushActivities(System.Threading.CancellationToken token) => throw new NotSupportedException();
            public void Shutdown() => throw new NotSupportedException();
        }

        // The types that load without WPF (Mono has none); the views are left out.
        private static Type[] Loadable(System.Reflection.Assembly assembly)
        {
            // Covers every member, public or not, instance or static, so the probe below touches
            // all member metadata.
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            Type[] types;
            try
            {
                // GetTypes throws ReflectionTypeLoadException when some types fail to load; its
                // Types then holds the loaded types, with null in place of each failure.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // A null entry throws on its first member access and is dropped by the catch.
            return types.Where(type =>
            {
                try
                {
                    // The result is discarded: the call only forces each member's attributes to
                    // load, so a type whose members depend on an assembly that cannot load throws
                    // here and is dropped.
                    type.GetMembers(all).Any(member => member.IsDefined(typeof(Attribute), false));
                    // Also drops types whose namespace contains ".Design" or ends in ".View";
                    // reading the type's own custom attributes is one more load probe.
                    return !(type.Namespace?.Contains(".Design") ?? false) && !(type.Namespace?.EndsWith(".View") ?? false) && type.GetCustomAttributes(true) != null;
                }
                catch (Exception)
                {
                    // Any failure while probing leaves the type out instead of failing the whole
                    // catalog.
                    return false;
                }
            }).ToArray();
        }
    }
}
