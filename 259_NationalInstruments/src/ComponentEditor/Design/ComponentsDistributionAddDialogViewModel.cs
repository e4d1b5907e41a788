/*
 * Builds the tree shown by the dialog for adding components to a distribution. The build target is
 * resolved in the project, every component definition envoy below it except the default component
 * is collected, and each becomes a leaf under one target node. Components already in the
 * distribution are listed but locked. The work is synchronous, so the result is returned as an
 * already completed task.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class ComponentsDistributionAddDialogViewModel : DistributionMemberAddDialogViewModel
    {
        public ComponentsDistributionAddDialogViewModel()
        {
        }

        protected override bool ShowNoBuildTargetErrorOnAdd => true;

        public override string AddDialogTitle => LocalizedStrings.DistributionDocument_AddComponentDialog;

        protected override Task<IEnumerable<IDistributionSortedTreeViewDataItem<DistributionAddableItem>>> GetAddDialogItemsAsync(Project project,
            QualifiedName buildTarget, DistributionDefinition distribution)
        {
            // Takes the first envoy matching the build target name; if none resolves, targetEnvoy
            // is null and the method returns an empty sequence.
            var targetEnvoy = project
                .Resolve(buildTarget, new ResolveOptions())
                .FirstOrDefault();

            IReadOnlyCollection<Envoy> potentialMemberEnvoys = GetPotentialMemberEnvoys(targetEnvoy);

            var dataItems = new List<IDistributionSortedTreeViewDataItem<DistributionAddableItem>>();
            if (targetEnvoy != null)
            {
                var targetItem = CreateTreeViewDataItem(targetEnvoy.GetSelfOwningTargetScope().GetFullScopeDisplayName());
                // Current members are compared by their dependency target names against each
                // candidate's absolute qualified name.
                var currentMemberNames = distribution.ComponentMemberItems
                    .Select(member => member.GetDependencyTargetName())
                    .ToList();
                foreach (var componentEnvoy in potentialMemberEnvoys)
                {
                    CreateTreeViewItem(currentMemberNames, targetItem, componentEnvoy);
                }

                // With no candidate components the target node's selection state is locked.
                if (!potentialMemberEnvoys.Any())
                {
                    targetItem.IsSelectionStateUnchangeable = true;
                }

                dataItems.Add(targetItem);
            }

            return Task.FromResult(dataItems.AsEnumerable());
        }

        private static void CreateTreeViewItem(IEnumerable<QualifiedName> currentMembers,
            DistributionSortedTreeViewDataItem targetItem, Envoy componentEnvoy)
        {
            // When the component type cannot be read, Library is used so a display name can still
            // be shown.
            if (!ComponentExtensions.TryGetComponentTypeUnsafe(componentEnvoy, out var componentType))
            {
                componentType = ComponentType.Library;
            }

            var fullyQualifiedName = componentEnvoy.MakeAbsoluteQualifiedName();
            var dataItem = CreateLeafDataItem(componentEnvoy.Name.Last, ComponentExtensions.GetComponentDisplayName(componentType),
                new DistributionAddableItem(fullyQualifiedName, "Component"));

            // A component already in the distribution still appears, but its selection cannot be
            // changed.
            dataItem.IsSelectionStateUnchangeable = currentMembers.Contains(fullyQualifiedName);
            targetItem.AddChild(dataItem);
        }

        private static IReadOnlyCollection<Envoy> GetPotentialMemberEnvoys(Envoy targetEnvoy)
        {
            // A null target yields no candidates, which matches the empty tree built by the
            // caller.
            if (targetEnvoy == null)
            {
                return Array.Empty<Envoy>();
            }

            // Walks all descendants of the target element breadth first; ToHashSet drops any envoy
            // reached more than once.
            return ((Element)targetEnvoy)
                .GetDescendantsBreadthFirst()
                .OfType<Envoy>()
                .Where(envoy => ComponentExtensions.IsComponentDefinitionEnvoy(envoy) && envoy.Name != DefaultComponentHelpers.DefaultComponentName)
                .ToHashSet();
        }
    }
}
