/*
 * Helpers used by hierarchy viewer commands to pick a target scope, read an envoy from a command
 * parameter and find a parent envoy. Target choice lists the project's targets, including
 * aggregated sub-targets and the host pseudo-target. A target selection dialog is shown only when
 * there is more than one target.
 */
using System.Collections.Generic;
using System.Linq;
using ComponentEditor = NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    public static class HierarchyViewerCommandExtensions
    {
        public static ITargetScopeService GetTargetForShowingHierarchy(Project project)
        {
            var userManagedTargetSource = new UserManagedTargetSource(project);
            var targetEnvoys = userManagedTargetSource.GetTargetEnvoys();
            if (targetEnvoys.HasMoreThan(1))
            {
                // The project's active target is passed to the dialog, and whatever the dialog
                // reports as SelectedTarget is returned.
                return PromptTargetSelectionDialog(userManagedTargetSource, project.ActiveTarget);
            }
            else
            {
                var envoy = targetEnvoys.FirstOrDefault();
                // With a single target, its owning true target scope is used directly and the user
                // is not prompted.
                return envoy.GetOwningTrueTargetScope();
            }
        }

        public static Envoy GetPreferredEnvoyFromCommandParameter(this ICommandParameter parameter)
        {
            var envoy = parameter.Parameter as Envoy;
            // Returns null when the parameter is not an Envoy.
            return envoy?.GetPreferredEnvoy();
        }

        public static Envoy GetParentEnvoy(this Envoy envoy)
        {
            var targetScopeService = envoy.GetOwningTrueTargetScope();
            // Prefers the default build spec envoy of the owning target scope. It falls back to
            // the target scope's own envoy when there is no default build spec envoy.
            var parentEnvoy = global::NationalInstruments.ComponentEditor.SourceModel.DefaultComponentHelpers.GetDefaultBuildSpecEnvoy(targetScopeService) ?? targetScopeService.Envoy;
            return parentEnvoy;
        }

        static ITargetScopeService PromptTargetSelectionDialog(SelectableTargetSource source, ITargetScopeService activeTarget)
        {
            var targetSelectionDialog = new TargetSelectionDialog();
            targetSelectionDialog.Initialize(source, activeTarget, true);
            targetSelectionDialog.ShowTargetSelectionDialog();

            return targetSelectionDialog.SelectedTarget;
        }

        private class UserManagedTargetSource : SelectableTargetSource
        {
            Project _project;

            public UserManagedTargetSource(Project project)
            {
                _project = project;
            }
            /// <summary>
            /// The list is rebuilt on each call from the project's current targets.
            /// </summary>
            public override IEnumerable<Envoy> GetTargetEnvoys()
            {
                return _project.GetTargets(GetTargetsOptions.AggregateSubTargets | GetTargetsOptions.IncludeHostPseudoTarget).Select(t => t.Envoy);
            }
        }
    }
}
