using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface representing a service responsible for opening configuration dialogs.
    /// </summary>
    public interface IConfigurationDialogManager
    {
        /// <summary>
        /// Starts a top level dialog transaction.  
        /// </summary>
        /// <remarks>
        /// This method adds an additional level of nesting to the top-level transactions of dialogs within the specified new top-level transaction.  
        /// This is useful if one top-level transaction wants to cancel the top-level transaction of the entire transaction stack, or multiple transactions, instances of the same transaction.
        /// </remarks>
        /// <param name="description">A description for the command we are starting.</param>
        /// <param name="action">An action to run within the command.</param>
        void StartDialogTransaction(string description, Action action);

        /// <summary>
        /// Method that should be called for each set of committal window shows.  
        /// We must track these as XTK dialogs were not intended to be opened within each-other and for any other planned dialogs we do not want to have to second-guess the state of the transaction manager when opening our dialogs.
        /// </summary>
        /// <remarks>
        /// We use <see cref="ConfigurationDialogTransacter"/> as a replacement to <see cref="ITransactionManager"/>.  
        /// This class is used to define that the entire set of transactions afterwards are performed within their own container transaction.  
        /// The purpose of this is two fold:  For one we want to know when to cancel the entire stack vs a specific instance of a transaction (i.e. incremental, subscale step support).  
        /// We also need a clean way to cancel the top level transactions of the instances opened within this top level transaction when the dialog is closed.  
        /// </remarks>
        /// <param name="transacter">An object to perform the additional top level transaction.</param>
        void BeginTopLevelDialogTransaction(ConfigurationDialogTransacter transacter);

        /// <summary>
        /// Finishes the current top-level dialog transaction.
        /// </summary>
        /// <remarks>
        /// At a minimum, this method ends the current top-level transaction of all configuration dialogs being managed by this manager.  
        /// The same as nested success applies here with regards to transaction completion.
        /// </remarks>
        void FinishTopLevelDialogTransaction();

        /// <summary>
        /// Creates the configuration template based on the create custom command content.  It then populates the template with our configuration sections.
        /// </summary>
        /// <param name="creator">An item to create (or already created) the configuration content.</param>
        /// <param name="configurationTemplate">The configuration template to populate</param>
        /// <param name="editSite">The current edit section</param>
        /// <param name="disabled">Whether or<c>r</c> not we are within a disabled context</param>
        /// <param name="isSectionReadOnlyy">A function to determine whether a section is read only</param>
        /// <param name="model">The model to attach the configuration template to.</param>
        /// <returns>The populated configuration template.</returns>
        /// <exception cref="InvalidOperationException">
        /// If template is null after the <see cref="ICreateCustomCommandContent.CreateCustomCommandContent"/> method is called.
        /// </exception>
        UIElement PopulateConfigurationTemplate(ICreateCustomCommandContent creator, IConfigurationTemplate configurationTemplate, Shell.DocumentEditSite editSite, bool disabled,Func<string,string, bool> isSectionReadOnlyy, Element model);

        /// <summary>
        /// Creates a new windows dialog.
        /// </summary>
        /// <param name="mode">The configuration dialog mode.</param>
        /// <param name="windowTitle">The title of the window.</param>
        /// <returns>The newly created dialog.</returns>
        IDialogControl GetConfigurationDialog(ConfigurationDialogMode mode, string windowTitle);

        /// <summary>
        /// Opens a windows dialog.
        /// </summary>
        /// <param name="mode">The configuration dialog mode.</param>
        /// <param name="content">The list of items to show in the content of the dialog.</param>
        /// <param name="windowTitle">The title of the window.</param>
        /// <param name="manager">The transaction manager that this dialog should work within.</param>
        /// <param name="onCommitting">The committing function to execute.</param>
        /// <param name="onCanceling">The canceling function to execute.</param>
        /// <param name="canCommitHandler">The method that determines whether the commit button is enabled.</param>
        void ShowConfigurationWindow(ConfigurationDialogMode mode, IList<ConfigurationTabItem> content, string windowTitle, ITransactionManager manager, Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler);

        /// <summary>
        /// Opens a windows dialog.
        /// </summary>
        /// <param name="mode">The configuration dialog mode.</param>
        /// <param name="content">The list of items to show in the content of the dialog.</param>
        /// <param name="windowTitle">The title of the window.</param>
        /// <param name="manager">The transaction manager that this dialog should work within.</param>
        /// <param name="onCommitting">The committing function to execute.</param>
        /// <param name="onCanceling">The canceling function to execute.</param>
        /// <param name="canCommitHandler">The method that determines whether the commit button is enabled.</param>
        void ShowConfigurationWindow(ConfigurationDialogMode mode, UIElement content, string windowTitle, ITransactionManager manager, Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler);

        /// <summary>
        /// Opens an immediate dialog.
        /// </summary>
        /// <param name="control">The <see cref="IDialogControl"/> to use.</param>
        /// <param name="mode">The configuration dialog mode.</param>
        /// <param name="content">The list of items to show in the content of the dialog.</param>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="relativeTo">The vidget we would like to open this dialog relative to.</param>
        /// <param name="layer">The <see cref="UIElement"/> to attach the adorner layer to.</param>
        /// <param name="horizontalOffset">The horizontal offset for placement of the dialog.</param>
        /// <param name="verticalOffset">The vertical offset for placement of the dialog.</param>
        /// <param name="manager">The transaction manager that this dialog should work within.</param>
        /// <param name="onCommitting">An action to execute before the commit action.</param>
        /// <param name="onCanceling">An action to execute before the cancel action.</param>
        /// <param name="canCommitHandler">The method that determines whether the commit button is enabled.</param>
        void ShowConfigurationDialog(IDialogControl control, ConfigurationDialogMode mode, IList<ConfigurationTabItem> content, string title, UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, ITransactionManager manager, Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler);

        /// <summary>
        /// Opens an immediate dialog.
        /// </summary>
        /// <param name="control">The <see cref="IDialogControl"/> to use.</param>
        /// <param name="mode">The configuration dialog mode.</param>
        /// <param name="content">The list of items to show in the content of the dialog.</param>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="relativeTo">The vidget we would like to open this dialog relative to.</param>
        /// <param name="layer">The <see cref="UIElement"/> to attach the adorner layer to.</param>
        /// <param name="horizontalOffset">The horizontal offset for placement of the dialog.</param>
        /// <param name="verticalOffset">The vertical offset for placement of the dialog.</param>
        /// <param name="manager">The transaction manager that this dialog should work within.</param>
        /// <param name="onCommitting">An action to execute before the commit action.</param>
        /// <param name="onCanceling">An action to execute before the cancel action.</param>
        /// <param name="canCommitHandler">The method that determines whether the commit button is enabled.</param>
        /// <param name="tabName">the name of the tab to open the dialog with.</param>
        void ShowConfigurationDialog(IDialogControl control, ConfigurationDialogMode mode, IList<ConfigurationTabItem> content, string title, UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, ITransactionManager manager, Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler, string tabName);
    }

    /// <summary>
    /// Internal interface representing a service responsible for opening configuration dialogs.
    /// </summary>
    internal interface IConfigurationDialogManagerInternal : IConfigurationDialogManager
    {
        /// <summary>
        /// Gets or sets the last delayed committal configuration window.
        /// </summary>
        ConfigurationWindow LastWindow { get; set; }

        /// <summary>
        /// Gets or sets the last immediate committal configuration control.
        /// </summary>
        Control LastControl { get; set; }

        /// <summary>
        /// Closes the last opened immediate committal configuration dialog.
        /// </summary>
        /// <param name="commit">Whether to close the dialog with a commit button or a cancel button.</param>
        void CloseLastImmediateConfigurationDialog(bool commit);

        /// <summary>
        /// Closes the last opened delayed committal configuration dialog.
        /// </summary>
        /// <param name="commit">Whether to close the dialog with a commit button or a cancel button.</param>
        void CloseLastDelayedConfigurationDialog(bool commit);

        /// <summary>
        /// Commits the last opened immediate committal configuration dialog.
        /// </summary>
        /// <param name="restart">Whether to restart a new immediate dialog after committing.</param>
        void CommitLastImmediateConfigurationDialog(bool restart = true);

        /// <summary>
        /// Cancels the last opened immediate committal configuration dialog.
        /// </summary>
        void CancelLastImmediateConfigurationDialog(bool restart = true);

        /// <summary>
        /// Commits the last opened delayed committal configuration dialog.
        /// </summary>
        void CommitLastDelayedConfigurationDialog();

        /// <summary>
        /// Cancels the last opened delayed committal configuration dialog.
        /// </summary>
        void CancelLastDelayedConfigurationDialog();

        /// <summary>
        /// Simulates opening an immediate committal configuration dialog.  Needed to support cancel logic for non-dialog opening actions.
        /// </summary>
        /// <param name="manager">The transaction manager of the interaction.</param>
        /// <returns>An object to dispose to simulate closing it.</returns>
        IDisposable SimulateOpenImmediateDialog(ITransactionManager manager);
    }
}
