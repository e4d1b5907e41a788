using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ComponentEditor.Design;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Components.Design;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Represents the command that creates a distribution from components.
    /// </summary>
    public class CreateDistributionFromComponentCommand : ComponentProcessCommand
    {
        /// <summary>
        /// Command to create distributions from selected component definitions.
        /// </summary>
        public static readonly CreateDistributionFromComponentCommand CreateDistributionCommand =
            new CreateDistributionFromComponentCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:CreateDistributionFromComponentCommand"));

        /// <summary>
        /// A component distribution command.
        /// </summary>
        /// <param name="uniqueId">The uniqueId.</param>
        protected CreateDistributionFromComponentCommand(string uniqueId) : base(uniqueId)
        {
            // Weight sets this command's position relative to other commands.
            LabelTitle = LocalizedStrings.CreateDistributionLabel;
            Weight = .3;
        }

        /// <summary>
        /// Determines whether the command should be hidden for the specified selection in the current context.
        /// </summary>
        /// <param name="selection">The selected documents.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>True if the command should be hidden for the selection, else false.</returns>
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            // Hidden when any selected component's target offers no distribution build support, or
            // does not support the content type it would produce.
            return selection.ShouldHideCommand(envoy => !IsComponentOwnedByTargetThatSupportsBuildingDistributions(envoy));
        }

        /// <summary>
        /// Determines if this command can be executed in the current context.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selected documents.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The <see cref="DocumentEditSite"/> associated with the current edit window.</param>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Disable the command if the component definition won't produce at least one buildable software item
            if (selection.ShouldHideCommand(envoy => !ComponentCommandUtilities.DistributionWouldBeBuildable(envoy)))
            {
                // This check only disables the command; visibility is decided separately by
                // ShouldHideCommandForSelection.
                return false;
            }

            return base.CanExecute(parameter, selection, host, site);
        }

        /// <summary>
        /// Returns true only when the owning target offers distribution build support and, if a
        /// configuration exists, supports its content type.
        /// </summary>
        private static bool IsComponentOwnedByTargetThatSupportsBuildingDistributions(Envoy componentEnvoy)
        {
            var targetScope = componentEnvoy.GetOwningTrueTargetScope();
            var owningTarget = targetScope?.Envoy;
            // Only the first support service the target offers is consulted.
            var targetSupport = owningTarget?.QueryService<IDistributionBuildTargetSupport>().FirstOrDefault();
            if (targetSupport != null)
            {
                var reference = componentEnvoy.GetOwningComponentConfigurationReference();
                if (reference?.Configuration != null)
                {
                    // Buildable subtypes add their built top level software item (a binary) to the
                    // distribution; every other subtype contributes only its source.
                    var distributionContent = (reference.Configuration.ComponentSubtype is IBuildableComponentSubtype) ?
                        DistributionContentType.Binary : DistributionContentType.Source;

                    return targetSupport.SupportsDistributionBuild(distributionContent);
                }

                // Without a configuration the content type cannot be decided, so the target's
                // support alone allows the command.
                return true;
            }

            return false;
        }
        /// <summary>
        /// This method is called if the command can execute, and determines the action to be taken by the command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The current selection of documents.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The <see cref="DocumentEditSite"/> associated with the current edit window.</param>
        protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Each selected component gets its own distribution, opened for editing right after it
            // is created.
            foreach (var componentEnvoy in selection.GetSystemModelContentEnvoys())
            {
                // The new distribution is put into rename mode at once so the user can name it
                // (the utility opens its document for editing).
                AsyncHelpers.IgnoreAwait(ComponentCommandUtilities.CreateDistributionFromComponentsAsync(new[] { componentEnvoy }, RenameNewDistributionMode.RenameInFilesPane));
            }
        }
    }
}
