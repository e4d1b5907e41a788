using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Collections.Generic;

using NationalInstruments.Restricted.DataComms.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    /// <summary>
    /// Toolbar combo box that picks the transport plugin for a single selected data channel from
    /// the tag-style plugins.
    /// </summary>
    internal static class SelectedPluginCommand
    {
        public static readonly ICommandEx Command;

        static SelectedPluginCommand()
        {
            ShellSelectionRelayCommand defaultPluginCommand = new ShellSelectionRelayCommand(HandleSelectedPlugin, CanHandleSelectedPlugin)
            {
                LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_SelectedPluginDisplayName,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(SelectedPluginCommand)),
                UIType = "comboBox",
                SupportsMultipleSelection = false
            };
            // The plugin list is built only once, when the type is first initialized. Plugins that
            // appear in RuntimePluginManagerWrapper.Plugins later are not offered by this command.
            Command = defaultPluginCommand.SetParameter(ObtainAvailablePlugins());
        }

        /// <summary>
        /// Retrieves the list of available plugins to be shown in the toolbar
        /// </summary>
        /// <returns>Returns the ChoiceCommandParameter containing the list of plugins</returns>
        private static ChoiceCommandParameter ObtainAvailablePlugins()
        {
            List<string> availablePlugins = new List<string>();

            // The "no plugin" entry always comes first. Each choice uses its display text as its
            // value, so choosing this entry stores that localized text as the plugin name.
            availablePlugins.Add(LocalizedStrings.DataCommsCatalogConstants_NoPluginDisplayName);

            // Only tag-paradigm plugins are listed, and they keep the order of the plugin list.
            availablePlugins.AddRange(RuntimePluginManagerWrapper.Plugins.Where(p => p.Paradigm == PluginParadigm.Tag).Select(p => p.PluginName));

            ChoiceCommandParameter choiceParameter = new ChoiceCommandParameter()
            {
                Choices = availablePlugins.Select(p => new ChoiceCommandParameterChoice(p, label: p)).ToArray()
            };

            return choiceParameter;
        }

        /// <summary>
        /// Applies the user selected plugin to the diagram
        /// </summary>
        /// <param name="parameter"> User selected Plugin provided by the toolbar</param>
        /// <param name="selection">Browser selection given by the user</param>
        /// <param name="host">Reference to Composition Host</param>
        /// <param name="site">Reference to Shell for the site</param>
        private static void HandleSelectedPlugin(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent dataCommsResource = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (dataCommsResource != null)
            {
                IFacade facade = dataCommsResource.FindSystemModelFacade();

                // The value is the chosen plugin's name, which is the same text shown in the list.
                string selectedPlugin = (string)((IValueCommandParameter)parameter).Value;

                // One committed transaction makes a plugin change undo as a single step.
                using (IActiveTransaction transaction = facade.TransactionManager.BeginTransaction("Update SelectedPlugin"))
                {
                    facade.SetValue(dataCommsResource, DataCommsResourceSymbols.PluginName, selectedPlugin);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Checks to see if the toolbar element selection is valid and the command can be processed
        /// </summary>
        /// <param name="parameter">User selected Plugin provided by the toolbar</param>
        /// <param name="selection">Browser selection given by the user</param>
        /// <param name="host">Reference to Composition Host</param>
        /// <param name="site">Reference to Shell for the site</param>
        /// <returns>Returns if DataCommsResource exists for the selection</returns>
        private static bool CanHandleSelectedPlugin(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent dataCommsResource = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (dataCommsResource != null)
            {
                bool boolSelection;
                // As with scope, IsExported sets visibility only when the value is present.
                if (dataCommsResource.TryGetValue(DataCommsResourceSymbols.IsExported, out boolSelection))
                {
                    parameter.Visible = boolSelection;
                }
                // Uses the symbol default when no plugin name has been stored yet.
                string selectedPlugin = dataCommsResource.GetValueOrProvidedSymbolDefault<string>(DataCommsResourceSymbols.PluginName);
                ChoiceCommandParameter.SetChosen(parameter, (object)selectedPlugin);
                return true;
            }
            return false;
        }
    }
}
