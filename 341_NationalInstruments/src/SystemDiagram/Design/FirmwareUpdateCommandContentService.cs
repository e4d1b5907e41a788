/*
 * Builds the firmware section of a configuration pane for one system model content item, and
 * supplies the static commands placed in it. CreateConfigurationPaneCommandContentCore wraps the
 * content in a FirmwareCommandContentModel and starts a status refresh without awaiting it. It
 * then adds a mode combo box, update and erase buttons and a find-firmware hyperlink, each only
 * when the model reports that it supports it. The model is set as each command's parameter, so the
 * static handlers get it back through GetModel and start its async operations without awaiting
 * them. When the new firmware update dialog toggle is on, the update button is built per content
 * instead and opens a remote system dialog.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides design time contents for dealing with firmware for the system diagram    
    /// </summary>
    public class FirmwareUpdateCommandContentService : CommandContentService
    {
        #region Fields
        /// <summary>
        /// Each command's help id is built from this domain plus a command name, and both update
        /// command variants use the pair DomainId and "UpdateFirmware".
        /// </summary>
        private const string DomainId = "FirmwareCommands";

        /// <summary>
        /// Weight for the supported firmware update mode commmand button.
        /// </summary>
        public const double SupportedFirmwareUpdateModeWeight = 0.1;

        /// <summary>
        /// Weight for the group of the Update and Erase buttons.
        /// </summary>
        public const double UpdateAndEraseGroupWeight = 0.15;

        /// <summary>
        /// Weight for the update firmware commmand button.
        /// </summary>
        public const double UpdateDeviceFirmwareWeight = 0.2;

        /// <summary>
        /// Weight for the erase firmware command button.
        /// </summary>
        public const double EraseFirmwareWeight = 0.3;

        /// <summary>
        /// Weight for the find firmware command button.
        /// </summary>
        public const double FindFirmwareWeight = 0.4;

        /// <summary>
        /// Command group for configuration pane commands
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_FirmwareGroupTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("FirmwareManagementCommands", "Group"),
            Weight = 3,
        };

        /// <summary>
        /// Command Group for Update and Erase Buttons
        /// </summary>
        public static readonly ICommandEx UpdateAndEraseGroup =
            ConfigurationPaneCommands.CreateGenericGroupCommand().SetWeight(UpdateAndEraseGroupWeight);

        /// <summary>
        /// One factory is shared by every pane, and CreateLabel makes the update mode choice appear
        /// with its label.
        /// </summary>
        private static readonly ChoiceComboBoxFactory _firmwareUpdateModeComboBoxFactory = new()
        {
            CreateLabel = true
        };

        /// <summary>
        /// Command to select firmware update mode on a device
        /// </summary>
        public static readonly ICommandEx FirmwareUpdateMode =
            new ShellSelectionRelayCommand(ExecuteFirmwareUpdateMode, CanModifyFirmwareUpdateMode)
            {
                LabelTitle = LocalizedStrings.FirmwareCommands_FirmwareUpdateModeTitle,
                Weight = SupportedFirmwareUpdateModeWeight,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "FirmwareUpdateMode")
            };

        /// <summary>
        /// Command to update the firmware on a device
        /// </summary>
        public static readonly ICommandEx UpdateDeviceFirmware =
            new ShellSelectionRelayCommand(OnUpdateFirmware, CanUpdateFirmware)
            {
                LabelTitle = LocalizedStrings.FirmwareCommands_UpdateFirmwareTitle,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "UpdateFirmware"),
                LargeImageSource = SystemDiagramCommandImages.FirmwareUpdateLarge.Value,
                MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
                Weight = UpdateDeviceFirmwareWeight
            };

        /// <summary>
        /// Command to find firmware on the device vendor's download website
        /// </summary>
        public static readonly ICommandEx FindFirmware = new ShellSelectionRelayCommand(OnFindFirmware)
        {
            Weight = FindFirmwareWeight,
            LabelTitle = LocalizedStrings.FindFirmwareHyperlinkLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "FindFirmware")
        };

        /// <summary>
        /// Command to erase firmware on the device
        /// </summary>
        public static readonly ICommandEx EraseFirmware =
            new ShellSelectionRelayCommand(OnEraseFirmware, CanEraseFirmware)
            {
                LabelTitle = LocalizedStrings.FirmwareCommands_EraseFirmwareTitle,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "EraseFirmware"),
                LargeImageSource = SystemDiagramCommandImages.FirmwareEraseLarge.Value,
                MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
                Weight = EraseFirmwareWeight
            };
        #endregion

        #region Protected Methods
        /// <summary>
        /// Returns the content for firmware update
        /// </summary>
        protected virtual ISystemModelContent GetContentForFirmwareUpdate(ISystemModelContent content)
        {
            // By default the firmware commands act on the given content itself. An override can
            // point them at other content, and returning null removes the whole firmware section
            // because the caller checks for null.
            return content;
        }

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context,
            ISystemModelContent content)
        {
            // The site is null when no DocumentEditSite is offered, and that null is passed on to
            // CreateIfSupported.
            var site = context?.QueryService<DocumentEditSite>().FirstOrDefault();
            var contentForFirmware = GetContentForFirmwareUpdate(content);
            var model = contentForFirmware != null
                ? FirmwareCommandContentModel.CreateIfSupported(contentForFirmware, site)
                : null;
            // When no model is produced the pane gets no firmware content at all, not even the
            // empty group.
            if (model == null)
                return;

            // Update firmware status asynchronously
            model.UpdateFirmwareStatusAsync().IgnoreAwait();
            // These using declarations keep the pane content and the Group scope open until the
            // method returns, so every command added below lands inside the firmware group.
            using var configurationPaneContent = context.AddConfigurationPaneContent();
            using var _ = context.AddGroup(Group, CategoryLayoutFactory.ForConfigurationPane);
            if (model.SupportsFirmwareUpdateMode)
            {
                // Attaching the model as the command parameter is what lets GetModel in
                // CanModifyFirmwareUpdateMode and ExecuteFirmwareUpdateMode find it.
                context.Add(FirmwareUpdateMode.SetParameter(model), _firmwareUpdateModeComboBoxFactory);
            }

            // Create a button group to hold the buttons for both the Updateoperation and the Erase operation
            using (context.AddGroup(UpdateAndEraseGroup, WrapPanelLayoutFactory.ForConfigurationPaneWithoutExpander))
            {
                if (model.SupportsFirmwareUpdate)
                {
                    // The new variant is bound to the content rather than the model, and its
                    // enabled state comes from CannotUpdateFirmware(content) instead of
                    // CanUpdateFirmware.
                    if (SystemDiagramFeatureToggles.IsNewFirmwareUpdateDialogEnabled)
                    {
                        context.Add(BuildUpdateDeviceFirmwareNew(contentForFirmware),
                            FixedSizeButtonFactory.ForConfigurationPane);
                    }
                    else
                    {
                        context.Add(UpdateDeviceFirmware.SetParameter(model),
                            FixedSizeButtonFactory.ForConfigurationPane);
                    }
                }

                if (model.SupportsFirmwareErase)
                {
                    context.Add(EraseFirmware.SetParameter(model), FixedSizeButtonFactory.ForConfigurationPane);
                }
            }

            // This is added after the update/erase scope has closed, so the hyperlink sits in the
            // firmware group below the wrap panel of buttons.
            if (model.ShouldShowFindFirmware)
            {
                context.Add(FindFirmware.SetParameter(model), HyperlinkButtonFactory.ForConfigurationPane);
            }
        }

        /// <summary>
        /// Besides deciding whether the combo box is enabled, this keeps it in step with the model
        /// on every query. It sets Chosen to the current mode each time, but fills Choices only
        /// while they are still null, so an existing list is not replaced.
        /// </summary>
        private static bool CanModifyFirmwareUpdateMode(
            ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (parameter is not ChoiceCommandParameter choice)
                return false;

            var firmwareContentModel = GetModel(parameter);
            if (firmwareContentModel is null)
                return false;

            choice.Chosen = firmwareContentModel.CurrentUpdateMode;
            if (choice.Choices is null)
                choice.Choices = firmwareContentModel.UpdateModeChoices;

            return firmwareContentModel.CanPerformOperations;
        }

        private static void ExecuteFirmwareUpdateMode(
            ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var firmwareContentModel = GetModel(parameter);
            // The chosen value is cast to FirmwareUpdateModes before the model is checked. With no
            // model the mode is dropped; otherwise the change is started without awaiting it.
            var mode = (FirmwareUpdateModes)ChoiceCommandParameter.GetChosen(parameter);
            if (firmwareContentModel is not null)
                firmwareContentModel.SetUpdateModeAsync(mode).IgnoreAwait();
        }

        /// <summary>
        /// This command is built anew for each content and, unlike UpdateDeviceFirmware, needs no
        /// model parameter. It is disabled whenever CannotUpdateFirmware returns true for that
        /// content.
        /// </summary>
        public static ICommandEx BuildUpdateDeviceFirmwareNew(ISystemModelContent content)
        {
            return new ContentActionCommandBuilder()
                .WithUniqueId(DomainId, "UpdateFirmware")
                .WithLabelTitle(LocalizedStrings.FirmwareCommands_UpdateFirmwareTitle)
                .WithWeight(UpdateDeviceFirmwareWeight)
                .WithSpecificContent(content)
                .WithCommandAction(OnUpdateFirmware2)
                .WithLargeImageSource(SystemDiagramCommandImages.FirmwareUpdateLarge.Value)
                .AsDisabledWhen(CannotUpdateFirmware)
                .ToCommand();
        }

        private static void OnUpdateFirmware2(
            ISystemModelContent diagramContent,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // For non-null content this opens the FirmwareUpdate remote system dialog for that
            // content and does not wait for it to finish; for null content it does nothing.
            if (diagramContent is not null)
            {
                RemoteSystemDialogLauncherWrapper.Create(
                    host,
                    RemoteSystemDialogTypes.FirmwareUpdate,
                    diagramContent,
                    site).LaunchDialogWithAlertAsync().IgnoreAwait();
            }
        }

        /// <summary>
        /// The host is taken from the content's Curator, and both values go to the two-argument
        /// overload.
        /// </summary>
        private static bool CannotUpdateFirmware(ISystemModelContent content)
            => CannotUpdateFirmware(content?.Curator.Host, content);

        /// <summary>
        /// This returns true (disabled) when the content is not rooted or there is no host.
        /// Otherwise it returns true only when no firmware update is in progress for this content
        /// and the content cannot be upgraded, so an update already in progress keeps the command
        /// enabled. For example, with no state service and CanUpgradeFirmwareForContent false it
        /// returns true, while with an update in progress it returns false.
        /// </summary>
        private static bool CannotUpdateFirmware(ICompositionHost host, ISystemModelContent diagramContent)
        {
            if (!diagramContent.IsRooted() || host is null)
                return true;
            // A missing state query service is treated the same as no operation in progress.
            var service = host.GetSharedExportedValueOrDefault<IRemoteSystemOperationStateQuery>();
            // The identifier is null when the content offers no access information service, and it
            // is passed on as null.
            var accessIdentifier = diagramContent
                ?.QueryService<IRemoteSystemAccessInformationService>().FirstOrDefault()
                ?.GetAccessIdentifier(diagramContent);
            return (service is null
                    || !service.IsOperationInProgress(
                        RemoteSystemDialogTypes.FirmwareUpdate,
                        accessIdentifier))
                   && !FirmwareCommandContentModel.CanUpgradeFirmwareForContent(diagramContent);
        }

        private static bool CanUpdateFirmware(ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // With no model the content is null, and the result then depends on the rooted and
            // host checks in CannotUpdateFirmware.
            var content = GetModel(parameter)?.Content;
            return !CannotUpdateFirmware(host, content);
        }

        private static void OnUpdateFirmware(ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site)
        {
            var firmwareContentModel = GetModel(parameter);
            // Without a model nothing happens; otherwise the upgrade starts without being awaited.
            firmwareContentModel?.UpgradeFirmwareAsync().IgnoreAwait();
        }

        private static void OnFindFirmware(ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site)
        {
            var firmwareContentModel = GetModel(parameter);
            // The check is repeated when the command runs, so no browser opens if the model is
            // missing or no longer shows the link.
            if (firmwareContentModel is null || !firmwareContentModel.ShouldShowFindFirmware)
                return;

            LaunchWebBrowserHelpers.LaunchWebBrowser(firmwareContentModel.FindFirmwareUrl);
        }

        /// <summary>
        /// Every handler relies on this lookup: it returns the first FirmwareCommandContentModel
        /// served by the parameter, or null when there is none.
        /// </summary>
        private static FirmwareCommandContentModel GetModel(ICommandParameter parameter)
        {
            return parameter.QueryService<FirmwareCommandContentModel>().FirstOrDefault();
        }

        private static void OnEraseFirmware(ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site)
        {
            var firmwareContentModel = GetModel(parameter);
            // Without a model nothing happens; otherwise the erase starts without being awaited.
            firmwareContentModel?.EraseFirmwareAsync().IgnoreAwait();
        }

        private static bool CanEraseFirmware(ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Without a model the erase command is disabled.
            return GetModel(parameter)?.CanPerformOperations ?? false;
        }
        #endregion
    }
}
