using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (no part of this generation holds them): the adapt-to-source command of the configuration pane that
    // ClusterViewModel adds, over the controls' own rule (IPanelBindable.GetAdaptToDiagramType and
    // SetAdaptToDiagramTypeOnRoot).

    /// <summary>The command that turns on or off whether the selected controls take the type of the data they are wired
    /// to.</summary>
    public static class AdaptToTypeCommands
    {
        /// <summary>Toggles whether the selected controls adapt to the type of their source.</summary>
        public static readonly ICommandEx AdaptToTypeCommand = new ShellSelectionRelayCommand(HandleChangeAdaptToType, HandleCanChangeAdaptToType)
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_AdaptToSourceGroupCommandLabel,
            UniqueId = "NI.AdaptToTypeCommands:AdaptToTypeCommand",
            UIType = "toggle"
        };

        /// <summary>The message under the adapt-to-source command: whether the selected controls take the type of their
        /// source (shown when they all agree).</summary>
        public static readonly ICommandEx SinglePropertyAdaptToSourceMessageCommand = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, UpdateAdaptToSourceMessage)
        {
            LabelTitle = string.Empty,
            UniqueId = "NI.AdaptToTypeCommands:SinglePropertyAdaptToSourceMessageCommand",
            Weight = 0.05
        };

        private static bool UpdateAdaptToSourceMessage(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var controls = AdaptToTypeCommandsHelper.GetAdaptingControls(selection).ToList();
            if (controls.Any() && controls.All(control => IsAdapting(control) == IsAdapting(controls[0])))
            {
                TextCommandParameter.SetText(parameter, IsAdapting(controls[0]) ? LocalizedStrings.AutoAdaptToSource_On : LocalizedStrings.AutoAdaptToSource_Off);
                parameter.Visible = true;
                return true;
            }
            TextCommandParameter.SetText(parameter, string.Empty);
            parameter.Visible = false;
            return false;
        }

        private static bool HandleCanChangeAdaptToType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var controls = AdaptToTypeCommandsHelper.GetAdaptingControls(selection).ToList();
            CheckableCommandParameter.SetChecked(parameter, controls.Any() && controls.All(IsAdapting));
            return controls.Any();
        }

        private static void HandleChangeAdaptToType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var controls = AdaptToTypeCommandsHelper.GetAdaptingControls(selection).ToList();
            // A mixed selection is turned on; a selection that adapts throughout is turned off.
            var adapt = !controls.All(IsAdapting);
            controls.TransactOnElements("Changing adapt to diagram type", control => control.ToBindable().SetAdaptToDiagramTypeOnRoot(adapt));
        }

        private static bool IsAdapting(UIModel control)
        {
            var bindable = control.ToBindable();
            return bindable.GetAdaptToDiagramType(bindable.DefaultBindableProperty);
        }
    }

    /// <summary>Tells which selected elements the adapt-to-source command applies to.</summary>
    public static class AdaptToTypeCommandsHelper
    {
        /// <summary>Gets whether the adapt-to-source command is shown for a selected element: a control (not an
        /// indicator) whose type can adapt.</summary>
        /// <param name="viewModel">The selected element's view model.</param>
        /// <returns>Whether the command is shown for it.</returns>
        public static bool ShouldAdaptToDiagramTypeBeVisible(this IViewModel viewModel)
        {
            return viewModel.Model is UIModel control
                && control is IAdaptToType
                && (control as IDirectionalControl)?.Directionality == Directionality.Control;
        }

        /// <summary>Gets the selected controls the adapt-to-source command applies to.</summary>
        /// <param name="selection">The selected view models.</param>
        /// <returns>Their controls.</returns>
        internal static IEnumerable<UIModel> GetAdaptingControls(IEnumerable<IViewModel> selection)
        {
            return selection.Where(ShouldAdaptToDiagramTypeBeVisible).Select(viewModel => (UIModel)viewModel.Model);
        }
    }
}
