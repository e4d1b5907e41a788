using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls
{
	/// <summary>
	/// Enum values to specifiy the type of dialog to open. All but <see cref="Adorner"/> are configuration dialogs
	/// </summary>
	public enum ConfigurationDialogMode
	{
		/// <summary>
		/// Open the dialog with only one button, displayed apply instantly is disabled.
		/// </summary>
		OneButtonImmediate,
		/// <summary>
		/// Open the dialog with two buttons, displayed apply instantly is disabled.
		/// </summary>
		TwoButtonImmediate,
		/// <summary>
		/// Open the dialog with only one button, displayed apply instantly is enabled.
		/// </summary>
		OneButtonDelayed,
		/// <summary>
		/// Open the dialog with two buttons, displayed apply instantly is enabled.
		/// </summary>
		TwoButtonDelayed,
		/// <summary>
		/// Open an <see cref="PopupAdorner"/>, which has not configuration buttons.
		/// </summary>
		Adorner,
		/// <summary>
		/// The OK/Cancel dialog 371's DAQmx channels open: two buttons, the edits applied on OK.
		/// </summary>
		DualCommit = TwoButtonDelayed,
		OkCancel = TwoButtonDelayed,
	}
	/// <summary>
	/// Interface which describes a service to open a configuration dialog.
	/// </summary>
	public interface IConfigurationDialogManager
	{
		/// <summary>
		/// Start a transaction on the model with a rollback action recognized by the active dialog.
		/// </summary>
		/// <param name="description">A description of the transaction.</param>
		/// <param name="action">The action to perform.</param>
		void StartDialogTransaction(string description, Action action);
		/// <summary>
		/// Clears the top-level transacter (if active), all child-transactions (if any) and rolls back all currently active transactions. If no transaction is active, nothing happens.
		/// </summary>
		void DiscardAllTransactions();
		/// <summary>
		/// Begins a top-level transaction for the configuration dialog. Must be paired with a <see cref="FinishTopLevelDialogTransaction"/>.
		/// </summary>
		/// <param name="transacter">A transacter to handle what parts of the model to transact on.</param>
		void BeginTopLevelDialogTransaction(ConfigurationDialogTransacter transacter);
		/// <summary>
		/// Finish transacting the top-level transaction. 
		/// </summary>
		void FinishTopLevelDialogTransaction();
		/// <summary>
		/// Creates a visual from an <see cref="IConfigurationTemplate"/>. It does not open the dialog.
		/// </summary>
		/// <remarks>The visual must be recyled after closing using <see cref="IVisualRecyclerOwner.CleanUp"/>.</remarks>
		/// <param name="creator">The target object to use as a <see cref="ICommandPresentationContext.UserObject"/>.</param>
		/// <param name="configurationTemplate">A configuration template to generate the visual.</param>
		/// <param name="editSite">A document edit site to use.</param>
		/// <param name="disabled">True if the dialog visual is disabled.</param>
		/// <param name="isSectionReadOnly">Function used to determine if a section is readonly.</param>
		/// <param name="model">The model designated for display in the adorner. Can typically be left null, but should be supplied if the containing dialog displays a model element.</param>
		/// <returns></returns>
		UIElement PopulateConfigurationTemplate(ICreateCustomCommandContent creator, IConfigurationTemplate configurationTemplate,
			DocumentEditSite editSite, bool disabled, Func<string, string, bool> isSectionReadOnly, Element model);
		/// <summary>
		/// Create a configuration dialog.
		/// </summary>
		/// <param name="mode">The type of dialog to create.</param>
		/// <param name="windowTitle">The title of the window.</param>
		IDialogControl GetConfigurationDialog(ConfigurationDialogMode mode, string windowTitle);
		/// <summary>
		/// Shows a configuration window with the specified tabs as its content. It shows as an application-modal window.
		/// </summary>
		/// <param name="mode">The configuration dialog mode used.</param>
		/// <param name="content">The tabs to display as the content of the dialog.</param>
		/// <param name="windowTitle">The title of the window to display.</param>
		/// <param name="manager">The transaction manager to commit/rollback transactions depending on the result.</param>
		/// <param name="onCommitting">The action to activate when commiting.</param>
		/// <param name="onCanceling">The action to activate when cancelling.</param>
		/// <param name="canCommitHandler">The action to check whether or not commiting is permitted.</param>
		void ShowConfigurationWindow(ConfigurationDialogMode mode, IList<ConfigurationTabItem> content, string windowTitle, ITransactionManager manager,
			Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler);
        /// <summary>
		/// Shows a configuration window with the specified content among other parameters. Unlike, <see cref="ShowConfigurationDialog(IDialogControl, ConfigurationDialogMode, IList{ConfigurationTabItem}, string, UIElement, UIElement, double, double, ITransactionManager, Action, Action, ShellRelayCommand.CanExecuteHandler)"/>, it shows as an application-modal window as opposed to a popup.
		/// </summary>
		/// <param name="mode">The configuration dialog mode used.</param>
		/// <param name="content">The visual to display as the content of the dialog.</param>
		/// <param name="windowTitle">The title of the window to display.</param>
		/// <param name="manager">The transaction manager to commit/rollback transactions depending on the result.</param>
		/// <param name="onCommitting">The action to activate when commiting.</param>
		/// <param name="onCanceling">The action to activate when cancelling.</param>
		/// <param name="canCommitHandler">The action to check whether or not commiting is permitted.</param>
        void ShowConfigurationWindow(ConfigurationDialogMode mode, UIElement content, string windowTitle, ITransactionManager manager,
            Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler);
		/// <summary>
		/// Shows a configuration dialog with the specified tabs as a popup.
		/// </summary>
		/// <param name="control">The dialog control to show.</param>
		/// <param name="mode">The configuration dialog mode used.</param>
		/// <param name="content">The tabs to display as the content of the dialog.</param>
		/// <param name="title">The title of the dialog.</param>
		/// <param name="relativeTo">The element to position the dialog relative to.</param>
		/// <param name="layer">The layer to adorn the dialog relative to.</param>
		/// <param name="horizontalOffset">The horizontal offset of the dialog.</param>
		/// <param name="verticalOffset">The vertical offset of the dialog.</param>
		/// <param name="manager">The transaction manager to commit/rollback transactions depending on the result.</param>
		/// <param name="onCommitting">The action to activate when commiting.</param>
		/// <param name="onCanceling">The action to activate when cancelling.</param>
		/// <param name="canCommitHandler">The action to check whether or not commiting is permitted.</param>
		void ShowConfigurationDialog(IDialogControl control, ConfigurationDialogMode mode, IList<ConfigurationTabItem> content, string title,
			UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, ITransactionManager manager,
			Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler);
		/// <summary>
		/// Shows a configuration dialog with the specified tabs as a popup, opened on the given tab.
		/// </summary>
		/// <param name="control">The dialog control to show.</param>
		/// <param name="mode">The configuration dialog mode used.</param>
		/// <param name="content">The tabs to display as the content of the dialog.</param>
		/// <param name="title">The title of the dialog.</param>
		/// <param name="relativeTo">The element to position the dialog relative to.</param>
		/// <param name="layer">The layer to adorn the dialog relative to.</param>
		/// <param name="horizontalOffset">The horizontal offset of the dialog.</param>
		/// <param name="verticalOffset">The vertical offset of the dialog.</param>
		/// <param name="manager">The transaction manager to commit/rollback transactions depending on the result.</param>
		/// <param name="onCommitting">The action to activate when commiting.</param>
		/// <param name="onCanceling">The action to activate when cancelling.</param>
		/// <param name="canCommitHandler">The action to check whether or not commiting is permitted.</param>
		/// <param name="tabName">The name of the tab to display.</param>
		void ShowConfigurationDialog(IDialogControl control, ConfigurationDialogMode mode, IList<ConfigurationTabItem> content, string title,
			UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, ITransactionManager manager,
			Action onCommitting, Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler, string tabName);
    }

    /// <summary>
    /// Extended interface for working with last configuration dialog state, and also simulating an immediate configuration dialog.
    /// </summary>
    internal interface IConfigurationDialogManagerInternal : IConfigurationDialogManager
    {
        /// <summary>
        /// Gets or sets the last window shown.
        /// </summary>
        ConfigurationWindow LastWindow
        {
            // The Close, Commit and Cancel Last methods act on this window. It has a public
            // setter, so any holder of the internal interface can replace the target before those
            // calls.
            get; set;
        }
		/// <summary>
		/// Gets or sets the last control shown.
		/// </summary>
		System.Windows.Controls.Control LastControl
        {
            // The Last methods use this as the control counterpart of LastWindow. Anything that
            // replaces it changes which control they affect.
            get; set;
        }
		/// <summary>
		/// Closes the last window shown as an immediate configuration dialog. If visible, this method will block until the window is closed.
		/// </summary>
		/// <param name="commit">Whether or not to commit any transactions based on the close result of the window.</param>
        void CloseLastImmediateConfigurationDialog(bool commit);
		/// <summary>
		/// Closes the last window shown as a delayed configuration dialog. If visible, this method will block until the window is closed.
		/// </summary>
		/// <param name="commit">Whethe ror not to commit any transactions based on the close result of the window.</param>
        void CloseLastDelayedConfigurationDialog(bool commit);
        /// <summary>
        /// Commits the last opened immediate configuration dialog, and optionally starts another configuration dialog.
        /// </summary>
        /// <param name="restart">Whether or not to start another immediate dialog after commiting.</param>
        void CommitLastImmediateConfigurationDialog(bool restart = true);
        /// <summary>
        /// Cancels the last opened immediate configuration dialog, and optionally starts another configuration dialog.
        /// </summary>
        /// <param name="restart">Whether or not to start another immediate dialog after cancelling.</param>
        void CancelLastImmediateConfigurationDialog(bool restart = true);
        /// <summary>
        /// Commits the last opened delayed configuration dialog.
        /// </summary>
        void CommitLastDelayedConfigurationDialog();
        /// <summary>
        /// Cancels the last opened delayed configuration dialog.
        /// </summary>
        void CancelLastDelayedConfigurationDialog();
        /// <summary>
        /// Simulates the opening of a modal configuration dialog using the backstage to open the modal window.
        /// This method returns immediately but uses the backstage to keep the application responsive until disposed.
        /// </summary>
        /// <param name="manager">The manager to use to check if values have been modified.</param>
        /// <returns>A disposable instance to end the simulated open state.</returns>
        IDisposable SimulateOpenImmediateDialog(ITransactionManager manager);
    }
}
