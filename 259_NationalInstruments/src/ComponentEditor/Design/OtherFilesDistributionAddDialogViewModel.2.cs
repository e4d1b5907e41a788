/*
 * Builds the selectable entries for the dialog that adds other files to a distribution.
 * GetPotentialEnvoys collects candidates: external-file envoys under the project's null target and
 * its default compiled target, plus package dependency envoys. GetAddDialogItemsAsync matches each
 * candidate to an exported member-item info by file extension, wraps it in a leaf item, and locks
 * the selection of items the distribution already holds. All the work runs synchronously, and the
 * result comes back as a completed task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Restricted.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class OtherFilesDistributionAddDialogViewModel : DistributionMemberAddDialogViewModel
    {
        /// <summary>
        /// Initializes a new instance of the OtherFilesDistributionAddDialogViewModel class.
        /// </summary>
        public OtherFilesDistributionAddDialogViewModel ()
        {
        }

        /// <inheritdoc />
        public override string AddDialogTitle => Resources.LocalizedStrings.DistributionDocument_AddOtherFilesDialog;

        /// <inheritdoc />
        protected override Task<IEnumerable<IDistributionSortedTreeViewDataItem<DistributionAddableItem>>> GetAddDialogItemsAsync (
            Project project, QualifiedName buildTarget, DistributionDefinition distribution)
        {
            IReadOnlyCollection<Envoy> potentialEnvoys = GetPotentialEnvoys (project);
            var exports = project.Host.GetExports<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo>();
            List<IDistributionSortedTreeViewDataItem<DistributionAddableItem>> items =
                new List<IDistributionSortedTreeViewDataItem<DistributionAddableItem>> ();
            // These are the dependency target names of the current members, which are later
            // compared with each envoy's absolute qualified name.
            var currentDistributionMemberContent = distribution.OtherFileMemberItems.Select(p => p.GetDependencyTargetName()).ToList();
            foreach (var envoy in potentialEnvoys)
            {
                string fileName = envoy.Name.Last;
                string extension = LongPath.GetExtension(fileName);
                // The export is chosen only by the extension of the last name segment. For
                // example, "data.csv" takes the other-files export whose FileExtension is ".csv"
                // if one exists, and otherwise the support-file export.
                var item = exports.FirstOrDefault
                    (x => x.Metadata.GroupId == OtherFilesDistributionGroupViewModel.UniqueId
                        && extension == x.Metadata.FileExtension)
                    ?? exports.GetSupportFileExport();

                string memberContentTypeId = item.Metadata.MemberContentTypeId;
                // The search category is null when the export's value is not a
                // DistributionMemberItemViewModelInfo.
                string searchCategoryName = ((object)item.Value as DistributionMemberItemViewModelInfo)?.AddDialogSearchCategory;
                QualifiedName addableItemName = envoy.MakeAbsoluteQualifiedName();
                var listItem = CreateLeafDataItem (fileName, searchCategoryName,
                    new DistributionAddableItem (addableItemName, memberContentTypeId));
                // A file that is already a member stays shown, but the user can't change its
                // selection state.
                listItem.IsSelectionStateUnchangeable = currentDistributionMemberContent.Contains(addableItemName);
                items.Add (listItem);
            }
            // Nothing here awaits, so a completed task is returned.
            return Task.FromResult (items.AsEnumerable ());
        }

        private static IReadOnlyCollection<Envoy> GetPotentialEnvoys (Project project)
        {
            var externalFilesDmeInProject = project.NullTarget.Envoy.GetDescendantsBreadthFirst ()
                .OfType<Envoy> ()
                .Where (envoy => envoy.IsExternalFile ());
            var externalFilesDmeInProjectDefaultCompiledTarget = project.FindDefaultCompiledTarget()?.Envoy
                .GetDescendantsBreadthFirst()
                .OfType<Envoy>()
                .Where(envoy => envoy.IsExternalFile());

            // Building a set means an envoy found under both targets is listed once. The null
            // check covers projects that have no default compiled target.
            var potentialEnvoys = externalFilesDmeInProjectDefaultCompiledTarget != null
                ? externalFilesDmeInProject.Concat(externalFilesDmeInProjectDefaultCompiledTarget).ToHashSet()
                : externalFilesDmeInProject.ToHashSet();
            var packageDependencies = project.GetPackageDependenciesEnvoys();
            // Package dependency envoys are added whether or not they are external files.
            potentialEnvoys.AddRange (packageDependencies);
            return potentialEnvoys;
        }
    }
}
