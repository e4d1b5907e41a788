/*
 * Builds a host from the loadable types of the system designer and compiler assemblies, plus the
 * test catalog items, and creates a system design file backed by a project. In one transaction it
 * places a target, a device on it and an Ethernet cable between their ports. The generated file's
 * MappingManager must list the instances in creation order, root the device's Parent path at the
 * target's Id, and put the cable's two endpoints on each piece of hardware's external Ethernet
 * port. The file is then written to a stream, parsed into a fresh SourceFile and generated again,
 * and its mappings text must match. NewHost, CreateSystemDesignFile and LoadableTypes are shared
 * with the other tests here; the host comes first, because the file is created from it.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// A system diagram made through its model: a target and a device placed on it, each instantiated from its catalog item
    /// with an Ethernet connector, and an Ethernet cable between their ports, saved with the system diagram's definition: the
    /// file holds each catalog item's instance, the device under the target, and the cable's endpoints on the two ports.
    /// </summary>
    public class SystemDiagramPersistenceTests
    {
        [Fact]
        public void ATargetADeviceOnItAndTheirCableAreSavedAndReadBackWithTheSystemDiagram()
        {
            var host = NewHost();
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            var file = CreateSystemDesignFile(host, definition);
            var facade = definition.SystemModelFacade;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // The target has no parent; the device is given the target as its parent, and the
                // saved file records this as the device's Parent path.
                var target = facade.Instantiate(TestTargetCatalogItem.Name);
                var device = facade.Instantiate(TestDeviceCatalogItem.Name, target);
                var devicePort = EthernetPort(device);
                // The target's descendant content includes the device and its port, so the
                // device's port is excluded to leave the target's own one; Single throws if
                // anything other than exactly one port remains.
                var targetPort = target.SelfAndDescendantContent.OfType<IPort>().Single(port => port != devicePort);
                // The endpoints are given target first, then device, which is the order the
                // Endpoints attribute is checked in below.
                facade.CreateRootChannel(EthernetCableCatalogItem.Name, new[] { targetPort, devicePort });
                transaction.Commit();
            }

            var mappings = new UniversalGenerator().GenerateSourceFile(file).Descendants()
                .Single(element => element.Name.LocalName == "MappingManager");
            var instances = mappings.Elements().Where(element => element.Name.LocalName == "Instance").ToArray();
            // The Source attribute holds each catalog item's XName as a string, and the instances
            // follow creation order: target, device, cable.
            Assert.Equal(new[] { TestTargetCatalogItem.Name, TestDeviceCatalogItem.Name, EthernetCableCatalogItem.Name },
                instances.Select(instance => XName.Get((string)instance.Attribute("Source"))).ToArray());
            // The element whose Source equals the device instance's Id carries the placement; its
            // Parent path must begin with the target's Id in the "{:/id}" form.
            var placed = mappings.Descendants().Single(element => (string)element.Attribute("Source") == (string)instances[1].Attribute("Id"));
            Assert.StartsWith("{:/" + (string)instances[0].Attribute("Id") + "}", (string)placed.Attribute("Parent"));
            var cable = mappings.Descendants().Single(element => (string)element.Attribute("Source") == (string)instances[2].Attribute("Id"));
            // Endpoints is one comma-separated attribute; splitting it must give exactly two
            // parts, the target's first.
            var endpoints = ((string)cable.Attribute("Endpoints")).Split(',');
            Assert.Equal(2, endpoints.Length);
            Assert.StartsWith("{:/" + (string)instances[0].Attribute("Id") + "}", endpoints[0]);
            Assert.StartsWith("{:/" + (string)instances[1].Attribute("Id") + "}", endpoints[1]);
            // Each endpoint must end at the connector's external port, the one added by each
            // catalog item's Build.
            Assert.All(endpoints, endpoint => Assert.EndsWith("/ExternalPort_EthernetConnector", endpoint));

            // Read back through the system diagram's own parser: the same mappings come out.
            var stream = new System.IO.MemoryStream();
            // The stream is rewound to zero after writing so that the parser reads from the start.
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            // The loaded file is given the original's referencing envoy, so it is parsed under the
            // same project reference.
            var loaded = new SourceFile(host, file.ReferencingEnvoy);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                // Transaction recording is disabled around the parse, so building the loaded model
                // is not recorded as transactions.
                new SourceFileParser(host, stream, "System.gsd", false).ParseSourceFile(loaded, out _);
            }
            var readBack = new UniversalGenerator().GenerateSourceFile(loaded).Descendants().Single(element => element.Name.LocalName == "MappingManager");
            // Comparing the full text checks element order, attributes and ids together, so the
            // ids must survive the round trip unchanged.
            Assert.Equal(mappings.ToString(), readBack.ToString());
        }

        /// <summary>
        /// Composes the designer assembly's loadable types and the compiler assembly's types from
        /// two namespaces. It also adds one UI resource type looked up by name, where GetType with
        /// true throws if that type is absent, and the test catalog items.
        /// </summary>
        internal static ICompositionHost NewHost()
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                // The compiler's services that the system file's envoy binds.
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Compiler.CompilerServiceFactory).Assembly)
                    .Where(type => type.Namespace == "NationalInstruments.Compiler" || type.Namespace == "NationalInstruments.CommonModel")),
                new TypeCatalog(typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.StockDiagramUIResources", true)),
                new TypeCatalog(typeof(CompositionHost), typeof(TestTargetCatalogItem), typeof(TestDeviceCatalogItem), typeof(TaskSchedulerManager))));
            // The host's activity manager, not started: starting it hooks the WPF dispatcher, which Mono lacks.
            var batch = new CompositionBatch();
            var activities = new ScheduledActivityManager { Host = host };
            // The same activity manager is exported under both the interface and its concrete
            // type, so an import of either contract gets this one instance.
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            batch.AddExportedValue(activities);
            // The source model loader is added to the same batch, so a single Compose call makes
            // all three values available.
            batch.AddExportedValue<NationalInstruments.Compiler.ISourceModelLoader>(new NationalInstruments.Compiler.SourceModelLoader());
            host.Compose(batch);
            return host;
        }

        internal static SourceFile CreateSystemDesignFile(ICompositionHost host, SystemDesignDefinition definition)
        {
            // The project's path is a location in the temp folder; the file itself is named only
            // through the envoy below.
            var project = new Project(host, new FileStorageManager(), System.IO.Path.Combine(System.IO.Path.GetTempPath(), "System.lvproject"));
            var envoy = new SourceFileReference { ModelDefinitionType = SystemDesignDefinition.ModelDefinitionTypeKeyword };
            // The envoy is named and added to the project inside one top-level project
            // transaction.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("System.gsd");
                project.AddEnvoy(envoy);
            });
            // The file is created for the envoy and then set as the envoy's referenced file, so
            // the two point at each other; the test later reads the file's ReferencingEnvoy.
            var file = SourceFile.Create(host, definition, envoy);
            envoy.SetReferencedFile(file);
            return file;
        }

        private static IPort EthernetPort(IProcess hardware) =>
            hardware.SelfAndDescendantContent.OfType<IPort>().Single();

        // The system designer's types that load without WPF (Mono has none); the builders of the user-facing property
        // texts are left out, their constants load WPF's drag and drop; so is the envoy creation builder: a target's scope
        // envoy is added to the project, outside the diagram's transaction in this host.
        internal static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                // GetTypes throws ReflectionTypeLoadException when any type fails to load.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // The exception's Types array keeps the types that did load and holds null for the
                // rest, which is why the filter below drops nulls.
                types = e.Types;
            }
            // A type with no namespace passes the ".Design" check through the "?? false"; each
            // remaining type must also survive the Loads probe.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Probes a type by reflecting over its fields, properties, method attributes and type
        /// attributes, and drops it if any of these throws. The results are thrown away. Any stops
        /// at the first method that has an attribute, so methods after that one are not probed.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>A target with an Ethernet connector, exported to the catalog as a plug-in's hardware is.</summary>
    [ExportItemToCatalog(typeof(TestTargetCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class TestTargetCatalogItem : ICatalogItemExport<TargetKind>
    {
        /// <summary>
        /// The catalog key used by Instantiate and written as the instance's Source attribute.
        /// </summary>
        public static readonly XName Name = XName.Get("Target", "urn:tests:SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root process and its catalog item are both named after the key's local name.
            var target = builder.CreateRootProcess<TargetKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
            builder.SetValue(target, PlatformSymbols.PlatformType, PlatformTypeConstants.HostPlatformXName);
            builder.SetValue(target, Symbols.TopLevelCardinality, Cardinality.One);
            // One Ethernet connector with no direction is added; it yields the target's single
            // port that the persistence test picks out.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().AddConnector(target, EthernetConnectorCatalogItem.Name, "Ethernet", ConnectorDirection.None);
        }
    }

    /// <summary>A device with an Ethernet connector.</summary>
    [ExportItemToCatalog(typeof(TestDeviceCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class TestDeviceCatalogItem : ICatalogItemExport<DeviceKind>
    {
        public static readonly XName Name = XName.Get("Device", "urn:tests:SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var device = builder.CreateRootProcess<DeviceKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
            // As for the target, one undirected Ethernet connector gives the device exactly one
            // port, which EthernetPort's Single requires.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().AddConnector(device, EthernetConnectorCatalogItem.Name, "Ethernet", ConnectorDirection.None);
        }
    }
}
