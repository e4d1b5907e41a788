using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using ComponentsLocalizedStrings = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;
using ComponentsConfigurationViewModel = NationalInstruments.MocCommon.Components.Design.ComponentConfigurationViewModel;
using ComponentsDocument = NationalInstruments.MocCommon.Components.Design.ComponentDocument;

namespace NationalInstruments.ComponentEditor.Design
{
    // Written new from the newer component document (390's ComponentDocument), which shows them in its configuration
    // pane: the subtype of the configuration in edit, the label of the build output, and the user icon of a buildable
    // configuration (BuildableComponentSubtypeProperties.IconFileEnvoy, which the build writes out) chosen among the
    // component's icon files or brought in from disk, and its debugging switch (BuildableComponentSubtypeProperties.EnableDebugging, which
    // the build reads; 313's native application content names it). Labels from 390's string table.
    public static partial class ComponentCommands
    {
        private const string IconFileExtension = ".ico";

        /// <summary>
        /// Shows the subtype of the configuration in edit of the active component document (its text is the subtype's name).
        /// </summary>
        public static readonly ICommandEx ComponentSubtypeCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanShowComponentSubtype)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "ComponentSubtypeCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_ComponentSubtypeCommandName
        };

        /// <summary>
        /// The label of the build output of the component in edit.
        /// This command supports a parameter of type <see cref="MocCommon.Components.Design.ComponentEditorViewModel"/>.
        /// </summary>
        public static readonly ICommandEx BuildOutputLabelCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "BuildOutputLabelCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_BuildOutputGroupCommand
        };

        /// <summary>
        /// Chooses the user icon of the configuration in edit among the icon files of the component (or none, the default icon).
        /// This command supports a parameter of type <see cref="ComponentsConfigurationViewModel"/>.
        /// </summary>
        public static readonly ICommandEx IconFileSelectorCommand = new ShellRelayCommand(HandleSelectIconFile, CanSelectIconFile)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "IconFileSelectorCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_IconFileSelectorCommandName
        };

        /// <summary>
        /// Brings an icon file from disk into the component and makes it the user icon of the configuration in edit.
        /// This command supports a parameter of type <see cref="ComponentsConfigurationViewModel"/>.
        /// </summary>
        public static readonly ICommandEx SelectIconFileFromDiskCommand = new ShellRelayCommand(HandleSelectIconFileFromDisk, CanSelectIconFileFromDisk)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "SelectIconFileFromDiskCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_SelectIconFileFromDiskCommandName
        };

        /// <summary>
        /// Turns debugging on or off in the build of the configuration in edit (BuildableComponentSubtypeProperties.EnableDebugging,
        /// which the build reads). This command supports a parameter of type <see cref="ComponentsConfigurationViewModel"/>.
        /// </summary>
        public static readonly ICommandEx EnableDebuggingCommand = new ShellRelayCommand(HandleEnableDebugging, CanEnableDebugging)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "EnableDebuggingCommand",
            LabelTitle = ComponentsLocalizedStrings.GLibraryComponentSubtype_EnableDebuggingCommandName
        };

        private static bool CanEnableDebugging(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetIconProperties(parameter);
            if (properties == null)
            {
                return false;
            }
            CheckableCommandParameter.SetChecked(parameter, properties.EnableDebugging);
            return true;
        }

        private static void HandleEnableDebugging(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetIconProperties(parameter);
            if (properties == null)
            {
                return;
            }
            properties.TransactionManager.Transact(ComponentsLocalizedStrings.GLibraryComponentSubtype_EnableDebuggingCommandName ?? "Enable debugging", TransactionPurpose.User,
                () => properties.EnableDebugging = CheckableCommandParameter.IsCheckedOrDefault(parameter, false));
        }

        private static bool CanShowComponentSubtype(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var subtype = (site?.ActiveDocument as ComponentsDocument)?.ComponentViewModel?.InEditConfigurationViewModel?.ComponentSubtype;
            if (parameter is ITextCommandParameter textParameter)
            {
                textParameter.Text = subtype?.DisplayName ?? string.Empty;
            }
            return subtype != null;
        }

        // The buildable properties of the configuration in edit (the icon and debugging commands' parameter).
        private static MocCommon.Components.SourceModel.BuildableComponentSubtypeProperties GetIconProperties(ICommandParameter parameter)
        {
            var configurationViewModel = ((parameter as ChoiceCommandParameter)?.Parameter as ICommandParameter)?.Parameter as ComponentsConfigurationViewModel
                ?? parameter?.Parameter as ComponentsConfigurationViewModel;
            return configurationViewModel?.ComponentConfiguration?.ComponentSubtypeProperties as MocCommon.Components.SourceModel.BuildableComponentSubtypeProperties;
        }

        private static IEnumerable<Envoy> GetComponentIconFiles(MocCommon.Components.SourceModel.BuildableComponentSubtypeProperties properties)
        {
            var componentEnvoy = MocCommon.Components.SourceModel.ComponentElementExtensions.GetSelfOrOwningComponentDefinition(properties)?.ReferencingEnvoy;
            return componentEnvoy == null
                ? Enumerable.Empty<Envoy>()
                : componentEnvoy.GetDescendantEnvoys().Where(envoy => string.Equals(Path.GetExtension(envoy.Name.Last ?? string.Empty), IconFileExtension, StringComparison.OrdinalIgnoreCase));
        }

        private static bool CanSelectIconFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetIconProperties(parameter);
            var choiceParameter = parameter as ChoiceCommandParameter;
            if (properties == null || choiceParameter == null)
            {
                return false;
            }
            // The default icon (no icon file) first, then each icon file of the component.
            var defaultChoice = new ChoiceCommandParameterChoice(string.Empty, PlatformImage.NullImage, ComponentsLocalizedStrings.DefaultIconFile);
            choiceParameter.Choices = new[] { defaultChoice }
                .Concat(GetComponentIconFiles(properties).Select(envoy => new ChoiceCommandParameterChoice(envoy, PlatformImage.NullImage, envoy.Name.Last)))
                .ToList();
            choiceParameter.Chosen = (object)properties.IconFileEnvoy ?? string.Empty;
            return true;
        }

        private static void HandleSelectIconFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetIconProperties(parameter);
            if (properties == null)
            {
                return;
            }
            var iconFile = ((ChoiceCommandParameter)parameter).Chosen as Envoy;
            properties.TransactionManager.Transact(ComponentsLocalizedStrings.Commands_IconFileSelectorCommandName ?? "Select icon file", TransactionPurpose.User,
                () => properties.IconFileEnvoy = iconFile);
        }

        private static bool CanSelectIconFileFromDisk(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return GetIconProperties(parameter) != null;
        }

        private static void HandleSelectIconFileFromDisk(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetIconProperties(parameter);
            var componentDefinition = properties == null ? null : MocCommon.Components.SourceModel.ComponentElementExtensions.GetSelfOrOwningComponentDefinition(properties);
            var storageManager = componentDefinition?.ReferencingEnvoy.GetStorageManager();
            if (storageManager == null)
            {
                return;
            }
            var options = new PromptForStorageNameOptions(componentDefinition)
            {
                Title = ComponentsLocalizedStrings.IconFileBrowserTitle,
                Pattern = (ComponentsLocalizedStrings.IconFilterName ?? string.Empty) + "|*" + IconFileExtension,
                PromptForOpen = true,
                TargetStorageManager = storageManager
            };
            storageManager.PromptForStorageName(options, PlatformDispatcher.Current, (chosen, error) =>
            {
                var path = chosen?.FirstOrDefault()?.StorageName;
                if (error != null || string.IsNullOrEmpty(path))
                {
                    return;
                }
                // An icon file the component holds already is chosen as it is; another is added to the component first.
                var iconFile = GetComponentIconFiles(properties).FirstOrDefault(envoy => string.Equals(envoy.GetFilePath(), path, StringComparison.OrdinalIgnoreCase));
                properties.TransactionManager.Transact(ComponentsLocalizedStrings.Commands_SelectIconFileFromDiskCommandName ?? "Select icon file from disk", TransactionPurpose.User, () =>
                {
                    iconFile = iconFile ?? ComponentExtensions.AddExistingFile(componentDefinition, componentDefinition.ReferencingEnvoy, path, BindingKeyword.Empty);
                    properties.IconFileEnvoy = iconFile;
                });
            });
        }
    }
}
