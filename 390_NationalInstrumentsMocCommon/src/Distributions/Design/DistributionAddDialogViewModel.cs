using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Provides the view model for the standard Distribution Add dialog, including validation of the distribution build target.
    /// </summary>
    public abstract class DistributionAddDialogViewModel<T> : FilteredTreeViewDialogViewModel<T>
    {
        /// <summary>
        /// Initializes the <see cref="DistributionAddDialogViewModel{T}" /> class.
        /// </summary>
        protected DistributionAddDialogViewModel(DocumentEditSite site, DistributionViewModel distributionViewModel)
            : base(site)
        {
            DistributionViewModel = distributionViewModel;
        }

        /// <summary>
        /// Returns the distribution view model.
        /// </summary>
        protected DistributionViewModel DistributionViewModel { get; }

        /// <summary>
        /// Returns the distribution definition.
        /// </summary>
        protected DistributionDefinition Distribution => DistributionViewModel?.DistributionDefinition;

        /// <summary>
        /// Returns the project that contains this definition.
        /// </summary>
        protected Project Project => Distribution.ReferencingEnvoy.Project;

        /// <summary>
        /// Returns the name of the build target for the distribution.
        /// </summary>
        protected QualifiedName BuildTargetName { get; private set; }

        /// <summary>
        /// Returns a value indicating whether to return an error if the Distribution does not have a BuildTarget defined on Add.
        /// </summary>
        protected virtual bool ShowNoBuildTargetErrorOnAdd => false;

        /// <inheritdoc />
        protected override bool ShouldShowDialog()
        {
            // The target name is resolved before the dialog opens and stored for later use in
            // UpdateModel, even when the error check is turned off.
            BuildTargetName = GetBuildTargetName();

            if (ShowNoBuildTargetErrorOnAdd)
            {
                // The check fails both when no target is named and when the named target no longer
                // resolves in the project.
                if (BuildTargetName.IsEmpty ||
                    Project.LocalResolve(BuildTargetName).IsEmpty())
                {
                    HandleInvalidBuildTarget();

                    // Returning false cancels the dialog after the user has been told to pick a
                    // build target.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Handles invalid build target selected for distribution.
        /// </summary>
        protected virtual void HandleInvalidBuildTarget()
        {
            NIMessageBox.Show(LocalizedStrings.DistributionDocument_AddButtonNoTargetSelectedMessageBoxText);
            // Highlights the build target switcher so the user can see where to set the target.
            EditSite.HighlightCommand(DistributionCommands.BuildTargetSwitcherShellRelayCommand, null);
        }

        /// <inheritdoc />
        protected override void UpdateModel()
        {
            base.UpdateModel();
            // With nothing selected and no leaf items, no transaction is opened, so the undo
            // history gets no empty entry.
            if (!SelectedLeafItems.Any() && !AllLeafItems.Any())
            {
                return;
            }

            using (var t = Distribution.TransactionManager.BeginTransaction(
                "Adding and removing members",
                TransactionPurpose.User))
            {
                // The build target is assigned inside the same transaction as the member changes,
                // so one undo reverts both.
                SetBuildTargetIfEmpty();
                var newlyAddedItems = UpdateItemsInDistribution();
                // The tag carries the newly added elements so they can be selected once the
                // transaction commits.
                t.AddTag(new DistributionItemsSelectTag(newlyAddedItems));
                t.Commit();
            }
        }

        private QualifiedName GetBuildTargetName()
        {
            var buildTargetName = Distribution.BuildTarget;

            if (buildTargetName.IsEmpty)
            {
                // With no target set on the distribution, a target is picked automatically only
                // when exactly one candidate exists; otherwise the name stays empty.
                var singleTarget = GetSingleTargetOrNull();
                if (singleTarget != null)
                {
                    buildTargetName = singleTarget.MakeAbsoluteQualifiedName();
                }
            }

            return buildTargetName;
        }

        private ITargetScope GetSingleTargetOrNull()
        {
            // TryGetSingleElement leaves scopeService null when there are zero or several
            // candidates, which the null-conditional below relies on.
            Distribution.GetPossibleBuildTargets().TryGetSingleElement(out ITargetScopeService scopeService);
            return scopeService?.TargetScope;
        }

        private void SetBuildTargetIfEmpty()
        {
            if (Distribution.BuildTarget.IsEmpty)
            {
                // A target the user already set is never overwritten; only an empty one takes the
                // name resolved when the dialog opened.
                Distribution.BuildTarget = BuildTargetName;
            }
        }

        /// <summary>
        /// Updates the items in the <see cref="FilteredTreeViewDialogViewModel{T}.SelectedLeafItems" /> so the 
        /// <see cref="Distribution" /> is up to date and removes those which are not selected.
        /// </summary>
        /// <returns>
        /// Returns any new source model elements that were added to the distribution.
        /// </returns>
        protected abstract IEnumerable<Element> UpdateItemsInDistribution();
    }
}
