using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.Tests.Builders
{
    /// <summary>
    /// The builders' envoy management of components: a component placed on a target of the system diagram is made in the
    /// project, under the target, and mapped to its process.
    /// </summary>
    public class ComponentEnvoyTests
    {
        [Fact]
        public void ALibraryPlacedOnATargetGetsItsComponentEnvoyUnderTheTarget()
        {
            var (facade, target) = PlaceDevelopmentSystem();
            var helper = (IEnvoyFacadeHelper)facade;
            IProcess library = null;
            // The component's file is a change of the project, the process one of the system diagram: both are open, as
            // tests/259 opens the project's for its component.
            helper.RootEnvoy.Project.TransactionManager.TransactTopLevel("Place a library", TransactionPurpose.User, () =>
                facade.TransactionManager.TransactTopLevel("Place a library", TransactionPurpose.User,
                    () => library = facade.Instantiate(LibraryCatalogItem.Name, target)));

            var envoy = helper.GetAssociatedEnvoy(library);
            Assert.NotNull(envoy);
            Assert.Equal(ComponentDefinition.ModelDefinitionTypeKeyword, envoy.ModelDefinitionType);
            Assert.True(helper.GetAssociatedEnvoy(target).IsAncestorOf(envoy));
        }

        // A system diagram with the development system target placed on it, in a new project (the host is tests/279's).
        private static (IFacade Facade, IProcess Target) PlaceDevelopmentSystem()
        {
            var host = SystemDesignHost.NewHost(
                // The envoy creation builder adds the target's scope envoy to the project.
                new TypeCatalog(typeof(SystemDesignDefinition).Assembly.GetType("NationalInstruments.SystemModel.Envoys.EnvoyCreationServiceBuilder", true)),
                new TypeCatalog(Types(System.Type.GetType("NationalInstruments.Restricted.Desktop.SystemModel.DevSystemCatalogItem, NationalInstruments.Desktop.SystemDesign", true).Assembly)),
                new TypeCatalog(Types(typeof(LibraryKind).Assembly)),
                new TypeCatalog(Types(typeof(ComponentDefinition).Assembly, type => type.Namespace?.Contains("SourceModel") == true)),
                new TypeCatalog(typeof(FileTypeManager), typeof(DocumentManager),
                    typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            var systemDesign = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            var project = SystemDesignHost.CreateSystemDesignFile(host, systemDesign).ReferencingEnvoy.Project;
            var facade = systemDesign.SystemModelFacade;
            facade.TransactionManager.TransactTopLevel("Place the development system", TransactionPurpose.User,
                () => facade.Instantiate(XName.Get("DevSystem", "http://www.ni.com/SystemDesigner/Desktop/SystemModel")));
            var target = project.GetDescendantsBreadthFirst().OfType<Envoy>().Single(envoy => envoy.ModelDefinitionType.LocalName == "DevSystem");
            return (facade, (IProcess)((IEnvoyFacadeHelper)facade).GetAssociatedContent(target));
        }

        // The types of an assembly whose members load without WPF (Mono has none), less the designers.
        private static System.Type[] Types(System.Reflection.Assembly assembly, System.Func<System.Type, bool> wanted = null)
        {
            System.Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            return types.Where(type => type != null && (wanted ?? IsNoDesigner)(type) && Loads(type)).ToArray();
        }

        private static bool IsNoDesigner(System.Type type) => !(type.Namespace?.Contains(".Design") ?? false)
            && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder";

        private static bool Loads(System.Type type)
        {
            try
            {
                type.GetMembers(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
                type.GetCustomAttributes(true);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
