/*
 * Fills the Add Other Files dialog of a distribution editor and adds the chosen files to the
 * distribution. GetPotentialEnvoys collects the external-file envoys under the project's null
 * target, under the default compiled target when there is one, and among the package dependencies,
 * all in one set. GetDialogItemsAsync makes a leaf item for each envoy. The item's content type
 * and search category come from an exported member-item info that matches its extension in this
 * group. Items already in the distribution are locked. After the user chooses,
 * UpdateItemsInDistribution turns SelectedLeafItems into distribution members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class OtherFilesDistributionAddDialogViewModel : DistributionMemberAddDialogViewModel
    {
        #region Construction

        public OtherFilesDistributionAddDialogViewModel(DocumentEditSite site, DistributionViewModel distribution)
            : base(site, distribution)
        {
        }

        #endregion

        #region DistributionMemberAddDialogViewModel Overrides

        public override string DialogTitle => LocalizedStrings.DistributionDocument_AddOtherFilesDialog;

        protected override Task<IEnumerable<IFilteredTreeViewDataItem<DistributionAddableItem>>> GetDialogItemsAsync()
        {
            // The work is done synchronously; the finished list is wrapped in a completed task at
            // the end.
            var potentialEnvoys = GetPotentialEnvoys(Project);
            var itemInfos = Project.Host.GetExports<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo>();

            var items = new List<IFilteredTreeViewDataItem<DistributionAddableItem>>();

            // Existing members are keyed by dependency target name, so they can be compared with
            // each envoy's absolute qualified name below.
            var distributionMemberItemsQualifiedNames = Distribution.OtherFileMemberItems.Select(item => item.GetDependencyTargetName()).ToList();
            foreach (var potentialEnvoy in potentialEnvoys)
            {
                // The last segment of the envoy's name, which supplies both the display text and
                // the extension.
                var potentialEnvoyName = potentialEnvoy.Name.Last;
                var extension = NationalInstruments.Core.IO.LongPath.GetExtension(potentialEnvoyName);
                // For example, "data.csv" gives ".csv", which selects the export whose GroupId is
                // this group's id and whose FileExtension is ".csv"; if none matches, the
                // support-file export is used.
                var itemInfo = itemInfos.FirstOrDefault(x => x.Metadata.GroupId == OtherFilesDistributionGroupViewModel.UniqueId && extension == x.Metadata.FileExtension)
                                            ?? itemInfos.GetSupportFileExport();
                var contentType = itemInfo.Metadata.MemberContentTypeId;
                // The search category is null when the export value is not a
                // DistributionMemberItemViewModelInfo.
                var searchCategory = (itemInfo.Value as DistributionMemberItemViewModelInfo)?.AddDialogSearchCategory;

                var qualifiedEnvoyName = potentialEnvoy.MakeAbsoluteQualifiedName();
                var item = CreateLeafDataItem(potentialEnvoyName, searchCategory,
                    new DistributionAddableItem(qualifiedEnvoyName, contentType));

                // Disables selection state change if item is already present in distribution definition
                item.IsSelectionStateUnchangeable = distributionMemberItemsQualifiedNames.Contains(qualifiedEnvoyName);

                items.Add(item);
            }

            // Returns a completed task holding the list.
            return Task.FromResult(items.AsEnumerable());
        }

        /// <summary>
        /// Each chosen file is added by its name, with the member content type of its item, in the order chosen.
        /// </summary>
        /// <returns>The members added.</returns>
        protected override IEnumerable<Element> UpdateItemsInDistribution()
        {
            var addedMembers = new List<Element>();
            foreach (var addableItem in SelectedLeafItems)
            {
                // Each item gets fresh initialization info built from its qualified name. The
                // content type chosen when the dialog was filled then replaces the one set by
                // Create.
                var initializationInfo = DistributionMemberContentTypeInitializationInfo.Create(Project.Host, Distribution, addableItem.Name);
                initializationInfo.MemberContentTypeId = XName.Get(addableItem.MemberContentTypeId);
                // Members are returned in the order of SelectedLeafItems.
                addedMembers.Add(Distribution.AddItemToDistribution(initializationInfo));
            }
            return addedMembers;
        }

        #endregion

        #region Private Methods

        private static IReadOnlyCollection<Envoy> GetPotentialEnvoys(Project project)
        {
            // Walks the null target's scope breadth-first and keeps only envoys that are external
            // files.
            var descendantExternalFiles = ((IQualifiedScopeService)project.NullTarget).Envoy.GetDescendantsBreadthFirst()
                .OfType<Envoy>().Where(envoy => envoy.IsExternalFile());

            // This is currently the only way to get the compiled files that might not belong to a target.
            var defaultCompiledTargetConstantsExternalFiles =
                ((IQualifiedScopeService)MocCommon.SourceModel.DefaultCompiledTargetConstants.FindDefaultCompiledTarget(project))?.Envoy.GetDescendantsBreadthFirst()
                .OfType<Envoy>().Where(envoy => envoy.IsExternalFile());
            // If there is no default compiled target, only the null target's files are used. The
            // set keeps just one copy of an envoy found under both targets.
            var potentialEnvoys =
                (defaultCompiledTargetConstantsExternalFiles != null ? descendantExternalFiles.Concat(defaultCompiledTargetConstantsExternalFiles)
                : descendantExternalFiles).ToHashSet();

            var packageExternalFiles = project.GetPackageDependenciesEnvoys();
            // Package dependency envoys go into the same set, so they are offered beside the
            // project's own files.
            potentialEnvoys.AddRange(packageExternalFiles);

            return potentialEnvoys;
        }

        #endregion
    }
}
