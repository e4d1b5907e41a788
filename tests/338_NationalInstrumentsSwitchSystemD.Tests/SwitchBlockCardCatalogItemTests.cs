/*
 * Builds a system model from the system design, switch and PXI assemblies and checks two switch
 * cards placed from the catalog. One test instantiates a switch-block card and checks its kind,
 * its read-only hardware alias and the hardware identifier in its metadata. The other places a
 * module and runs the plug-in's error detector on it before and after setting an unknown
 * configured topology. It expects the topology error only after. The composition takes only types
 * that load without WPF, found by forcing reflection over each type.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.Switch.SystemDesign.Tests
{
    /// <summary>
    /// The switch plug-in's switch-block cards exported to the system designer's catalog and placed on a system diagram.
    /// </summary>
    public class SwitchBlockCardCatalogItemTests
    {
        [Fact]
        public void ASwitchBlockCardIsPlacedWithItsKindAndIdentifiedAsADeviceOnTheSwitchBlockBus()
        {
            var facade = CreateSystemModel();
            IProcess card;
            // Instantiation happens inside a transaction that is committed before the card is
            // checked.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                card = facade.Instantiate(NISWB2810ACatalogItem.Name);
                transaction.Commit();
            }

            // OfKind filters a sequence, so the card is wrapped in an array, and Single checks
            // that it matches.
            Assert.Single(new[] { card }.OfKind<SwitchBlockCardKind>());
            Assert.True(card.GetValue(DiscoverySymbols.IsHardwareAliasReadOnly));
            // The card's identity as 341's readers take it from the catalog item's metadata.
            var identifier = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)card).GetMetadata()).HardwareIdentifier;
            // Model name, bus type, vendor and product come from the catalog item's metadata, not
            // from discovered hardware.
            Assert.Equal("NI 2810A", identifier.ModelName);
            Assert.Equal(HardwareIdentifier.SwitchBlockDeviceBusType, identifier.BusType);
            Assert.Equal(HardwareIdentifier.NiPciPxiVendorNumber, identifier.VendorId);
            Assert.Equal(29811, identifier.ProductId);
        }

        [Fact]
        public void AModuleWhoseConfiguredTopologyIsNotOfferedIsFlaggedByTheDesignersErrorDetectors()
        {
            var facade = CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module = facade.Instantiate(NIPXI2565CatalogItem.Name);
                transaction.Commit();
            }
            // The detector the plug-in's service builder registers for the module's kind (the builder itself also makes
            // the WPF command content, which Mono can't load), run as the system diagram's compiler runs its detectors.
            var detectors = new[] { (ErrorDetector)Activator.CreateInstance(typeof(SwitchBlockCardKind).Assembly
                .GetType("NationalInstruments.Switch.SystemDesign.SystemDiagram.SwitchModuleErrorDetector"), nonPublic: true) };
            // One recorder is kept across both checks; the empty check below makes the later
            // Single count only the second run's error.
            var reporter = new ErrorRecorder();
            ErrorDetector.Check(module, reporter, detectors);
            // The module as placed has a valid topology, so the detector reports nothing.
            Assert.Empty(reporter.Errors);

            using (var transaction = facade.TransactionManager.BeginTransaction("Set", TransactionPurpose.User))
            {
                // ConfiguredTopology is read by reflection from the symbols type, and a topology
                // name the module does not offer is then set inside its own transaction.
                var configuredTopology = (DynamicPropertySymbol<string>)typeof(SwitchBlockCardKind).Assembly
                    .GetType("NationalInstruments.Switch.SystemDesign.SystemModel.SwitchSymbols").GetField("ConfiguredTopology").GetValue(null);
                ((ISystemModelContent)module).SetValue(configuredTopology, "2565/NoSuchTopology");
                transaction.Commit();
            }
            ErrorDetector.Check(module, reporter, detectors);
            // Assert.Same checks that the detector reports this exact message object.
            Assert.Same(SwitchErrorMessage.TopologyInvalidForTerminalBlock, Assert.Single(reporter.Errors));
        }

        /// <summary>
        /// Keeps error messages only; warnings and the attribute details are dropped.
        /// </summary>
        private sealed class ErrorRecorder : IErrorReporter
        {
            public System.Collections.Generic.List<MessageDescriptor> Errors { get; } = new System.Collections.Generic.List<MessageDescriptor>();

            public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor) => Errors.Add(messageDescriptor);

            public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue) => Errors.Add(messageDescriptor);

            public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor) { }

            public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue) { }
        }

        private static IFacade CreateSystemModel()
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                // The plug-in's system diagram pieces (its dialogs' WPF fields) stay out, as the other designers' tests take them.
                new TypeCatalog(LoadableTypes(typeof(SwitchBlockCardKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false))),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            // The definition is given a source file bound to a project envoy before its system
            // model facade is used.
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        private static Envoy AddSystemDesignEnvoy(ICompositionHost host)
        {
            // The project has no storage manager or path; it only owns the envoy.
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference();
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("System.gsd");
                project.AddEnvoy(envoy);
            });
            return envoy;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                // When some types fail to load, GetTypes throws, and the exception's Types holds
                // those that loaded, with nulls for the rest.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Drops nulls, types in design namespaces, types whose members fail to load, and three
            // service builders by name.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            // Each call makes the runtime resolve one kind of member or attribute; a type that
            // cannot load throws here and is left out.
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // IsDefined loads attribute data for methods until one carries an attribute.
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
}
