using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using ComponentsLocalizedStrings = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;
using ComponentsViewModel = NationalInstruments.MocCommon.Components.Design.ComponentViewModel;
using ComponentsSctToolBarViewModel = NationalInstruments.MocCommon.Components.Design.ComponentSctToolBarViewModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The component editor's commands of the item table's filters and of the library build options that the newer
    /// component document names (labels from its string table).
    /// </summary>
    public static partial class ComponentCommands
    {
        private const string FilterCommandsUniqueIdPrefix = "NI.ComponentEditor:ComponentCommands.";

        /// <summary>
        /// Shows or hides the item table's filter tool bar (showing it applies its filters, hiding it clears them).
        /// This command supports a parameter of type <see cref="ComponentsViewModel"/>.
        /// </summary>
        public static readonly ICommandEx ApplyFilterCommand = new ShellRelayCommand(HandleApplyFilter, CanApplyFilter)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "ApplyFilterCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_ApplyFilter
        };

        /// <summary>
        /// Resets every filter of the item table's filter tool bar to show all rows.
        /// This command supports a parameter of type <see cref="ComponentsSctToolBarViewModel"/>.
        /// </summary>
        public static readonly ICommandEx ClearAllFilterOptionsCommand = new ShellRelayCommand(HandleClearAllFilterOptions, CanClearAllFilterOptions)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "ClearAllFilterOptionsCommand",
            LabelTitle = ComponentsLocalizedStrings.ComponentSctToolBar_ClearAllFilterOptions
        };

        /// <summary>
        /// Sets whether the library in edit is built into a plugin library.
        /// This command supports a parameter of type <see cref="ComponentsViewModel"/>.
        /// </summary>
        public static readonly ICommandEx IsPluginLibraryCommand = new ShellRelayCommand(HandleSetIsPluginLibrary, CanSetIsPluginLibrary)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "IsPluginLibraryCommand",
            LabelTitle = ComponentsLocalizedStrings.Commands_IsPluginLibrary
        };

        /// <summary>The group of the build output's icon commands.</summary>
        public static readonly ICommandEx UserIconGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "UserIconGroup",
            LabelTitle = ComponentsLocalizedStrings.Commands_IconGroup
        };

        /// <summary>The part of the icon group that lays out the icon file selector and its browse button.</summary>
        public static readonly ICommandEx UserIconPart = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = FilterCommandsUniqueIdPrefix + "UserIconPart"
        };

        private static void HandleApplyFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter?.Parameter is ComponentsViewModel componentViewModel)
            {
                componentViewModel.ShowSctToolBar = parameter.IsCheckedOrDefault(!componentViewModel.ShowSctToolBar);
            }
        }

        private static bool CanApplyFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter?.Parameter is ComponentsViewModel componentViewModel)
            {
                parameter.SetChecked(componentViewModel.ShowSctToolBar);
                return true;
            }
            return false;
        }

        private static void HandleClearAllFilterOptions(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            (parameter?.Parameter as ComponentsSctToolBarViewModel)?.ClearAllFilters();
        }

        private static bool CanClearAllFilterOptions(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return (parameter?.Parameter as ComponentsSctToolBarViewModel)?.IsClearAllButtonEnabled ?? false;
        }

        private static void HandleSetIsPluginLibrary(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var configurationViewModel = (parameter?.Parameter as ComponentsViewModel)?.InEditConfigurationViewModel;
            if (configurationViewModel != null)
            {
                configurationViewModel.IsPluginLibrary = parameter.IsCheckedOrDefault(false);
            }
        }

        private static bool CanSetIsPluginLibrary(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var isPluginLibrary = (parameter?.Parameter as ComponentsViewModel)?.InEditConfigurationViewModel?.IsPluginLibrary;
            if (isPluginLibrary == null)
            {
                return false;
            }
            parameter.SetChecked(isPluginLibrary.Value);
            return true;
        }
    }
}
