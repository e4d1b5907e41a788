/*
 * Builds projects on a composition host and checks the component model through them: a new G
 * Library component's owner and default configuration, subtype-change notifications, a target's
 * default build specification, the debugging command, the removal of the default configuration,
 * and the comparison of item properties. CreateComponent is the shared entry point and is also
 * used by BuildTests. Inside one top-level transaction it adds a target scope, an embedded build
 * specification named Build and a Library.gcomp component. CreateHost builds the catalog from the
 * model assembly's SourceModel types plus a few shell types, and LoadableTypes, with Loads, drops
 * any type whose members or attributes fail to load.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    /// <summary>
    /// A component made through the component editor's model: the ".gcomp" file type found through composition makes the
    /// component file, whose definition gets the default configuration of the subtype asked for.
    /// </summary>
    public class ComponentModelTests
    {
        [Fact]
        public void ANewComponentMadeThroughItsFileTypeIsAGLibraryWithItsDefaultConfiguration()
        {
            var envoy = CreateComponent();

            // The owner must be the build specification envoy that CreateComponent names Build; an
            // owner that is not an envoy gives null, and the assert fails.
            Assert.Equal("Build", envoy.Owner is Envoy owner ? owner.Name.Last : null);
            var component = (ComponentDefinition)envoy.ReferenceDefinition;
            // The subtype is G Library because CreateComponent passes
            // GLibraryComponentSubtype.Identifier.
            Assert.IsType<GLibraryComponentSubtype>(component.DefaultConfiguration.ComponentSubtype);
            Assert.Equal(ComponentType.Library, component.ComponentType);
        }

        [Fact]
        public void AChangeOfAConfigurationsSubtypeIsReportedByTheComponentsEditNotificationService()
        {
            var envoy = CreateComponent();
            var component = (ComponentDefinition)envoy.ReferenceDefinition;
            var changed = new System.Collections.Generic.List<ComponentConfiguration>();
            // Exactly one notification service must be reachable from the envoy, or Single throws.
            envoy.QueryService<ComponentEditNotificationService>().Single().ComponentSubtypeChanged +=
                (sender, e) => changed.Add(e.ComponentConfiguration);

            // The subtype is switched from G Library to source library inside a user transaction.
            component.TransactionManager.TransactTopLevel("Change subtype", TransactionPurpose.User,
                () => component.DefaultConfiguration.ComponentSubtypeIdentifier = SourceLibraryComponentSubtype.Identifier);

            // Exactly one event must be raised, and it must carry the configuration that changed.
            Assert.Equal(new[] { component.DefaultConfiguration }, changed);
        }

        [Fact]
        public void ATargetsDefaultBuildSpecificationIsMadeWithTheDefaultComponentAsItsTopLevelConfiguration()
        {
            // Each test makes its own host and project, so no model state carries over from one
            // test to the next.
            var project = new Project(CreateHost(), null, null);
            BuildSpecificationDefinition buildSpecification = null;
            project.TransactionManager.TransactTopLevel("Default build specification", TransactionPurpose.User, () =>
            {
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("My Computer"));
                // Asking the new target for its default build specification creates one.
                buildSpecification = target.GetOrCreateDefaultBuildSpec();
            });

            Assert.Equal("Interactive", buildSpecification.ReferencingEnvoy.Name.Last);
            Assert.NotNull(buildSpecification.ReferencingEnvoy.GetTargetScopeService());
            Assert.Same(project.GetDefaultComponent().DefaultConfiguration, buildSpecification.TopLevelComponentConfigurationReference.Configuration);
        }

        [Fact]
        public void TheRuntimeGroupsDebuggingCheckBoxSetsTheDebuggingTheBuildReads()
        {
            var configuration = ((ComponentDefinition)CreateComponent().ReferenceDefinition).DefaultConfiguration;
            // The cast requires the default configuration's subtype properties to be buildable
            // ones, which hold EnableDebugging.
            var properties = (BuildableComponentSubtypeProperties)configuration.ComponentSubtypeProperties;
            // The instance 313's native application content adds to its runtime group, over the configuration in edit.
            var instance = global::NationalInstruments.ComponentEditor.Design.ComponentCommands.EnableDebuggingCommand.SetParameter(
                new global::NationalInstruments.MocCommon.Components.Design.ComponentConfigurationViewModel(configuration));
            var command = (ShellRelayCommand)instance.Command;
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            // The command's handlers are read from its private fields so that they can be called
            // directly, with no shell around them.
            var execute = (ShellRelayCommand.ExecuteHandler)typeof(ShellRelayCommand).GetField("_execute", flags).GetValue(command);
            var canExecute = (ShellRelayCommand.CanExecuteHandler)typeof(ShellRelayCommand).GetField("_canExecute", flags).GetValue(command);

            // Checking the box: the parameter carries IsChecked true and the instance's own
            // command parameter, and the other two arguments are null.
            execute(new CheckableCommandParameter { Parameter = instance.CommandParameter, IsChecked = true }, null, null);
            // A fresh parameter with IsChecked unset, as when the box is first shown; canExecute
            // has to set IsChecked from the configuration, which the last assert checks.
            var shown = new CheckableCommandParameter { Parameter = instance.CommandParameter };

            Assert.True(properties.EnableDebugging);
            Assert.True(canExecute(shown, null, null));
            Assert.True(shown.IsChecked);
        }

        [Fact]
        public void RemovingTheDefaultConfigurationMakesARemainingOneTheDefault()
        {
            var component = (ComponentDefinition)CreateComponent().ReferenceDefinition;
            var removed = component.DefaultConfiguration;
            ComponentConfiguration remaining = null;
            // A second configuration, Release, is added first so that one remains once the default
            // is removed.
            component.TransactionManager.TransactTopLevel("Add configuration", TransactionPurpose.User,
                () => remaining = component.AddComponentConfiguration("Release"));

            // The remove runs inside its own transaction, and its true result is asserted there.
            component.TransactionManager.TransactTopLevel("Remove configuration", TransactionPurpose.User,
                () => Assert.True(component.RemoveComponentConfiguration(removed)));

            // With the default gone, Release, the only one left, must become the default.
            Assert.Same(remaining, component.DefaultConfiguration);
        }

        [Fact]
        public void ItemPropertiesThatDifferOnlyInTheirOutputFolderAreNotTheSame()
        {
            // Only OverridingOutputFolder differs from Default, so HasSameValues must compare that
            // property too.
            var properties = new ComponentItemProperties { OverridingOutputFolder = "Output" };

            Assert.False(ComponentItemProperties.HasSameValues(properties, ComponentItemProperties.Default));
        }

        /// <summary>
        /// The envoy is assigned inside the transaction's lambda and returned once the transaction
        /// has finished.
        /// </summary>
        internal static Envoy CreateComponent()
        {
            var project = new Project(CreateHost(), null, null);
            Envoy envoy = null;
            project.TransactionManager.TransactTopLevel("New component", TransactionPurpose.User, () =>
            {
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("My Computer"));
                var buildSpecification = target.Envoy.AddNewEmbeddedDefinitionReference(BuildSpecificationDefinition.ModelDefinitionTypeKeyword, new QualifiedName("Build"));
                envoy = ComponentExtensions.CreateComponent(buildSpecification, new QualifiedName("Library.gcomp"), GLibraryComponentSubtype.Identifier).Envoy;
            });
            return envoy;
        }

        private static ICompositionHost CreateHost()
        {
            // The first catalog holds the model assembly's loadable types whose namespace contains
            // SourceModel; the second adds the composition host, the file type and document
            // managers, and TargetScopeServiceFactory, looked up by name.
            return CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(ComponentDefinition).Assembly, type => type.Namespace?.Contains("SourceModel") == true)),
                new TypeCatalog(typeof(CompositionHost), typeof(FileTypeManager), typeof(DocumentManager),
                    typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"))));
        }

        // The wanted types of an assembly whose members load without WPF (Mono has none).
        internal static System.Type[] LoadableTypes(System.Reflection.Assembly assembly, System.Func<System.Type, bool> wanted)
        {
            System.Type[] types;
            try
            {
                // GetTypes throws ReflectionTypeLoadException when some types fail to load; the
                // exception's Types array still holds the loaded ones, with null in place of the
                // rest.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Nulls are dropped first, and Loads runs last so that only wanted types are probed.
            return types.Where(type => type != null && wanted(type) && Loads(type)).ToArray();
        }

        private static bool Loads(System.Type type)
        {
            try
            {
                // Asking for every member and every inherited attribute forces the types they use
                // to resolve; any failure marks the type as not loadable, so the catalog is never
                // given it.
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
