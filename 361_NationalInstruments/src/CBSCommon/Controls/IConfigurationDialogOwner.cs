using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface which encapsulates a configuration dialog.
    /// </summary>
    public interface IConfigurationDialogOwner : ICommandSourceLocator, IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the tabs which should be shown from this configuration dialog owner for a standard settings configuration dialog.
        /// </summary>
        /// <param name="editSite">The current document edit site.</param>
        /// <param name="dialogTarget">The target for the configuration dialog.</param>
        /// <param name="closeCommand">A command to try to close the dialog based on the user's choice in the presentation.</param>
        IReadOnlyList<IConfigurationDialogTabDefinition> GetTabDefinitionsForSettingsConfigurationDialog(DocumentEditSite editSite, IConfigurationDialogTarget dialogTarget, RelayCommand closeCommand);
        /// <summary>
        /// The <see cref="IDialogControl"/> for the last opened dialog tied to this dialog template provider.
        /// </summary>
        IDialogControl LastOpenedDialog { get; set; }
        /// <summary>
        /// The configuration dialog mode for the dialog.
        /// </summary>
        ConfigurationDialogMode DialogMode { get; }
        /// <summary>
        /// The title to show for the dialog. May not be shown, based on the dialog mode.
        /// </summary>
        String Title { get; }
        /// <summary>
        /// The action to perform after the dialog commits.
        /// </summary>
        Action OnDialogCommit { get; }
        /// <summary>
        /// The action to perform after the dialog cancels.
        /// </summary>
        Action OnDialogCancel { get; }
    }
}
