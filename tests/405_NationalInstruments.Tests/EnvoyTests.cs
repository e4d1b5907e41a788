/*
 * Tests build a bare project, add envoys to it through top-level user transactions, and then check
 * naming, resolution, linking, dependency resolution, deletion and embedded-definition wiring.
 * Every change goes through the project's TransactionManager, so each test can undo its last step
 * and check that names, links, targets and owners revert with it. AddEnvoy is the shared helper:
 * it places a new envoy either under another envoy or directly under an envoy manager such as the
 * project.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The envoys of a project: their names, the scope that resolves them, the links between envoys of the same item,
    /// and the dependencies the linker keeps resolved.
    /// </summary>
    public class EnvoyTests
    {
        /// <summary>
        /// The three nulls stand where FileImportTests passes a composition host, a storage manager
        /// and a project file path, so these projects have none of them.
        /// </summary>
        private static Project CreateProject() => new Project(null, null, null);

        private static EmbeddedDefinitionReference AddEnvoy(Project project, Element parent, string name)
        {
            var envoy = new EmbeddedDefinitionReference();
            // The name is set and the envoy attached inside one top-level transaction, so a single
            // Undo removes both; a parent that is not an Envoy is cast to EnvoyManager, so passing
            // any other Element throws InvalidCastException.
            project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                if (parent is Envoy owner)
                {
                    owner.AddEnvoy(envoy);
                }
                else
                {
                    ((EnvoyManager)parent).AddEnvoy(envoy);
                }
            });
            return envoy;
        }

        [Fact]
        public void NestedEnvoysAreNamedFromTheProjectDownAndResolvedByThoseNames()
        {
            var project = CreateProject();
            var folder = AddEnvoy(project, project, "Folder");
            var item = AddEnvoy(project, folder, "Item");

            // The absolute name starts with an empty identifier for the project root, so Item
            // under Folder gives ("", "Folder", "Item"), while the relative dependency name drops
            // that root.
            Assert.Equal(new QualifiedName("", "Folder", "Item"), item.MakeAbsoluteQualifiedName());
            Assert.Equal(new QualifiedName("Folder", "Item"), item.MakeRelativeDependencyName());
            Assert.Same(item, project.Resolve(new QualifiedName("Folder", "Item"), new ResolveOptions(AutoResolveModes.None)).Single());
            Assert.Same(item, project.Resolve(new QualifiedName("", "Folder", "Item"), new ResolveOptions(AutoResolveModes.None)).Single());
            // Both the relative and the absolute form resolve to the same envoy, but the bare name
            // Item does not, because the envoy is only reachable through Folder.
            Assert.Empty(project.Resolve(new QualifiedName("Item"), new ResolveOptions(AutoResolveModes.None)));
        }

        [Fact]
        public void ARenameIsUndoneAndTheNamesFollow()
        {
            var project = CreateProject();
            var folder = AddEnvoy(project, project, "Folder");
            var item = AddEnvoy(project, folder, "Item");

            // The rename is its own transaction, so the later Undo reverts only it and leaves both
            // added envoys in place; the child's path follows the parent's new name.
            project.TransactionManager.TransactTopLevel("Rename", TransactionPurpose.User, () => folder.Name = new QualifiedName("Renamed"));
            Assert.Same(item, project.LocalResolve(new QualifiedName("Renamed", "Item")).Single());

            project.TransactionManager.Undo();
            Assert.Equal(new QualifiedName("Folder"), folder.Name);
            Assert.Same(item, project.LocalResolve(new QualifiedName("Folder", "Item")).Single());
            // After the undo the old path resolves again and the renamed path no longer does, so
            // the scope's lookup reverts together with the Name property.
            Assert.Empty(project.LocalResolve(new QualifiedName("Renamed", "Item")));
        }

        [Fact]
        public void EnvoysOfTheSameItemShareALinkUntilOneLeaves()
        {
            var project = CreateProject();
            var first = AddEnvoy(project, project, "Shared");
            // This envoy manager is not the project; embedding it under Library gives a second
            // place where an envoy named Shared can live.
            var other = new EnvoyManagerFile();
            var library = AddEnvoy(project, project, "Library");
            project.TransactionManager.TransactTopLevel("Library", TransactionPurpose.User, () => library.SetEmbeddedDefinition(other));
            var second = AddEnvoy(project, other, "Shared");

            Assert.False(first.LinkId.IsInvalid);
            // Two envoys with the same name in different managers share one valid LinkId, and
            // first's LinkedEnvoys lists only second, not first itself; Library, under another
            // name, gets a different link.
            Assert.Equal(first.LinkId, second.LinkId);
            Assert.Equal(new Envoy[] { second }, first.LinkedEnvoys.ToArray());
            Assert.NotEqual(first.LinkId, library.LinkId);

            // Undo reverts only the last transaction, the addition of second, which leaves second
            // with an invalid LinkId and first with no linked envoys.
            project.TransactionManager.Undo();
            Assert.True(second.LinkId.IsInvalid);
            Assert.Empty(first.LinkedEnvoys);
        }

        [Fact]
        public void ADependencyResolvesToItsTargetAndLosesItWhenTheTargetGoes()
        {
            var project = CreateProject();
            var holder = AddEnvoy(project, project, "Holder");
            var definition = new TestDefinition();
            var dependent = new TestDependent();
            // The definition, the dependent and its target name are set in one transaction, so one
            // Undo would remove all three.
            project.TransactionManager.TransactTopLevel("Definition", TransactionPurpose.User, () =>
            {
                holder.SetEmbeddedDefinition(definition);
                definition.AddComponent(dependent);
                dependent.Target = new QualifiedName("Target");
            });
            // No envoy named Target exists yet, so the dependent stays unresolved.
            Assert.Null(dependent.SelectedQualifiedTarget);

            var target = AddEnvoy(project, project, "Target");
            // Adding the target in a later transaction resolves the dependent without touching it,
            // and the last change it reports is Resolve.
            Assert.Same(target, dependent.SelectedQualifiedTarget);
            Assert.Equal(ExportsChangeReason.Resolve, dependent.Changes.Last());

            // Renaming the target away from the name the dependent asks for unresolves it again,
            // reported as Unresolve.
            project.TransactionManager.TransactTopLevel("Rename", TransactionPurpose.User, () => target.Name = new QualifiedName("Moved"));
            Assert.Null(dependent.SelectedQualifiedTarget);
            Assert.Equal(ExportsChangeReason.Unresolve, dependent.Changes.Last());

            // The first Undo reverts the rename and re-resolves the dependent; the second removes
            // the target envoy itself, leaving the dependent unresolved.
            project.TransactionManager.Undo();
            Assert.Same(target, dependent.SelectedQualifiedTarget);
            project.TransactionManager.Undo();
            Assert.Null(dependent.SelectedQualifiedTarget);
        }

        [Fact]
        public void ADeletedEnvoyIsExplicitlyDeletedUntilTheDeleteIsUndone()
        {
            var project = CreateProject();
            var item = AddEnvoy(project, project, "Item");

            project.TransactionManager.TransactTopLevel("Delete", TransactionPurpose.User, () => item.Delete());
            // Deleting inside a transaction marks the envoy explicitly deleted and clears its
            // Owner; undoing restores both, with the project as owner again.
            Assert.True(item.IsExplicitlyDeleted());
            Assert.Null(item.Owner);

            project.TransactionManager.Undo();
            Assert.False(item.IsExplicitlyDeleted());
            Assert.Same(project, item.Owner);
        }

        [Fact]
        public void AnEmbeddedDefinitionIsServedByItsEnvoy()
        {
            var project = CreateProject();
            var holder = AddEnvoy(project, project, "Holder");
            var definition = new TestDefinition();
            project.TransactionManager.TransactTopLevel("Definition", TransactionPurpose.User, () => holder.SetEmbeddedDefinition(definition));

            // Embedding links both ways, and the definition takes its name from the envoy and its
            // parent scope and transaction manager from the envoy's project.
            Assert.Same(definition, holder.ReferenceDefinition);
            Assert.Same(holder, definition.ReferencingEnvoy);
            Assert.Equal(new QualifiedName("Holder"), definition.Name);
            Assert.Same(project, definition.ParentScope);
            Assert.Same(project.TransactionManager, definition.TransactionManager);
        }
    }
}
