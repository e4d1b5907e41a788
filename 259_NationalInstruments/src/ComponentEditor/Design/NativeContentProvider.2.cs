/*
 * Adds application settings to the configuration pane of the component document editor and
 * supplies the commands behind them. CreateCommandContentForDocument places the controls only when
 * the edited configuration is an application component for the Windows target, and it gates the
 * icon selector and the splash-screen checkbox behind compiler feature toggles. Each command pairs
 * a Can handler, which refreshes what its control shows from the configuration's
 * NativeApplicationComponentSubtypeProperties, with a Handle handler that writes the user's change
 * back inside a transaction. The icon comes either from .ico support files already in the
 * component or from a file imported from disk, and IconFileChoice is the value compared in the
 * combo box.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.FeatureToggles;
using CompilerFeatureToggles = NationalInstruments.FeatureToggles.CompilerFeatureToggles; // the one this file imports; the project also imports Restricted.FeatureToggles, which holds another
using NationalInstruments.Shell;
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ComponentEditor.Resources;
using System.Threading.Tasks;
using System.Windows.Markup;

namespace NationalInstruments.ComponentEditor.Design
{
    [NationalInstruments.Shell.ExportPushCommandContent()]
    [BindsToKeyword("NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl")]
    public class NativeContentProvider : PushCommandContent
    {
        /// <summary>
        /// Static field initializers, including _uniqueIdPrefix declared further down, run before
        /// this body, so the prefix is already set when the unique ids are built. The commands are
        /// created once and hold no document state, so their handlers read the configuration view
        /// model back from the command parameter.
        /// </summary>
        static NativeContentProvider()
        {
            UserIconGroup = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.Commands_IconGroup,
                UniqueId = _uniqueIdPrefix + "UserIconGroup",
                Weight = 0.2f
            };

            // Unlabelled inner group; it is added with IconSelectorLayoutFactory, so the two icon
            // controls are arranged by the two-column layout defined below.
            UserIconPart = new ShellRelayCommand
            {
                UniqueId = _uniqueIdPrefix + "UserIconPartCommand"
            };

            // SupportsEmptySelection is set so that the selector stays usable when nothing is
            // selected.
            IconFileSelectorCommand = new ShellSelectionRelayCommand(HandleSelectIconFile, CanSelectIconFile)
            {
                LabelTitle = LocalizedStrings.Commands_IconFileSelectorCommandName,
                SupportsEmptySelection = true,
                UniqueId = _uniqueIdPrefix + "IconFileSelectorCommand"
            };

            SelectIconFileFromDiskCommand = new ShellRelayCommand(HandleSelectIconFileFromDisk, CanSelectIconFileFromDisk)
            {
                LabelTitle = LocalizedStrings.Commands_SelectIconFileFromDiskCommandName,
                UniqueId = _uniqueIdPrefix + "SelectIconFileFromDiskCommand"

            };

            RuntimeGroup = new ShellRelayCommand()
            {
                LabelTitle = LocalizedStrings.Commands_RuntimeGroup,
                UniqueId = _uniqueIdPrefix + "RuntimeGroup",
                Weight = 0.2f
            };

            EnableBackgroundExecutionWarningCommand = new ShellRelayCommand(HandleEnableBackgroundExecutionWarning, CanEnableBackgroundExecutionWarning)
            {
                LabelTitle = LocalizedStrings.Commands_EnableBackgroundExecutionWarning,
                UniqueId = _uniqueIdPrefix + "EnableBackgroundExecutionWarningCommand"
            };

            EnableSplashScreenOnLaunchCommand = new ShellRelayCommand(HandleEnableSplashScreenOnLaunch, CanEnableSplashScreenOnLaunch)
            {
                LabelTitle = LocalizedStrings.Commands_EnableSplashScreenOnLaunch,
                UniqueId = _uniqueIdPrefix + "EnableSplashScreenOnLaunchCommand"
            };
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // The base content is added first, and everything below is appended only for
            // application components.
            base.CreateCommandContentForDocument(context, document);

            // This null-conditional chain yields null for any document that is not a
            // ComponentDocument or that lacks a view model, which ends the method before the
            // configuration pane is touched.
            var configurationViewModel = (document as ComponentDocument)?.ComponentEditorViewModel?.InEditConfigurationViewModel;
            if (configurationViewModel == null || configurationViewModel.ComponentViewModel?.ComponentDefinition.ComponentType != ComponentType.Application)
            {
                return;
            }

            using (context.AddConfigurationPaneContent())
            {
                // Only the Windows target gets these settings; for any other target the
                // configuration pane scope opens and closes with nothing added.
                var targetType = ApplicationComponentSubtype.GetTargetType(document.Envoy);
                if (targetType == WindowsTarget)
                {
                    // Icon selection needs this compiler toggle. When the toggle is off, the
                    // runtime group below is still added.
                    if (CompilerFeatureToggles.IsIconForWindowsBuiltExecutableEnabled)
                    {
                        using (context.AddGroup(UserIconGroup))
                        using (context.AddGroup(UserIconPart, IconSelectorLayoutFactory))
                        {
                            // Both controls get the same configuration view model as their
                            // parameter, and their handlers cast it back to
                            // ComponentConfigurationViewModel.
                            context.Add(IconFileSelectorCommand.SetParameter(configurationViewModel), ChoiceComboBoxFactory.ForConfigurationPane);
                            context.Add(SelectIconFileFromDiskCommand.SetParameter(configurationViewModel), ButtonFactory.ForConfigurationPane);
                        }
                    }

                    using (context.AddGroup(RuntimeGroup))
                    {
                        // The background execution warning checkbox is always shown for Windows
                        // applications, while the splash-screen checkbox also needs its feature
                        // toggle.
                        var backgroundExecutionWarningParameter = EnableBackgroundExecutionWarningCommand.SetParameter(configurationViewModel);
                        context.Add(backgroundExecutionWarningParameter, CheckBoxFactory.ForConfigurationPane);

                        if (CompilerFeatureToggles.IsConfigurableApplicationSplashScreenVisibilityEnabled)
                        {
                            var enableSplashScreenOnLaunchParameter = EnableSplashScreenOnLaunchCommand.SetParameter(configurationViewModel);
                            context.Add(enableSplashScreenOnLaunchParameter, CheckBoxFactory.ForConfigurationPane);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the user picks an entry in the icon combo box. A missing view model,
        /// configuration or choice parameter, or subtype properties that are not native application
        /// properties, makes it a no-op. The chosen entry's envoy is written to IconFileEnvoy, so
        /// picking the default entry, whose envoy is null, clears the icon.
        /// </summary>
        private static void HandleSelectIconFile(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var configurationViewModel = (ComponentConfigurationViewModel)parameter.Parameter;
            if (configurationViewModel == null)
            {
                return;
            }

            var configuration = configurationViewModel.ComponentConfiguration;
            var choiceCommandParameter = parameter as ChoiceCommandParameter;
            if (configuration == null || choiceCommandParameter == null)
            {
                return;
            }

            var nativeAppProperties = configuration.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
            if (nativeAppProperties == null)
            {
                return;
            }

            // The assignment goes through the properties' transaction manager, so it is recorded
            // as one named edit.
            using (var transaction = nativeAppProperties.TransactionManager.BeginTransaction("Set icon file"))
            {
                nativeAppProperties.IconFileEnvoy = ((IconFileChoice)choiceCommandParameter.Chosen).IconFileEnvoy;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Refreshes the combo box whenever its state is queried. Besides reporting that the
        /// command is enabled, it rebuilds the choice list from the component's current support
        /// files and sets which entry is shown as chosen. It returns false in the same cases that
        /// make HandleSelectIconFile a no-op.
        /// </summary>
        private static bool CanSelectIconFile(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var configurationViewModel = (ComponentConfigurationViewModel)parameter.Parameter;
            if (configurationViewModel == null)
            {
                return false;
            }

            var configuration = configurationViewModel.ComponentConfiguration;
            var choiceCommandParameter = parameter as ChoiceCommandParameter;
            if (configuration == null || choiceCommandParameter == null)
            {
                return false;
            }

            var nativeAppProperties = configuration.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
            if (nativeAppProperties == null)
            {
                return false;
            }

            var choices = CreateIconSelectorChoices(configuration);

            var chosen = nativeAppProperties.IconFileEnvoy != null
                ? new IconFileChoice(nativeAppProperties.IconFileEnvoy)
                : new IconFileChoice(null);

            // Membership uses IconFileChoice equality, so the current icon must match an offered
            // entry in both envoy and display name. For example, with support files a.ico and
            // b.ico the choices are default, a.ico and b.ico; if IconFileEnvoy points to c.ico,
            // which is not among them, the default entry is shown instead.
            var isValidChoice = choices.Exists(i => (IconFileChoice)i.Value == chosen);

            // Only the displayed selection falls back to the default here; IconFileEnvoy itself is
            // left unchanged.
            if (!isValidChoice)
            {
                chosen = new IconFileChoice(null);
            }

            choiceCommandParameter.Choices = new List<ChoiceCommandParameterChoice>(choices);
            choiceCommandParameter.Chosen = chosen;

            return true;
        }

        /// <summary>
        /// Builds the entries for the icon combo box. A default entry with a null envoy always
        /// comes first, followed by one entry for each .ico support file that descends from the
        /// component definition, labelled with that file's relative dependency name.
        /// </summary>
        private static List<ChoiceCommandParameterChoice> CreateIconSelectorChoices(ComponentConfiguration configuration)
        {
            var validExtensions = new[] {IconExtensionForWindowsExecutable};
            var iconFileChoices = configuration.ComponentDefinition.GetDescendantSupportFileEnvoys(validExtensions)
                .Select(envoy => new IconFileChoice(envoy)).ToList();

            var iconFileChoiceCommandParameterChoices = new List<ChoiceCommandParameterChoice>
            {
                new ChoiceCommandParameterChoice(new IconFileChoice(null), PlatformImage.NullImage, LocalizedStrings.DefaultIconFile)
            };
            iconFileChoiceCommandParameterChoices.AddRange(iconFileChoices.Select(iconFileChoice =>
                new ChoiceCommandParameterChoice(iconFileChoice, PlatformImage.NullImage, iconFileChoice.UserVisibleName)));

            return iconFileChoiceCommandParameterChoices;
        }
        /// <summary>
        /// Starts the browse-and-import flow without awaiting it, so the command returns while the
        /// dialog is still open. Nothing happens when the parameter holds no configuration.
        /// </summary>
        private static void HandleSelectIconFileFromDisk(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var configuration = ((ComponentConfigurationViewModel)parameter.Parameter)?.ComponentConfiguration;
            if (configuration != null)
            {
                var componentDefinition = configuration.ComponentDefinition;
                AsyncHelpers.IgnoreAwait(BrowseAndAddIconFileAsync(configuration, componentDefinition, site));
            }
        }

        /// <summary>
        /// Prompts for one .ico file, imports it into the component's root namespace and makes it
        /// the application icon. The edit site stays busy for the whole prompt and import.
        /// </summary>
        private static async Task BrowseAndAddIconFileAsync(ComponentConfiguration configuration, ComponentDefinition componentDefinition, DocumentEditSite editSite)
        {
            var rootNamespace = componentDefinition.RootNamespace;
            var owningProject = rootNamespace.Project;
            var compositionHost = rootNamespace.Host;
            var fileNameFilter = StringUtilities.MakeFileNameFilter(LocalizedStrings.IconFilterName, new[] { IconExtensionForWindowsExecutable });
            // This is a read-only, single-file open dialog that allows import. It targets the
            // owning project's storage manager and is filtered to .ico files.
            var options = new PromptForStorageNameOptions()
            {
                Title = LocalizedStrings.IconFileBrowserTitle,
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.AsReadOnly,
                MultiSelect = false,
                PromptForOpen = true,
                AllowImport = true,
                TargetStorageManager = owningProject.StorageManager,
                InitialDirectory = String.Empty,
                Pattern = fileNameFilter
            };

            using (editSite.SetBusy())
            {
                // PromptForStorageName reports its result through a callback, so this completion
                // source turns that callback into an awaitable task. An error faults the task and
                // is rethrown at the await; otherwise the chosen file infos become the task's
                // result.
                var promptComplete = new TaskCompletionSource<IEnumerable<FileStreamInfo>>();
                try
                {
                    owningProject.StorageManager.PromptForStorageName(options, compositionHost.Dispatcher,(fileInfos, exception) =>
                    {
                            if (exception != null)
                        {
                                promptComplete.SetException(exception);
                                return;
                            }

                            promptComplete.SetResult(fileInfos);
                        });
                }
                catch (ArgumentException)
                {
                    // An ArgumentException thrown while the prompt starts ends the flow without an
                    // import. Leaving the using block still ends the busy state.
                    return;
                }

                var localFileInfos = await promptComplete.Task;

            var displayableLocalFiles = localFileInfos;
                // An empty result imports nothing.
                if (displayableLocalFiles.Any())
                {
                    // Only the first imported envoy is used, since the dialog allows a single
                    // file. Inside the import callback it is first marked as not always included
                    // and then set as the icon file.
                    await ComponentViewModelHelpers.ImportFilesAsync(rootNamespace, displayableLocalFiles, componentDefinition, (transaction, importedEnvoys) =>
                    {
                        if (importedEnvoys.Any())
                        {
                            configuration.SetAlwaysInclude(importedEnvoys.First(), false);
                            ((NativeApplicationComponentSubtypeProperties)configuration.ComponentSubtypeProperties).IconFileEnvoy = importedEnvoys.First();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// The browse button is enabled only when the active document is a component document with
        /// a view model, the command's visual is a framework element, and the component definition
        /// can accept imported files.
        /// </summary>
        private static bool CanSelectIconFileFromDisk(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument as ComponentDocument;
            var componentViewModel = document?.ComponentViewModel;
            var element = parameter.AssociatedVisual.CastToVisual().AsFrameworkElement;

            if (componentViewModel == null || element == null)
            {
                return false;
            }

            return ComponentCommandUtilities.CanImportFiles(componentViewModel.ComponentDefinition);
        }

        /// <summary>
        /// Writes the checkbox state to EnableBackgroundExecutionWarning inside a named
        /// transaction. It does nothing if the parameter is not checkable or the configuration has
        /// no native application properties.
        /// </summary>
        private static void HandleEnableBackgroundExecutionWarning(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as CheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return;
            }

            var properties = GetApplicationProperties(parameter);
            if (properties == null)
            {
                return;
            }

            using (var transaction = properties.TransactionManager.BeginTransaction("Set enable background execution warning"))
            {
                properties.EnableBackgroundExecutionWarning = checkableCommandParameter.IsChecked.Value;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Follows the same pattern as HandleEnableBackgroundExecutionWarning, but for
        /// EnableSplashScreenOnLaunch.
        /// </summary>
        private static void HandleEnableSplashScreenOnLaunch(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as CheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return;
            }

            var properties = GetApplicationProperties(parameter);
            if (properties == null)
            {
                return;
            }

            using (var transaction = properties.TransactionManager.BeginTransaction("Set enable splash screen"))
            {
                properties.EnableSplashScreenOnLaunch = checkableCommandParameter.IsChecked.Value;
                transaction.Commit();
            }
        }

        /// <summary>
        /// The checkbox is enabled whenever native application properties exist. Each query also
        /// pushes the stored flag into the checkbox, so the control mirrors the model.
        /// </summary>
        private static bool CanEnableBackgroundExecutionWarning(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetApplicationProperties(parameter);
            if (properties == null)
            {
                return false;
            }

            CheckableCommandParameter.SetChecked(parameter, properties.EnableBackgroundExecutionWarning);

            return true;
        }

        private static bool CanEnableSplashScreenOnLaunch(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetApplicationProperties(parameter);
            if (properties == null)
            {
                return false;
            }

            // Unlike the background warning checkbox, this one is disabled while the active
            // document is locked, and in that case its check state is not refreshed.
            if (site.ActiveDocument.IsLocked)
            {
                return false;
            }

            CheckableCommandParameter.SetChecked(parameter, properties.EnableSplashScreenOnLaunch);

            return true;
        }

        /// <summary>
        /// Shared lookup for the checkbox commands. It yields null when parameter.Parameter is
        /// null, when there is no configuration, or when the subtype properties are not
        /// NativeApplicationComponentSubtypeProperties.
        /// </summary>
        private static NativeApplicationComponentSubtypeProperties GetApplicationProperties(ICommandParameter parameter)
        {
            var configuration = ((ComponentConfigurationViewModel)parameter.Parameter)?.ComponentConfiguration;
            return configuration?.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
        }

        /// <summary>
        /// This prefix starts the UniqueId of each command built in the static constructor.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.NativeContentProvider:";
        /// <summary>
        /// Compared with ApplicationComponentSubtype.GetTargetType to decide whether the
        /// Windows-only settings are shown.
        /// </summary>
        private const string WindowsTarget = "Windows";
        /// <summary>
        /// Used both to filter support files into icon choices and as the file dialog's pattern.
        /// </summary>
        private static readonly string IconExtensionForWindowsExecutable = ".ico";

        /// <summary>
        /// The outer labelled group and the inner laid-out group that together hold the two icon
        /// controls.
        /// </summary>
        internal static readonly ICommandEx UserIconGroup;
        internal static readonly ICommandEx UserIconPart;

        /// <summary>
        /// Two columns for the icon part: the first takes the remaining width (star), and the
        /// second is only as wide as its content (auto).
        /// </summary>
        private static readonly NColumnLayoutFactory IconSelectorLayoutFactory = new NColumnLayoutFactory
        {
            ColumnDefinitions = new[]
            {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto) }
            }
        };

        /// <summary>
        /// Entry point for specifying an icon file, which is executed when the selected component
        /// is changed or when the menu is displayed. Displays all the icon file name choices that
        /// are valid for the child <see cref="ComponentDefinition"/>, as well as a "(default)"
        /// value that results in the <see cref="NativeApplicationComponentSubtypeProperties"/> icon file
        /// property being set to null. If the icon file property currently points to a
        /// Support File but does not appear in the list of choices, the property is normalized to
        /// the "(default)" option.
        /// </summary>
        public static readonly ICommandEx IconFileSelectorCommand;
        /// <summary>
        /// Opens the file dialog to import an icon from disk, as done by BrowseAndAddIconFileAsync.
        /// </summary>
        public static readonly ICommandEx SelectIconFileFromDiskCommand;
        /// <summary>
        /// Labelled group that holds the runtime checkboxes.
        /// </summary>
        public static readonly ICommandEx RuntimeGroup;
        public static readonly ICommandEx EnableBackgroundExecutionWarningCommand;
        public static readonly ICommandEx EnableSplashScreenOnLaunchCommand;
    }

    /// <summary>
    /// Value used for each combo box entry and for the chosen entry. Two choices are equal when
    /// their envoys compare equal with == and their display names match. The default choice has a
    /// null envoy and an empty name.
    /// </summary>
    internal struct IconFileChoice : IEquatable<IconFileChoice>
    {
        internal IconFileChoice(Envoy envoy)
            : this()
        {
            IconFileEnvoy = envoy;
            // The display name is derived once, from the envoy's relative dependency name. A null
            // envoy gives an empty string rather than null.
            UserVisibleName = envoy != null ? envoy.MakeRelativeDependencyName().ToUserVisibleString() : string.Empty;
        }

        internal Envoy IconFileEnvoy { get; }

        internal string UserVisibleName { get; }

        public bool Equals(IconFileChoice other)
        {
            return IconFileEnvoy == other.IconFileEnvoy && string.Equals(UserVisibleName, other.UserVisibleName);
        }

        public static bool operator ==(IconFileChoice left, IconFileChoice right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(IconFileChoice left, IconFileChoice right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is IconFileChoice && Equals((IconFileChoice) obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same two parts that Equals compares, so equal choices produce the same
            // hash.
            return HashCodeHelper.CombineHashCodes(IconFileEnvoy?.GetHashCode(), UserVisibleName?.GetHashCode());
        }
    }
}
