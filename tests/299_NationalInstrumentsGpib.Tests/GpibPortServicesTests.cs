/*
 * Builds a system model from the GPIB, PXI platform, PXI and desktop plug-in assemblies, then
 * checks the services that the GPIB connector of a placed PXI controller receives.
 * CreateSystemModel composes a host from type catalogs filtered by LoadableTypes, creates the
 * system design file through SystemDesignHost and returns the definition's facade; the end-of-life
 * and resource change test classes build their models through it too. Each test instantiates
 * catalog items inside a committed transaction before it reads the placed processes. LoadableTypes
 * keeps only the types that Loads can reflect over without throwing, minus a few service builders
 * excluded by name.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.Gpib.Tests
{
    /// <summary>
    /// The GPIB plug-in's view process service builder, started by the kind service registry for the GPIB port
    /// of a PXI embedded controller placed on a system diagram.
    /// </summary>
    public class GpibPortServicesTests
    {
        [Fact]
        public void TheGpibPortOfAPlacedPxiControllerGetsTheGpibPaneAndRequiresTheGpibDriver()
        {
            var facade = CreateSystemModel();
            IProcess controller;
            // The controller is instantiated inside a committed user transaction, so its content,
            // the GPIB port included, is read only after the change is in place.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                controller = facade.Instantiate(Pxie8840ControllerCatalogItem.Name);
                transaction.Commit();
            }
            // Single throws unless exactly one descendant process is of the GPIB connector kind,
            // so this line also checks that the controller has exactly one GPIB port.
            var port = controller.SelfAndDescendantContent.OfType<IProcess>().Single(process => process.IsKind<GpibConnectorKind>());

            // Services are matched by type name rather than by a type reference, so renaming the
            // service class breaks this check.
            Assert.Contains("GpibConnectorConfigCommandContentService", port.QueryService<CommandContentService>().Select(service => service.GetType().Name));
            var driverService = port.QueryService<IHardwareDriverService>().Single(service => service.GetType().Name == "GpibHardwareDriverService");
            // The port's catalog item is not end of life: it needs the GPIB driver (its name from the string table), and no message replaces the missing-driver one.
            var package = driverService.GetAssociatedDriverPackages(port).Single();
            Assert.Equal("ni-488.2", package.PackageName);
            Assert.Equal("GPIB driver", package.DisplayName);
            // A false return with an empty message means the default missing-driver message stays;
            // the end-of-life USB item is the case that gets a message of its own.
            Assert.False(driverService.OverrideMessageForMissingSupportPackage(port, out var message));
            Assert.Equal(string.Empty, message);
        }

        internal static IFacade CreateSystemModel()
        {
            // The view process service builder is added back by name because LoadableTypes drops
            // every namespace containing .Design; GetType with true throws if it is missing.
            var gpib = typeof(NationalInstruments.Gpib.SystemModel.GpibSymbols).Assembly;
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(LoadableTypes(gpib).Concat(new[] { gpib.GetType("NationalInstruments.Gpib.Design.GpibHardwareViewProcessServiceBuilder", true) })),
                new TypeCatalog(LoadableTypes(typeof(PxiSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.HostTargetKind).Assembly)));
            // Creating the design file binds the definition to a file in a project; the returned
            // SourceFile is not kept, and callers instantiate into the definition's facade.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none), as tests/341 and tests/406 take them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                // GetTypes throws ReflectionTypeLoadException when some types fail to load; its
                // Types array holds the types that did load, with null in the failed slots, which
                // the filter below drops.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // For example, a type in NationalInstruments.Gpib.Design is dropped even if it loads,
            // and so is any type whose name ends in PropertyMapperServiceBuilder.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                // Reflecting over every field, property and method, and over the type's
                // attributes, makes the runtime resolve the types they refer to, so a missing
                // dependency throws here.
                type.GetFields(all);
                type.GetProperties(all);
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                // Any exception counts as not loadable, so the type is left out of the catalog
                // instead of breaking composition.
                return false;
            }
        }
    }
}
