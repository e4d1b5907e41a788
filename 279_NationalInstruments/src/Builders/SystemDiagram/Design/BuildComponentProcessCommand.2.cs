using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDesigner.Compiler;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using static NationalInstruments.ComponentEditor.ComponentsCeipHelpers;
using static NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions;
using static NationalInstruments.Core.Log;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Provides the functionality for a command that performs some process on a component.  Designed for child classes that only allow specification of command properties and actual process functionality.
    /// </summary>
    public abstract class ComponentProcessCommand : ShellSelectionRelayCommand
    {
        #region Protected Methods

        /// <summary>
        /// Abstract method that returns if this command should be hidden depending on the component envoy associated to the elements in the selection.
        /// </summary>
        /// <param name="selection">The selected system diagram elements.</param>
        /// <returns>True if the command should be hidden; else false.</returns>
        protected abstract bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection);

        /// <summary>
        /// Method that initiates the actual command process (i.e. Debug, Run, Deploy, or Build).
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selected system diagram elements.</param>
        /// <param name="host">The host hosting the command.</param>
        /// <param name="site">The document edit site the command is executed within.</param>
        protected abstract void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);

        #endregion Protected Methods

        #region Protected Constructors

        /// <summary>
        /// Initializes the provided command with a unique id defining the command.
        /// </summary>
        /// <param name="uniqueId">A string that defines the command.</param>
        protected ComponentProcessCommand(string uniqueId)
            : base(null)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(uniqueId, nameof(uniqueId));
            UniqueId = uniqueId;
            // Every command requires a non-empty selection and by default accepts a single item;
            // RunApplicationProcessCommand is the only one that widens this to multiple selection.
            SupportsEmptySelection = false;
            MultipleSelectionBehavior = MultipleSelectionSupport.SingleSelection;
        }

        #endregion Protected Constructors

        #region Protected Implementation

        /// <summary>
        /// Sealed version of ShouldHideCommand that caches the allocations from the default ShouldHideCommand.
        /// Will early out if the selection is not the correct type.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The collection of selected view models.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>Whether or not the command should be hidden.</returns>
        protected sealed override bool ShouldHideCommandCore(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Cache allocations if we know that none of the selected items are associated to components.
            if (selection.ShouldHideCommand(envoy => !envoy.IsComponentDefinitionEnvoy()))
            {
                return true;
            }

            // A selected item that does not provide system document content hides the command,
            // because GetSystemModelContentEnvoys only maps items of that type.
            if (selection.NotOfType<IProvideSystemDocumentContent, IViewModel>().Any())
            {
                return true;
            }

            // Checked last, so the command-specific rule only sees selections that contain
            // component envoys and nothing but system document content.
            return ShouldHideCommandForSelection(selection);
        }

        /// <summary>
        /// True only when the envoy's component type can be resolved; the resolved type itself is
        /// not used.
        /// </summary>
        private bool IsComponentTypeKnown(Envoy selectedEnvoy)
        {
            return selectedEnvoy.TryGetComponentTypeUnsafe(out _);
        }

        /// <summary>
        /// Returns true if all selected items have components types that we provide launch/build/deploy commands for.
        /// </summary>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // If the command is being hidden then we cannot execute.
            if (ShouldHideCommandCore(parameter, selection, host, site))
            {
                return false;
            }

            // At this point we know that there is at least one IDW Envoy in the selection.
            // The command can only be executed if all IDW are of a type we provide commands for.
            if (selection.ShouldHideCommand(envoy => !IsComponentTypeKnown(envoy)))
            {
                return false;
            }

            // The base check enforces SupportsEmptySelection and MultipleSelectionBehavior as set
            // in the constructor.
            return base.CanExecute(parameter, selection, host, site);
        }

        /// <summary>
        /// Executed the command.  CanExecute must be true or logs a CEIP error.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
            Verifier.VerifyArgumentIsNotNull(selection, nameof(selection));
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Verifier.VerifyArgumentIsNotNull(site, nameof(site));

            // If CanExecute is not true this command should be hidden, log that this is an issue.
            if (!CanExecute(parameter, selection, host, site) || ShouldHideCommandCore(parameter, selection, host, site))
            {
                ReportErrorInternal(674869069, "Execute is being called when CanExecute is false.  It is expected Execute should never be called when CanExecute is false.");
                return;
            }

            DoExecute(parameter, selection, host, site);
        }

        #endregion Protected Implementation
    }

    /// <summary>
    /// Defines the command for building components from the SD.
    /// </summary>
    public class BuildComponentProcessCommand : ComponentProcessCommand
    {
        /// <summary>
        /// The only instance of the command to build components from the SD.
        /// </summary>
        public static readonly BuildComponentProcessCommand BuildCommand = new BuildComponentProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:BuildComponentProcessCommand"));

        /// <summary>
        /// Initializes this default instance of the command with specified unique id.
        /// </summary>
        /// <param name="uniqueId">The unique ID for the command.</param>
        protected BuildComponentProcessCommand(string uniqueId)
            : base(uniqueId)
        {
            LabelTitle = LocalizedStrings.Commands_Build;
            Weight = 0.10;
        }

        /// <summary>
        /// Indicates whether the command should be hidden or not.
        /// </summary>
        /// <param name="selection">The selection collection.</param>
        /// <returns>True if the command should be hidden; else false.</returns>
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection)
        {
            return selection.ShouldHideCommand(e => !BuildComponentCommand.CanBuild(e));
        }

        /// <summary>
        /// Builds the components associated with the selected system model content Envoys.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The collection of selected view models.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The document edit site.</param>
        /// <remarks>CanExecute must be true before calling this.</remarks>
        protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Records whether the build came from the context menu or the side panel; any source
            // other than a menu is logged as the side panel.
            string innerAppSource = parameter.CommandSourceType == CommandSourceType.Menu
                ? "SDRightClick"
                : "SDRightRail";
            LogMessage(ComponentBuilt, innerAppSource);

            // Each build is started in turn and only a single usage message is logged, whatever
            // the number of envoys.
            foreach (var systemModelContentEnvoy in selection.GetSystemModelContentEnvoys())
            {
                BuildComponentCommand.BuildComponent(systemModelContentEnvoy, host, site);
            }
        }
    }

    /// <summary>
    /// Defines the command for debugging applications from the SD.
    /// </summary>
    public class DebugApplicationProcessCommand : ComponentProcessCommand
    {
        /// <summary>
        /// The only instance of the command to debug applications from the SD.
        /// </summary>
        public static readonly DebugApplicationProcessCommand DebugCommand = new DebugApplicationProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:DebugApplicationProcessCommand"));

        /// <summary>
        /// Initializes this default instance of the command with specified unique id.
        /// </summary>
        /// <param name="uniqueId">The unique ID for the command.</param>
        protected DebugApplicationProcessCommand(string uniqueId)
            : base(uniqueId)
        {
            LabelTitle = LocalizedStrings.Commands_Debug;
            // Weights order the commands as Build 0.10, Deploy 0.11, Run 0.12, Debug 0.13. Each
            // weight reads another command's static instance, so reading those fields here forces
            // that class's static initialization first.
            Weight = RunApplicationProcessCommand.RunCommand.Weight + 0.01;
        }

        /// <summary>
        /// Indicates whether the command should be hidden or not.
        /// </summary>
        /// <param name="selection">The selection collection.</param>
        /// <returns>True if the command should be hidden; else false.</returns>
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection)
        {
            return selection.ShouldHideCommand(s => !RunApplicationCommand.CanRun(s));
        }

        /// <summary>
        /// Debugs the applications associated with the selected system model content Envoys.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The collection of selected view models.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The document edit site.</param>
        /// <remarks>CanExecute must be true before calling this.</remarks>
        protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first envoy is debugged. Single selection is enforced in CanExecute, so at
            // most one is expected. The task is not awaited, so failures do not reach this caller.
            AsyncHelpers.IgnoreAwait(DebugApplicationCommand.StartDebugAsync(selection.GetSystemModelContentEnvoys().First(), host, site));
        }
    }

    /// <summary>
    /// Defines the command for deploying applications from the SD.
    /// </summary>
    public class DeployApplicationProcessCommand : ComponentProcessCommand
    {
        /// <summary>
        /// The only instance of the command to deploy applications from the SD.
        /// </summary>
        public static readonly DeployApplicationProcessCommand DeployCommand = new DeployApplicationProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:DeployApplicationProcessCommand"));

        /// <summary>
        /// Initializes this default instance of the command with specified unique id.
        /// </summary>
        /// <param name="uniqueId">The unique ID for the command.</param>
        protected DeployApplicationProcessCommand(string uniqueId)
            : base(uniqueId)
        {
            LabelTitle = LocalizedStrings.Commands_Deploy;
            // Deploy is ordered right after Build: 0.10 + 0.01 = 0.11.
            Weight = BuildComponentProcessCommand.BuildCommand.Weight + 0.01;
        }

        /// <summary>
        /// Indicates whether the command should be hidden or not.
        /// </summary>
        /// <param name="selection">The selection collection.</param>
        /// <returns>True if the command should be hidden; else false.</returns>
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection)
        {
            return selection.ShouldHideCommand(envoy => !RunApplicationCommand.CanRun(envoy));
        }

        /// <summary>
        /// Deploys the applications associated with the selected system model content Envoys.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The collection of selected view models.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The document edit site.</param>
        /// <remarks>CanExecute must be true before calling this.</remarks>
        protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Fire-and-forget: the command returns at once, and build and deploy go on
            // asynchronously.
            AsyncHelpers.IgnoreAwait(DoExecuteAsync(parameter, selection, host, site));
        }

        /// <summary>
        /// Asynchronously builds and then deploys the components associated with the selection.
        /// </summary>
        private async System.Threading.Tasks.Task DoExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var systemModelContentEnvoys = selection.GetSystemModelContentEnvoys();

            // Components are processed one after another. Each is built before the next one
            // starts, so builds never overlap.
            foreach (var componentEnvoy in systemModelContentEnvoys)
            {
                // Deploy the associated component definition once it has been built.
                if (await BuildComponentCommand.BuildComponentAsync(componentEnvoy, host, site))
                {
                    // A fresh token is used for each deploy and is never cancelled from here.
                    await componentEnvoy.GetAssociatedComponentDefinition().DeployComponentAsync(new CompileCancellationToken());
                }
            }
        }
    }

    /// <summary>
    /// Defines the command for running applications from the SD instead of deploying.
    /// </summary>
    public class RunApplicationProcessCommand : ComponentProcessCommand
    {
        /// <summary>
        /// The only instance of the run command.
        /// </summary>
        public static readonly RunApplicationProcessCommand RunCommand = new RunApplicationProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:RunApplicationProcessCommand"));

        /// <summary>
        /// Initializes this default instance of the command with specified unique id.
        /// </summary>
        /// <param name="uniqueId">The unique ID for the command.</param>
        protected RunApplicationProcessCommand(string uniqueId)
            : base(uniqueId)
        {
            LabelTitle = LocalizedStrings.Commands_Run;
            // Run is ordered right after Deploy: 0.11 + 0.01 = 0.12.
            Weight = DeployApplicationProcessCommand.DeployCommand.Weight + 0.01;
            // Run is the only command that accepts several selected items; each one is started
            // independently.
            MultipleSelectionBehavior = MultipleSelectionSupport.MultipleSelection;
        }

        /// <summary>
        /// Indicates whether the command should be hidden or not.
        /// </summary>
        /// <param name="selection">The selection collection.</param>
        /// <returns>True if the command should be hidden; else false.</returns>
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection)
        {
            return selection.ShouldHideCommand(e => !RunApplicationCommand.CanRun(e));
        }

        /// <summary>
        /// Runs the applications associated with the selected system model content Envoys.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The collection of selected view models.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The document edit site.</param>
        /// <remarks>CanExecute must be true before calling this.</remarks>
        protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The selection is copied to a list first, so the envoys are taken from one snapshot
            // even if the live selection changes while the runs start.
            foreach (var environmentModel in selection.ToList().GetSystemModelContentEnvoys())
            {
                // The runs are started without being awaited, so they proceed concurrently and
                // their failures are not observed here.
                AsyncHelpers.IgnoreAwait(RunApplicationCommand.StartRunAsync(environmentModel, host, site));
            }
        }
    }

    /// <summary>
    /// Extension methods that map selected view models to the envoys used by the component process commands.
    /// </summary>
    public static class ViewModelExtensions
    {
        #region Public Methods

        /// <summary>
        /// Determines whether or not the command should be hidden given the current selection and a predicate that determines if the selected items are invalid.
        /// If no envoys exist in the selection, the command should be hidden.
        /// </summary>
        public static bool ShouldHideCommand(this IEnumerable<IViewModel> selection, Func<Envoy, bool> isInvalidItemPredicate)
        {
            Verifier.VerifyArgumentIsNotNull(selection, nameof(selection));
            Verifier.VerifyArgumentIsNotNull(isInvalidItemPredicate, nameof(isInvalidItemPredicate));

            var envoysForSelectedItems = selection.GetSystemModelContentEnvoys();

            // Selecting nothing that maps to system model content hides the command, so a
            // predicate is never evaluated against an empty set.
            if (envoysForSelectedItems.HasExactly(0))
            {
                return true;
            }
            else if (envoysForSelectedItems.Contains(null))
            {
                // A selected item without an associated envoy hides the command instead of letting
                // a null reach the predicate; the index of the first null is logged for diagnosis.
                ReportNullEnvoyErrorInternal(envoysForSelectedItems);
                return true;
            }

            // The command is hidden as soon as any single envoy fails, so every selected item must
            // be valid for the command to show.
            return envoysForSelectedItems.Any(isInvalidItemPredicate);
        }

        private static void ReportNullEnvoyErrorInternal(IEnumerable<Envoy> envoysForSelectedItems)
        {
            // This enumerates the sequence again, so it assumes the envoys are still the same as
            // when the null was first detected.
            int nullIndex = envoysForSelectedItems.IndexOf(null);
            ReportErrorInternal(2710494784U, "No {0} is associated with the selected view model. First null {0} index: {1}.", nameof(Envoy), nullIndex);
        }

        /// <summary>
        /// Converts the provided selection collection to a collection of Envoy instances of Envoy types assignable
        /// from <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="selection">IViewModels expected to have Envoys associated with them.</param>
        /// <returns>Envoys associated with the <see cref="ISystemModelContent"/> selected in the System Diagram.</returns>
        public static IEnumerable<Envoy> GetSystemModelContentEnvoys(this IEnumerable<IViewModel> selection)
        {
            Verifier.VerifyArgumentIsNotNull(selection, nameof(selection));
            if (selection.NotOfType<IProvideSystemDocumentContent, IViewModel>().Any())
            {
                // This is only reported and does not stop anything: the envoys are still computed
                // from the selected system model contents.
                ReportError(0, FormattableString.Invariant($"Expected every {nameof(IViewModel)} in the enumerable to be of type {nameof(IProvideSystemDocumentContent)}, but not all are."));
            }
            // Envoys can be null when a content has no associated envoy; ShouldHideCommand checks
            // for this.
            return selection.GetSelectedSystemModelContents().Select(EnvoyManagementUtilities.GetAssociatedEnvoy);
        }

        #endregion Public Methods
    }
}
