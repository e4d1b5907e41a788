/*
 * Places VISA catalog items on a fresh system model and checks the services attached to each
 * placed content: alias validation, the alias label and its display settings, the resource
 * commands, the error detector and the hardware match comparer. Place and SetAlias each make one
 * change inside a user transaction they commit themselves, so the model already holds the change
 * when the next query runs. CreateSystemModel builds a new host from three plug-in assemblies for
 * every test, keeping only the types whose members and attributes resolve, and it drops designer
 * namespaces and a few service builders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Visa.SystemDesign.SystemModel;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.Visa.SystemDesign.Tests
{
    /// <summary>
    /// VISA resources placed on a system diagram with the services the plug-in's diagram service builder registers: the
    /// alias rules of its hardware alias service and its alias error detector, and its hardware match rules.
    /// </summary>
    public class VisaResourceRulesTests
    {
        [Fact]
        public void APlacedResourceTakesOnlyAliasesOfTheVisaRules()
        {
            var facade = CreateSystemModel();
            var resource = (ISystemModelContent)Place(facade, VisaSerialInstrumentCatalogItem.Name);

            // The designer takes the first alias service of the content, as its hostname dialog does.
            var aliasService = ((IProcess)resource).QueryService<HardwareAliasService>().First();
            // Underscores and hyphens are accepted, and the message stays null on success.
            Assert.True(aliasService.ValidateHardwareAlias("ASRL1_Meter-2", resource, out var message));
            Assert.Null(message);
            // A space is rejected, and the message is the key of the VISA alias requirements.
            Assert.False(aliasService.ValidateHardwareAlias("ASRL1 Meter", resource, out message));
            Assert.Equal("VisaAliasRequirements", message);
            // 81 characters is one more than the 80 that GetMaximumAliasLength reports for this
            // resource.
            Assert.False(aliasService.ValidateHardwareAlias(new string('A', 81), resource, out message));
            Assert.Equal(80, HardwareAliasService.GetMaximumAliasLength(resource));
        }

        [Fact]
        public void TheDiagramServiceBuilderGivesAResourceItsAliasLabelAndCommands()
        {
            var facade = CreateSystemModel();
            var resource = (ISystemModelContent)Place(facade, VisaUsbInstrumentCatalogItem.Name);

            // The label and display settings are read through static helpers that consult the
            // services on the content.
            Assert.Equal("VisaAliasName", HardwareAliasDisplayService.GetHardwareAliasLabel(resource));
            HardwareAliasDisplayService.GetHardwareAliasDisplaySettings(resource, out var displayType, out _);
            Assert.Equal(SystemDocumentCommandHardwareNameDisplayType.WritableTextBox, displayType);
            // The command service is found by its type name, since the test has no reference to
            // the type itself.
            Assert.Contains(((IProcess)resource).QueryService<CommandContentService>(), service => service.GetType().Name == "VisaResourceCommandContentService");
        }

        [Fact]
        public void TheErrorDetectorFlagsABadAliasAndWarnsOnASecondUserOfAnAlias()
        {
            var facade = CreateSystemModel();
            var first = Place(facade, VisaGpibInstrumentCatalogItem.Name);
            var second = Place(facade, VisaUsbInstrumentCatalogItem.Name);
            // One reporter is shared by all checks, so its lists pile up until they are cleared.
            var reporter = new RecordingReporter();

            SetAlias(facade, first, "bad alias");
            ErrorDetector.Check(first, reporter);
            // Single means the bad alias produced exactly one error and nothing else.
            Assert.Same(VisaErrorDetectorMessage.InvalidAlias, reporter.Errors.Single());

            SetAlias(facade, first, "Scope");
            SetAlias(facade, second, "Scope");
            ErrorDetector.Check(first, reporter);
            ErrorDetector.Check(second, reporter);
            // Both contents were checked, yet only one warning was recorded, so only one of the
            // two users of "Scope" is warned.
            Assert.Same(VisaErrorDetectorMessage.DuplicateAlias, reporter.Warnings.Single());

            // The alias left by the first user is free again.
            SetAlias(facade, first, "Meter");
            // Only the warnings are cleared; the earlier InvalidAlias error stays in Errors and is
            // not checked again.
            reporter.Warnings.Clear();
            ErrorDetector.Check(second, reporter);
            Assert.Empty(reporter.Warnings);
        }

        [Fact]
        public void InstrumentsOfAnotherMakeOrModelDoNotMatch()
        {
            var facade = CreateSystemModel();
            var meter = (ISystemModelContent)Place(facade, VisaUsbInstrumentCatalogItem.Name);
            var sameMeter = (ISystemModelContent)Place(facade, VisaUsbInstrumentCatalogItem.Name);
            var otherMake = (ISystemModelContent)Place(facade, VisaUsbInstrumentCatalogItem.Name);
            // All three get the same model and alias in one transaction; only the vendor tells
            // them apart.
            using (var transaction = facade.TransactionManager.BeginTransaction("Identify", TransactionPurpose.User))
            {
                foreach (var content in new[] { meter, sameMeter, otherMake })
                {
                    content.SetValue(NationalInstruments.SystemModel.Symbols.ModelName, "Meter 34");
                    content.SetValue(DiscoverySymbols.HardwareAlias, "Meter");
                }
                meter.SetValue(DiscoverySymbols.VendorName, "Vendor A");
                sameMeter.SetValue(DiscoverySymbols.VendorName, "Vendor A");
                otherMake.SetValue(DiscoverySymbols.VendorName, "Vendor B");
                transaction.Commit();
            }

            // The first comparer of the content is taken, in the same way as the first alias
            // service above.
            var comparer = ((IProcess)meter).QueryService<IHardwareMatchComparer>().First();
            Assert.Contains(DiscoverySymbols.VendorName, comparer.GetRelevantSymbolsForMatching(meter));
            Assert.True(comparer.MeetsBasicMatchCriteria(meter, sameMeter));
            // Only the vendor differs, so the vendor alone decides the basic match.
            Assert.False(comparer.MeetsBasicMatchCriteria(meter, otherMake));
        }

        /// <summary>
        /// Records only the message descriptor; the content and the attribute name and value are
        /// ignored.
        /// </summary>
        private sealed class RecordingReporter : IErrorReporter
        {
            public List<MessageDescriptor> Errors { get; } = new List<MessageDescriptor>();

            public List<MessageDescriptor> Warnings { get; } = new List<MessageDescriptor>();

            public void SetErrorOnResource(ISystemModelContent content, MessageDescriptor message) => Errors.Add(message);

            public void SetErrorOnResource(ISystemModelContent content, MessageDescriptor message, string attributeName, object attributeValue) => Errors.Add(message);

            public void SetWarningOnResource(ISystemModelContent content, MessageDescriptor message) => Warnings.Add(message);

            public void SetWarningOnResource(ISystemModelContent content, MessageDescriptor message, string attributeName, object attributeValue) => Warnings.Add(message);
        }

        private static IProcess Place(IFacade facade, System.Xml.Linq.XName catalogItem)
        {
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                // The instance is returned after the commit, and the using block disposes the
                // transaction afterwards.
                var process = facade.Instantiate(catalogItem);
                transaction.Commit();
                return process;
            }
        }

        private static void SetAlias(IFacade facade, IProcess process, string alias)
        {
            using (var transaction = facade.TransactionManager.BeginTransaction("Alias", TransactionPurpose.User))
            {
                ((ISystemModelContent)process).SetValue(DiscoverySymbols.HardwareAlias, alias);
                transaction.Commit();
            }
        }

        private static IFacade CreateSystemModel()
        {
            // Each catalog is built only from the loadable types of one assembly, so a type that
            // cannot load is left out instead of failing the host.
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(LoadableTypes(typeof(VisaDeviceKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)));
            // The definition's file must be created on the host before its system model facade is
            // used.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // Types that failed to load appear as null entries in e.Types, which the filter
                // below skips.
                types = e.Types;
            }
            // Designer namespaces, property mapper builders and the two named builders are
            // excluded by name, even when they load.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            // All four flags together cover public, non-public, instance and static members.
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                // The results are discarded; the calls only force member and attribute metadata to
                // resolve, and any failure to resolve them marks the type as not loadable.
                type.GetFields(all);
                type.GetProperties(all);
                // Any stops at the first method with an attribute, so methods after it are not
                // examined.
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
