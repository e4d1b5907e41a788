using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the system design document's toolbar, the design edit control's annotation
    /// commands, the live system document's toolbar): the toolbar commands of a system diagram document. They act on
    /// the active document's definition — its hardware matching (<see cref="SystemDiagramDefinition.HardwareMatchingEnabled"/>,
    /// undoable, as the device status updater's checkbox changes its setting), its decorations' visibility, and the
    /// system a live system document shows (its <see cref="ISystemFilterManager"/>).
    /// </summary>
    public static class ToolbarCommands
    {
        private const string DomainId = nameof(ToolbarCommands);

        /// <summary>
        /// Drop-down group of the hardware matching commands.
        /// </summary>
        public static readonly ICommandEx HardwareMatchingGroup = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.ToolbarCommands_HardwareMatchingGroup,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(HardwareMatchingGroup))
        };

        /// <summary>
        /// Turns hardware matching on (checked while it is on).
        /// </summary>
        public static readonly ICommandEx EnableHardwareMatching = new ShellRelayCommand(
            (parameter, host, site) => SetHardwareMatchingEnabled(site, true),
            (parameter, host, site) => CanSetHardwareMatchingEnabled(parameter, site, true))
        {
            LabelTitle = LocalizedStrings.ToolbarCommands_EnableHardwareMatching,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(EnableHardwareMatching))
        };

        /// <summary>
        /// Turns hardware matching off (checked while it is off).
        /// </summary>
        public static readonly ICommandEx DisableHardwareMatching = new ShellRelayCommand(
            (parameter, host, site) => SetHardwareMatchingEnabled(site, false),
            (parameter, host, site) => CanSetHardwareMatchingEnabled(parameter, site, false))
        {
            LabelTitle = LocalizedStrings.ToolbarCommands_DisableHardwareMatching,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(DisableHardwareMatching))
        };

        /// <summary>
        /// Shows or hides the diagram's decorations (checked while they are shown).
        /// </summary>
        public static readonly ICommandEx ToggleDecorationsVisibility = new ShellRelayCommand(OnToggleDecorationsVisibility, CanToggleDecorationsVisibility)
        {
            LabelTitle = LocalizedStrings.ToolbarCommands_ToggleDecorationsVisibility,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(ToggleDecorationsVisibility))
        };

        /// <summary>
        /// Chooses the system a live system document shows, among its filter manager's systems.
        /// </summary>
        public static readonly ICommandEx SystemFilterComboBox = new ShellRelayCommand(OnSelectSystemFilter, CanSelectSystemFilter)
        {
            LabelTitle = LocalizedStrings.ToolbarCommands_SystemFilterComboBox,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(SystemFilterComboBox))
        };

        /// <summary>
        /// Opens the project's system diagram, or brings it to the front when it is open already.
        /// </summary>
        public static readonly ICommandEx ShowSystemDiagram = new ShellRelayCommand(OnShowSystemDiagram)
        {
            LabelTitle = LocalizedStrings.ToolbarCommands_ShowSystemDiagram,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(ShowSystemDiagram))
        };

        private static void OnShowSystemDiagram(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var activator = new SystemDiagramActivator(host.GetSharedExportedValue<IDocumentManager>());
            AsyncHelpers.IgnoreAwait(activator.OpenExistingOrDefaultAsync(), nameof(OnShowSystemDiagram));
        }

        private static SystemDiagramDefinition GetDefinition(DocumentEditSite site)
        {
            return (site?.ActiveDocument as DefinitionDocument)?.Definition as SystemDiagramDefinition;
        }

        private static bool CanSetHardwareMatchingEnabled(ICommandParameter parameter, DocumentEditSite site, bool enabled)
        {
            var definition = GetDefinition(site);
            if (parameter is CheckableCommandParameter checkable)
            {
                checkable.IsChecked = definition != null && definition.HardwareMatchingEnabled == enabled;
            }
            return definition != null;
        }

        private static void SetHardwareMatchingEnabled(DocumentEditSite site, bool enabled)
        {
            var definition = GetDefinition(site);
            if (definition != null && definition.HardwareMatchingEnabled != enabled)
            {
                definition.TransactionManager.TransactUser("Set hardware matching", () => definition.HardwareMatchingEnabled = enabled);
            }
        }

        private static bool CanToggleDecorationsVisibility(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var definition = GetDefinition(site);
            if (parameter is CheckableCommandParameter checkable)
            {
                checkable.IsChecked = definition?.DecorationsAreVisible ?? false;
            }
            return definition != null;
        }

        private static void OnToggleDecorationsVisibility(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var definition = GetDefinition(site);
            if (definition != null)
            {
                // A checkbox says what the user chose; any other parameter flips the current state.
                bool visible = (parameter as CheckableCommandParameter)?.IsChecked ?? !definition.DecorationsAreVisible;
                definition.TransactionManager.TransactUser("Toggle decorations visibility", () => definition.DecorationsAreVisible = visible);
            }
        }

        private static ISystemFilterManager GetSystemFilterManager(DocumentEditSite site)
        {
            return GetDefinition(site)?.QueryService<ISystemFilterManager>().FirstOrDefault();
        }

        private static bool CanSelectSystemFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var filterManager = GetSystemFilterManager(site);
            if (filterManager == null || !(parameter is ChoiceCommandParameter choice))
            {
                return false;
            }

            choice.Choices = filterManager.AvailableSystemFilters
                .Select(filter => new ChoiceCommandParameterChoice(filter, null, string.IsNullOrEmpty(filter.Hostname) ? filter.Id : filter.Hostname))
                .ToList();
            choice.Chosen = filterManager.SelectedSystemFilter;
            return true;
        }

        private static void OnSelectSystemFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var filterManager = GetSystemFilterManager(site);
            if (filterManager != null && ChoiceCommandParameter.GetChosen(parameter) is SystemFilterOption chosen && chosen != filterManager.SelectedSystemFilter)
            {
                filterManager.SetSelectedSystemFilterAsync(chosen).IgnoreAwait();
            }
        }
    }
}
