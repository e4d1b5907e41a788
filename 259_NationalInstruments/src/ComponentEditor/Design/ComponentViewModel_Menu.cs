/*
 * Menu actions that add, duplicate or remove configurations. Each makes its model change inside a
 * user transaction, and the in-edit configuration is set after the commit, once the model has been
 * updated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    public partial class ComponentViewModel
    {
        /// <summary>
        /// Adds a new configuration to this component
        /// </summary>
        internal void AddNewComponentConfiguration()
        {
            ComponentConfiguration newConfiguration;
            using (var transaction = TransactionManager.BeginTransaction("Add new configuration to component", TransactionPurpose.User))
            {
                // The new configuration is named "Configuration" and copies the subtype of the
                // configuration in edit. An in-edit configuration must exist, or this line throws
                // NullReferenceException.
                newConfiguration = ComponentDefinition.AddComponentConfiguration("Configuration", InEditConfigurationViewModel.ComponentSubtype.XmlName);
                transaction.Commit();
            }
            // Looks up the new view model in ConfigurationViewModels, which ComponentAdded fills.
            // If no match is found, FirstOrDefault gives null and the setter receives null.
            InEditConfigurationViewModel = ConfigurationViewModels.FirstOrDefault(config => config.ComponentConfiguration == newConfiguration);
        }

        /// <summary>
        /// Duplicates the configuration selected for editing and opens the duplicate for editing.
        /// </summary>
        internal void DuplicateActiveComponentConfiguration()
        {
            ComponentConfiguration newConfiguration;
            using (var transaction = TransactionManager.BeginTransaction("Clone Configuration", TransactionPurpose.User))
            {
                newConfiguration = ComponentDefinition.CloneConfiguration(InEditConfigurationViewModel.ComponentConfiguration);
                transaction.Commit();
            }
            ComponentConfigurationViewModel newConfigVM = null;
            // The callback assigns newConfigVM, which is read right after the call. If the
            // callback never runs, null is passed to the setter.
            EditSite.FindViewModelForModelElement(newConfiguration, new FindViewModelOptions(), model => newConfigVM = (ComponentConfigurationViewModel)model);
            InEditConfigurationViewModel = newConfigVM;
            // Refreshes all command content after the in-edit configuration has changed.
            EditSite.RefreshCommandContent(RefreshCommandOption.All);
        }

        /// <summary>
        /// Removes the <see cref="ComponentConfiguration"/> of the specified <see cref="ComponentConfigurationViewModel"/>s.
        /// </summary>
        /// <param name="configurationViewModels">The <see cref="ComponentConfigurationViewModel"/>s of the <see cref="ComponentConfiguration"/>s to remove.</param>
        internal void RemoveComponentConfigurations(IEnumerable<ComponentConfigurationViewModel> configurationViewModels)
        {
            using (var transaction = TransactionManager.BeginTransaction("Remove active ComponentConfiguration", TransactionPurpose.User))
            {
                foreach (var configurationViewModel in configurationViewModels)
                {
                    // The view model in edit is switched away before its configuration is removed.
                    // First() throws InvalidOperationException if no other configuration exists.
                    if (configurationViewModel.IsInEdit)
                    {
                        InEditConfigurationViewModel = ConfigurationViewModels.First(config => config != configurationViewModel);
                    }
                    ComponentDefinition.RemoveComponentConfiguration(configurationViewModel.ComponentConfiguration);
                }

                // A single commit covers every removal in the loop.
                transaction.Commit();
            }
        }
    }
}
