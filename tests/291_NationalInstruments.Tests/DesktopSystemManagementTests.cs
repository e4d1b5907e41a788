/*
 * Builds a MEF container over the desktop system management assembly's loadable types and takes
 * its single discovery creation service. It feeds the service three mocked discovery resources and
 * uses Moq to check that only the resource whose bag lists the local-system service leads to a
 * context call. A second test builds a system design with two desktops holding PCI devices and
 * runs the comparer the first desktop offers. Types loads an assembly by name when one is given,
 * keeps the types that reflect without throwing outside .Design namespaces, and supplies both the
 * container and CreateSystemModel.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Moq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.Desktop.SystemManagement.Tests
{
    /// <summary>
    /// Desktop system management: discovery makes the desktop system controller only for the resource offering the local
    /// system's service; the desktop's match comparer pairs its modules with those of another desktop.
    /// </summary>
    public class DesktopSystemManagementTests
    {
        [Fact]
        public void DiscoveryMakesTheSystemControllerOnlyForTheLocalSystemsResource()
        {
            // Single requires exactly one discovery creation service export among the assembly's
            // loadable types.
            var service = new CompositionContainer(new TypeCatalog(Types(typeof(DesktopSystemManagementTests).Assembly, "NationalInstruments.Desktop.SystemManagement")))
                .GetExportedValues<IDiscoveryCreationService<ISystemApiBackEnd>>().Single();
            // Each bag declares one service with its type in slot 0; only the first bag's type is
            // LocalSystem.
            var local = new PropertyBag { [AttributeTag.NumberOfServices] = 1, [AttributeTag.ServiceType0] = (uint)ServiceType.LocalSystem };
            var device = new PropertyBag { [AttributeTag.NumberOfServices] = 1, [AttributeTag.ServiceType0] = (uint)ServiceType.mDnsNiHttp };
            var backEnd = new Mock<ISystemApiBackEnd>();
            // The third resource gets no setup, so its bag comes from Moq's default rather than
            // from either bag above.
            var (localResource, deviceResource, unknownResource) = (Mock.Of<IDiscoveryResource>(), Mock.Of<IDiscoveryResource>(), Mock.Of<IDiscoveryResource>());
            backEnd.Setup(b => b.GetBagForResource(localResource)).Returns(local);
            backEnd.Setup(b => b.GetBagForResource(deviceResource)).Returns(device);
            var context = new Mock<IDiscoveryCreationContext>();

            foreach (var resource in new[] { localResource, deviceResource, unknownResource })
            {
                // All three resources go through the service, including the one with no bag set
                // up.
                service.CreateContentForResource(backEnd.Object, resource, context.Object);
            }

            context.Verify(c => c.CreateContentForResource(localResource, DesktopCatalogItem.Name, "SystemController"));
            // Fails on any context call besides the one for the local resource, so content made
            // for the device or unknown resource is caught.
            context.VerifyNoOtherCalls();
        }

        [Fact]
        public void TheDesktopsComparerPairsEachModuleOnceAndReportsTheOthersAsOnOneSideOnly()
        {
            var facade = CreateSystemModel();
            IProcess first, second;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // NIPCI5402 goes only in the first desktop, NIPCI5421 only in the second, and
                // NIPCI5412 with the same alias in both.
                first = facade.Instantiate(DesktopCatalogItem.Name);
                second = facade.Instantiate(DesktopCatalogItem.Name);
                facade.Instantiate(NIPCI5402CatalogItem.Name, first);
                // The same device in both: its catalog item and its hardware alias.
                facade.Instantiate(NIPCI5412CatalogItem.Name, first).SetValue(DiscoverySymbols.HardwareAlias, "Dev2");
                facade.Instantiate(NIPCI5412CatalogItem.Name, second).SetValue(DiscoverySymbols.HardwareAlias, "Dev2");
                facade.Instantiate(NIPCI5421CatalogItem.Name, second);
                transaction.Commit();
            }

            // The matchmaker takes the first comparer the desktop's kind offers.
            var comparer = first.QueryService<IHardwareMatchComparer>().First();
            // The comparer type is checked by name because this test does not reference it.
            Assert.Equal("DesktopMatchComparer", comparer.GetType().Name);
            var result = comparer.Compare(first, second);

            // Each pair is written as first name, dash, second name, with an empty side where a
            // module has no partner; the shared device pairs once and the other two appear
            // one-sided.
            Assert.Equal(new[] { "NIPCI5402-", "NIPCI5412-NIPCI5412", "-NIPCI5421" }, result.ChildCompareResults.Select(child => Name(child.FirstContent) + "-" + Name(child.SecondContent)));
            // MatchType is compared as text: the one-sided entries are None and the shared device
            // is Exact.
            Assert.Equal(new[] { "None", "Exact", "None" }, result.ChildCompareResults.Select(child => child.MatchType.ToString()));
        }

        /// <summary>
        /// A missing side becomes an empty string, so one-sided pairs read as name- or -name.
        /// </summary>
        private static string Name(ISystemModelContent module) => module == null ? string.Empty : ((IProcess)module).Name;

        private static IFacade CreateSystemModel()
        {
            // The first catalog comes from the desktop system management assembly, loaded by name;
            // the catalog items' assembly is taken without its system-diagram namespace.
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(Types(typeof(DesktopSystemManagementTests).Assembly, "NationalInstruments.Desktop.SystemManagement")),
                new TypeCatalog(Types(typeof(NIPCI5402CatalogItem).Assembly, null).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false))),
                new TypeCatalog(Types(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly, null)),
                new TypeCatalog(Types(typeof(DesktopKind).Assembly, null)));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none); for this test's own assembly, the desktop system management's.
        private static Type[] Types(System.Reflection.Assembly assembly, string assemblyName)
        {
            // When a name is given, the assembly argument is ignored and the named assembly is
            // loaded instead.
            if (assemblyName != null)
            {
                assembly = System.Reflection.Assembly.Load(assemblyName);
            }
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // The exception's Types array keeps the types that loaded, with null for each
                // failure, which the filter below drops.
                types = e.Types;
            }
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)).ToArray();
        }

        /// <summary>
        /// Probes only public fields and properties plus the type's attributes; a type that throws
        /// on any of these is left out.
        /// </summary>
        private static bool Loads(Type type)
        {
            try
            {
                type.GetFields();
                type.GetProperties();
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
