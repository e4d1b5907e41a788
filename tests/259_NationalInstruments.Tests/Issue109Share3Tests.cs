using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    /// <summary>
    /// A component's configurations and item properties, and the record of a build's output files.
    /// </summary>
    public class Issue109Share3Tests
    {
        [Fact]
        public void RemovingTheDefaultConfigurationMakesARemainingOneTheDefault()
        {
            var component = (ComponentDefinition)CreateComponent().ReferenceDefinition;
            var removed = component.DefaultConfiguration;
            ComponentConfiguration remaining = null;
            component.TransactionManager.TransactTopLevel("Add configuration", TransactionPurpose.User,
                () => remaining = component.AddComponentConfiguration("Release"));

            component.TransactionManager.TransactTopLevel("Remove configuration", TransactionPurpose.User,
                () => Assert.True(component.RemoveComponentConfiguration(removed)));

            Assert.Same(remaining, component.DefaultConfiguration);
        }

        [Fact]
        public void ItemPropertiesThatDifferOnlyInTheirOutputFolderAreNotTheSame()
        {
            var properties = new ComponentItemProperties { OverridingOutputFolder = "Output" };

            Assert.False(ComponentItemProperties.HasSameValues(properties, ComponentItemProperties.Default));
        }

        [Fact]
        public void AFileInASiblingFolderIsNotRecordedAsBuildOutput()
        {
            var output = new BuildOutput(@"C:\Builds\Motor", string.Empty);

            output.AddBuildArtifact(@"C:\Builds\Motor\Motor.nipkg");
            output.AddBuildArtifact(@"C:\Builds\Motor2\Motor2.nipkg");

            Assert.Equal(new[] { @"C:\Builds\Motor\Motor.nipkg" }, output.BuiltArtifacts);
        }

        [Fact]
        public void SettingTheRecordedFilesToThemselvesKeepsThem()
        {
            var output = new BuildOutput(@"C:\Builds\Motor", string.Empty);
            output.AddBuildArtifact(@"C:\Builds\Motor\Motor.nipkg");

            output.BuiltArtifacts = output.BuiltArtifacts;

            Assert.Equal(new[] { @"C:\Builds\Motor\Motor.nipkg" }, output.BuiltArtifacts);
        }

        private static Envoy CreateComponent()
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
            return CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(ComponentModelTests.LoadableTypes(typeof(ComponentDefinition).Assembly, type => type.Namespace?.Contains("SourceModel") == true)),
                new TypeCatalog(typeof(CompositionHost), typeof(FileTypeManager), typeof(DocumentManager),
                    typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"))));
        }
    }
}
