using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.Tests.Builders
{
    /// <summary>
    /// The builders' rules on a system diagram: which software processes a target takes, and the services its components get.
    /// </summary>
    public class ComponentAdoptionTests
    {
        [Fact]
        public void TheDevelopmentSystemTargetTakesApplicationAndLibraryComponents()
        {
            var (_, targetProcess) = PlaceDevelopmentSystem();

            // The catalog items the target's process factory offers (its software filter asks the target's scope).
            var adoptable = targetProcess.ProcessFactory.AdoptableCatalogItems(targetProcess).ToList();
            Assert.Contains(LibraryCatalogItem.Name, adoptable);
            Assert.Contains(ApplicationCatalogItem.Name, adoptable);
        }

        [Fact]
        public void TheBuildersGiveIconsOnlyToContentInABuildSpecification()
        {
            var (facade, targetProcess) = PlaceDevelopmentSystem();
            var (library, _) = AddLibrary(facade, targetProcess);

            // The component process service builder gives the component the builders' icon service first; a component made
            // under a target lies in the target's build specification, so the service claims it; the target lies in none,
            // so the diagram falls back to the catalog's icon, and asking the service anyway fails.
            var iconService = library.QueryService<SystemDiagramIconService>().First();
            Assert.Equal("ComponentIconService", iconService.GetType().Name);
            Assert.True(iconService.HasCustomIcon(library));
            Assert.False(iconService.HasCustomIcon(targetProcess));
            Assert.Throws<System.ArgumentException>(() => iconService.GetPartsViewIcon(targetProcess, PlatformBrush.NullBrush));
        }

        [Fact]
        public void ALibraryAddedUnderTheDevelopmentSystemGetsAHiddenProcessOnTheTarget()
        {
            var (facade, target) = PlaceDevelopmentSystem(componentEnvoys: true);
            var (library, envoy) = AddLibrary(facade, target);

            // The project's software process rule made the process for the user's envoy (the component envoy management
            // maps it and makes no second file); the development system has no diagram content, so neither has the library.
            Assert.True(library.IsKind<LibraryKind>());
            Assert.Same(target, library.FindOwningTargetProcess());
            Assert.False(library.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram));
            Assert.Single(((IEnvoyFacadeHelper)facade).GetAssociatedEnvoy(target).GetDescendantsBreadthFirst().OfType<Envoy>()
                .Where(item => item.ModelDefinitionType == ComponentDefinition.ModelDefinitionTypeKeyword));
            Assert.Equal(envoy.Name.Last, library.AliasName);
        }

        // The user adds a library under the target in the project, with the user-created envoy tag: the project's software
        // process rule gives it its process on the target. The process is a change of the system diagram: its transaction is
        // open around the project's, as tests/259 opens both.
        private static (IProcess Library, Envoy Envoy) AddLibrary(IFacade facade, IProcess target)
        {
            var helper = (IEnvoyFacadeHelper)facade;
            var targetEnvoy = helper.GetAssociatedEnvoy(target);
            Envoy envoy = null;
            facade.TransactionManager.TransactTopLevel("Add new component", TransactionPurpose.User, () =>
            {
                using (var transaction = targetEnvoy.Project.TransactionManager.BeginTransaction("Add new component", TransactionPurpose.User))
                using (var file = ComponentCreator.CreateComponent(targetEnvoy, new QualifiedName("Library.gcomp"), GLibraryComponentSubtype.Identifier))
                {
                    envoy = file.Envoy;
                    transaction.AddTag(new UserCreatedEnvoyTag(envoy));
                    transaction.Commit();
                }
            });
            return ((IProcess)helper.GetAssociatedContent(envoy), envoy);
        }

        // A system diagram with the development system target placed on it, in a new project; without the builders' component
        // envoy management a placed component has no envoy, so it lies in no build specification.
        private static (IFacade Facade, IProcess Target) PlaceDevelopmentSystem(bool componentEnvoys = false)
        {
            var host = SystemDesignHost.NewHost(
                // The envoy creation builder adds the target's scope envoy to the project.
                new TypeCatalog(typeof(SystemDesignDefinition).Assembly.GetType("NationalInstruments.SystemModel.Envoys.EnvoyCreationServiceBuilder", true)),
                new TypeCatalog(Types(System.Type.GetType("NationalInstruments.Restricted.Desktop.SystemModel.DevSystemCatalogItem, NationalInstruments.Desktop.SystemDesign", true).Assembly)),
                new TypeCatalog(Types(typeof(LibraryKind).Assembly,
                    type => IsNoDesigner(type) && (componentEnvoys || !type.Name.EndsWith("EnvoyManagementServiceBuilder")))),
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
