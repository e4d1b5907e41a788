using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.HierarchyViewer.Design;
using NationalInstruments.VI.HierarchyViewer.SourceModel;
using Xunit;

namespace NationalInstruments.VI.HierarchyViewer.Tests
{
    /// <summary>The class hierarchy's document type, exported as 234's composition cache exports it.</summary>
    [ExportDocumentAndFileType(typeof(ClassHierarchyDocument), "{" + ClassHierarchyViewerNamespaceSchema.ParsableNamespaceName + "}" + ClassHierarchyDefinition.ModelDefinitionTypeLocalName,
        typeof(ExportedClassHierarchyDocumentType), "{1}", "", UserAddableState.DefaultToUserCreatable)]
    public sealed class ExportedClassHierarchyDocumentType : ClassHierarchyDocumentType
    {
    }

    /// <summary>
    /// The class hierarchy of a target: every user-defined class on it (through the target's type notification service
    /// and each class's type definition cache), each base shown above the classes derived from it, the root class by name
    /// only, plain types left out.
    /// </summary>
    public class ClassHierarchyTests : HierarchyTestProject
    {
        /// <summary>Adds a type definition under the target: a class when a base is named, else a plain type.</summary>
        private Envoy AddType(string name, QualifiedName baseName)
        {
            // A class's data: an empty cluster (the new-file template's control definition, which would give it, is absent).
            var type = GTypeDefinition.Create(new ElementCreateInfo(_host));
            type.UnderlyingType = SolvaNia.Factory.DefineCluster().CreateType();
            var envoy = AddItem(name, type);
            type.TransactionManager.TransactTopLevel("Base", TransactionPurpose.User, () => type.BaseTypeQualifiedName = baseName);
            return envoy;
        }

        [Fact]
        public async Task TheClassHierarchyDocumentShowsEachBaseAboveItsDerivedClasses()
        {
            // The steps of View in Class Hierarchy below its window (the document manager's EditDocument needs WPF). The
            // command's check binds each type's cache service, which tells the target's type notification service of it
            // (the caches' immediate binding when their envoy is targeted is not done by this generation's envoys).
            var shape = AddType("Shape.gtype", TargetCommonTypes.GObjectQualifiedName);
            var circle = AddType("Circle.gtype", new QualifiedName("Shape.gtype"));
            var plain = AddType("Plain.gtype", QualifiedName.Empty);
            var parameter = new BaseCommandParameter { Parameter = circle };
            var scoped = new SelectionCommandParameter();
            scoped.Attach(Enumerable.Empty<IViewModel>(), _host, new DocumentEditSite(_host));
            parameter.AttachService(scoped);
            Assert.True(TypeDefinitionPushCommandProvider.ViewInClassHierarchyCommand.CanExecute(parameter, null));
            parameter.Parameter = shape;
            Assert.True(TypeDefinitionPushCommandProvider.ViewInClassHierarchyCommand.CanExecute(parameter, null));
            parameter.Parameter = plain;
            Assert.False(TypeDefinitionPushCommandProvider.ViewInClassHierarchyCommand.CanExecute(parameter, null));

            var document = HierarchyDocumentHelper.FindOrCreateHierarchyDocument<ClassHierarchyDocument>(_target.Envoy, ClassHierarchyDefinition.ModelDefinitionTypeKeyword);
            await document.InitializeOrUpdateHierarchyAsync(shape);
            var nodes = document.HierarchyDefinition.RootDiagram.HierarchyNodes.ToDictionary(n => n.AssociatedDependencyName.Last);
            var root = Assert.IsType<GObjectHierarchyNode>(nodes[TargetCommonTypes.GObjectQualifiedName.Last]);
            Assert.Equal("Other Class", root.UserVisibleName);
            Assert.Equal(new[] { "Shape.gtype" }, root.OutputDependencies.Select(n => n.AssociatedDependencyName.Last));
            Assert.Equal(new[] { "Circle.gtype" }, nodes["Shape.gtype"].OutputDependencies.Select(n => n.AssociatedDependencyName.Last));
            Assert.Equal(new[] { "Shape.gtype" }, nodes["Circle.gtype"].InputDependencies.Select(n => n.AssociatedDependencyName.Last));
            Assert.Equal(3, nodes.Count);
        }
    }
}
