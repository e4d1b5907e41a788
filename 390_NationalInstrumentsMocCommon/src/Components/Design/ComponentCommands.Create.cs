using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using ComponentsLocalizedStrings = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;

namespace NationalInstruments.ComponentEditor.Design
{
    // Written new from their callers: ComponentCommandContentProvider offers the two "with default configuration"
    // commands in place of the dialog commands when the host allows no target configuration, so they make the
    // application or library the add-new dialog would make with its defaults (first target, first subtype, a unique
    // default name) without showing it; the component project item's context menu offers the distribution command,
    // as the older version's DistributionCommands did.
    public static partial class ComponentCommands
    {
        /// <summary>
        /// Creates a new application with the default configuration, without the add-new dialog.
        /// </summary>
        public static readonly ICommandEx AddNewApplicationWithDefaultConfigurationCommand = new ShellRelayCommand(OnAddNewApplicationWithDefaultConfigurationCommand, CanAddNewApplication)
        {
            UniqueId = "NI.ComponentEditor:AddNewApplicationWithDefaultConfigurationCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_AddNewApplicationMenuDisplayName,
            MenuParent = MenuPathCommands.FileNewMenu,
            Weight = 0.497,
        };

        /// <summary>
        /// Creates a new library with the default configuration, without the add-new dialog.
        /// </summary>
        public static readonly ICommandEx AddNewLibraryWithDefaultConfigurationCommand = new ShellRelayCommand(OnAddNewLibraryWithDefaultConfigurationCommand)
        {
            UniqueId = "NI.ComponentEditor:AddNewLibraryWithDefaultConfigurationCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_AddNewLibraryMenuDisplayName,
            MenuParent = MenuPathCommands.FileNewMenu,
            Weight = 0.498,
        };

        /// <summary>
        /// Creates a distribution holding the component whose envoy is the command's parameter, and opens it.
        /// </summary>
        public static readonly ICommandEx CreateDistributionFromComponentCommand = new DistributionShellRelayCommand(OnCreateDistributionFromComponent, CanCreateDistributionFromComponent)
        {
            UniqueId = ComponentEditorUniqueIdPrefix + "DistributionCommands.CreateDistributionFromComponentCommand",
            LabelTitle = ComponentsLocalizedStrings.CreateDistributionLabel,
            Weight = 1.0,
        };

        private static void OnAddNewApplicationWithDefaultConfigurationCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(AddNewComponentWithDefaultConfigurationAsync(host, AddNewComponentDialogCreationMode.CreateApplication, ComponentsLocalizedStrings.ComponentBaseType_Application));
        }

        private static void OnAddNewLibraryWithDefaultConfigurationCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(AddNewComponentWithDefaultConfigurationAsync(host, AddNewComponentDialogCreationMode.CreateLibrary, ComponentsLocalizedStrings.ComponentBaseType_Library));
        }

        private static async Task AddNewComponentWithDefaultConfigurationAsync(ICompositionHost host, AddNewComponentDialogCreationMode creationMode, string defaultName)
        {
            await CreateNewProjectIfNecessaryAsync(host);

            var options = new AddNewComponentDialogOptions
            {
                CreationMode = creationMode,
                SelectedTargetReadOnly = false,
                ShowIncludeDependencies = false,
                DefaultComponentName = defaultName,
                DefaultRootNamespace = defaultName
            };

            // The dialog's view model works out the defaults the dialog would show; its results are taken as they are.
            var results = new AddNewComponentDialogViewModel(host, options).CreateResults();
            if (ComponentEditorViewModelHelpers.ShouldNewComponentBeCreated(results))
            {
                ComponentEditorViewModelHelpers.AddNewComponent(results);
            }
        }

        private static bool CanCreateDistributionFromComponent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return ComponentCommandUtilities.DistributionWouldBeBuildable(((BaseCommandParameter)parameter.Parameter).Parameter as Envoy);
        }

        private static void OnCreateDistributionFromComponent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (((BaseCommandParameter)parameter.Parameter).Parameter is Envoy envoy)
            {
                AsyncHelpers.IgnoreAwait(ComponentCommandUtilities.CreateDistributionFromComponentsAsync(new[] { envoy }, RenameNewDistributionMode.RenameInFilesPane));
            }
        }
    }
}
