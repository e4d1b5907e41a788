using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Command definition when the selection factors into the command execution
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public abstract class ShellSelectionCommand : ISelectionCommand
    {
        // Command identity
        private string _uniqueId;
        private ImageSource _largeImageSource;
        private ImageSource _smallImageSource;

        // Behavior components that extend the semantics of this command
        private readonly Lazy<IList<IShellSelectionCommandAttachBehavior>> _attachBehaviors;
        private readonly Lazy<IList<IShellSelectionCommandCanExecuteBehavior>> _canExecuteBehaviors;
        private readonly Lazy<IList<IShellSelectionCommandErrorBehavior>> _errorBehaviors;

        // Set while the visual attach is forwarded, so a nested attach on the same command returns at once.
        private bool _attachingToVisual;

        /// <summary>
        /// Executes the command on the given selection.
        /// </summary>
        /// <param name="parameter">The parameter containing visual, target and element.</param>
        /// <param name="selection">All objects selected.</param>
        /// <param name="host">The host that contains the selected objects.</param>
        /// <param name="site">The edit site being targeted.</param>
        public abstract void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site);

        private string DebuggerDisplay
        {
            // The debugger shows the label, falling back to the id when no label is set.
            get { return LabelTitle ?? UniqueId; }
        }

        /// <summary>
        /// Creates a new instance of the ShellSelectionCommand class
        /// </summary>
        protected ShellSelectionCommand()
        {
            // The defaults allow multiple selection and place the command midway with Weight 0.5.
            MultipleSelectionBehavior = MultipleSelectionSupport.Enabled;
            Weight = .5;

            // Each behavior list is created on first access. A command with no behaviors pays
            // nothing until a list is enumerated.
            _attachBehaviors = new Lazy<IList<IShellSelectionCommandAttachBehavior>>(() => new List<IShellSelectionCommandAttachBehavior>());
            _canExecuteBehaviors = new Lazy<IList<IShellSelectionCommandCanExecuteBehavior>>(() => new List<IShellSelectionCommandCanExecuteBehavior>());
            _errorBehaviors = new Lazy<IList<IShellSelectionCommandErrorBehavior>>(() => new List<IShellSelectionCommandErrorBehavior>());
        }

        /// <summary>
        /// Defines a large image source for this command, for use when you need to apply the same image source to multiple instances of a command.
        /// </summary>
        public ImageSource LargeImageSource
        {
            get { return _largeImageSource; }
            set { _largeImageSource = value; }
        }


        /// <summary>
        /// Defines a small image source for this command, for use when you need to apply the same image source to multiple instances of a command.
        /// </summary>
        public ImageSource SmallImageSource
        {
            get { return _smallImageSource; }
            set { _smallImageSource = value; }
        }

        /// <summary>
        /// The label to display.  If unspecified, the command uses UniqueId as the title.
        /// </summary>
        public string LabelTitle { get; set; }

        /// <summary>
        /// Defines the UI Type for rendering this command. Commands with identical title's can serve as headers, separators, or buttons based on the UI type.
        /// Variants of the default can be defined in themes. Default is Commandbutton. The StandardUITypes class defines common options.
        /// </summary>
        public string UIType { get; set; }

        /// <summary>
        /// The unique identifier of this command.
        /// </summary>
        /// <remarks>
        /// This uniquely identifies the command across the entire application.  It is by convention of the form Company.Category.CommandTitle, but
        /// command ids can have any form that is meaningful for the application's code.
        /// </remarks>
        public string UniqueId
        {
            get { return _uniqueId; }
            set
            {
                _uniqueId = value;
                // Only the first command set with a given id is registered in DocumentCommands. A
                // later instance using the same id is not added, so lookups by id keep returning
                // the earlier one.
                if (DocumentCommands.FindCommand(_uniqueId) == null)
                {
                    DocumentCommands.AddCommand(this);
                }
            }
        }

        /// <summary>
        /// Determines whether or not the command supports multiple selection.
        /// </summary>
        public bool SupportsMultipleSelection
        {
            // Reading returns false for both Disabled and HideCommand. Writing false always
            // selects Disabled, never HideCommand.
            get { return MultipleSelectionBehavior == MultipleSelectionSupport.Enabled; }
            set { MultipleSelectionBehavior = value ? MultipleSelectionSupport.Enabled : MultipleSelectionSupport.Disabled; }
        }

        /// <summary>
        /// Gets or sets whether this command supports the ability to execute with multiple selection.
        /// </summary>
        public MultipleSelectionSupport MultipleSelectionBehavior { get; set; }

        private ICommandParameter UpdateCommandParameter(ICommandEx command, object sourceParameter, object visual, bool includeSelection)
        {
            ICommandParameter updatedParameter;
            if (ShellCommandSupport.UpdateCommandParameter(command, sourceParameter, visual, includeSelection, out updatedParameter))
            {
                var selectionParameter = updatedParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();

                // Attaching needs a non-empty selection and a host that is not disposed. An empty
                // selection leaves the attach behaviors uncalled.
                if (selectionParameter != null && selectionParameter.SelectedItems.Any() && selectionParameter.Host != null &&
                    !selectionParameter.Host.IsDisposed)
                {
                    AttachToVisual(PlatformVisual.CastToVisual(visual), updatedParameter, selectionParameter.SelectedItems.ToArray(),
                        selectionParameter.Host, selectionParameter.Site);
                }
            }

            return updatedParameter;
        }

        /// <summary>
        /// Called to attach this menu item to its visual. This is called right before showing the item's visual.
        /// </summary>
        /// <param name="visual">The visual that represents this command.</param>
        public virtual void AttachToVisual(ICommandSourceEx visual)
        {
            // A null visual is ignored, so Execute(parameter) with no target attaches nothing.
            if (visual != null)
            {
                UpdateCommandParameter(this, visual.CommandParameter, visual, true);
            }
        }

        /// <summary>
        /// Called to detach this command from its visual.
        /// </summary>
        /// <param name="visual">The visual that represents this command.</param>
        public virtual void DetachFromVisual(ICommandSourceEx visual)
        {
            SelectionChangedHelpers.ForwardDetach(new[] { visual });

            var platformVisual = PlatformVisual.CastToVisual(visual);

            // Attach behaviors are told to detach in registration order, after the detach has been
            // forwarded.
            foreach (var behavior in _attachBehaviors.Value)
            {
                behavior.DetachFromVisual(this, platformVisual);
            }
        }


        /// <summary>
        /// Tells the command's attach behaviors (its info tips) that it was attached to a visual for a selection, as
        /// <see cref="AttachToVisual(PlatformVisual, ICommandParameter, IEnumerable{IViewModel}, Composition.ICompositionHost, DocumentEditSite)"/> does;
        /// a command that acts for this one on a transformed selection keeps them so.
        /// </summary>
        internal void AttachBehaviorsToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            foreach (var behavior in _attachBehaviors.Value)
            {
                behavior.AttachToVisual(this, visual, parameter, selection, host, site);
            }
        }

        /// <summary>Tells the command's attach behaviors that it was detached from a visual.</summary>
        internal void DetachBehaviorsFromVisual(PlatformVisual visual)
        {
            foreach (var behavior in _attachBehaviors.Value)
            {
                behavior.DetachFromVisual(this, visual);
            }
        }

        /// <summary>
        /// Menu item parent
        /// </summary>
        public ICommandEx MenuParent { get; set; }

        /// <summary>
        /// Popup menu item parent
        /// </summary>
        public ICommandEx PopupMenuParent { get; set; }


        /// <summary>
        /// Weighting factor used for dynamically injecting the command into a menu. Higher values are placed toward the end of the menu.
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// Inherited by commands from the binding context of the visual that is associated with the command. A command binds with other commands 
        /// when all of its RequiredKeywords and none of its ExcludedIfKeywords are bound. BindsToKeywords must be a subset (or empty) of the
        /// RequiredKeywords and will also be inherited to RequiredKeywords of descendant controls if those controls are not already established
        /// contextually overriding.
        /// </summary>
        public IEnumerable<BindingKeyword> RequiredKeywords { get; set; }

        /// <summary>
        /// Used by controls to set keyword bindings when constructing their context. Must be a subset of RequiredKeywords.
        /// </summary>
        public IEnumerable<BindingKeyword> BindsToKeywords { get; set; }

        /// <summary>
        /// Inherited by commands from the binding context of the visual that is associated with the command. A command binds with other commands 
        /// when all of its RequiredKeywords and none of its ExcludedIfKeywords are bound. BindsToKeywords must be a subset (or empty) of the
        /// RequiredKeywords and will also be inherited to RequiredKeywords of descendant controls if those controls are not already established
        /// contextually overriding.
        /// </summary>
        public IEnumerable<BindingKeyword> ExcludedIfKeywords { get; set; }

        /// <summary>
        /// Shortcut associated with the command. Each keypress or keymouse-principal gesture is represented as a double, for maximum extensibility across keyboards and input-devices. 
        /// ControlKey, ShiftKey, and AltKey static values are defined on the class and are used to represent these keys shortcuts when defining ShellKeyGestures.
        /// </summary>
        public ShellKeyGesture Shortcut { get; set; }

        /// <summary>
        /// Determine whether the command can be invoked when there is no selection.
        /// </summary>
        public bool SupportsEmptySelection { get; set; }

        /// <summary>
        /// Overrides what ICommand considers should fire a CanExecuteChanged.  Currently, we want one for each 'requery.'
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so it fires on
            // every WPF requery. CommandManager holds these handlers weakly, so subscribers must
            // keep their delegate alive themselves.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Determines whether the command can be executed.
        /// </summary>
        /// <param name="parameter">The parameter to evaluate.</param>
        /// <param name="target">The target for the command.</param>
        /// <returns>Whether the command can be executed.</returns>
        public bool CanExecute(object parameter, object target)
        {
            // A parameter without selection information is filled in by attaching to the target
            // visual first. The target is ignored if it is not an ICommandSourceEx.
            if (parameter.QueryService<SelectionCommandParameter>().FirstOrDefault() == null)
            {
                AttachToVisual(target as ICommandSourceEx);
            }

            return CanExecute(parameter);
        }

        /// <summary>
        /// Determines whether the command can be executed.
        /// </summary>
        /// <param name="parameter">The parameter to evaluate for executing the command.</param>
        /// <returns>True if the command can be executed; false otherwise.</returns>
        public bool CanExecute(object parameter)
        {
            // This is null when the parameter is not an ICommandParameter; the selection lookup
            // below still runs on the raw parameter.
            var commandParameter = parameter as ICommandParameter;

            var selectionParameter = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            if (selectionParameter != null && selectionParameter.Host != null && !selectionParameter.Host.IsDisposed)
            {
                // Selected items are the previous requery selection.
                // VisualItem is the last selected item that made the menu display.
                ShellCommandSupport.InitializeParameter(commandParameter, selectionParameter.VisualItem, true);

                var selectedItems = SelectionActedOn(selectionParameter.SelectedItems);
                var selectedSite = selectionParameter.Host;
                var site = selectionParameter.Site;

                // Hiding is checked before the selection count rules, so a hidden command reports
                // Visible = false as well as disabled. If the parameter is not an
                // ICommandParameter, commandParameter is null and no hide check runs.
                if (commandParameter != null && ShouldHideCommand(commandParameter, selectedItems, selectedSite, site))
                {
                    commandParameter.Visible = false;
                    return false;
                }

                // Zero selection is supported
                // Single selection is supported when there is a single selection item or multi-selection is enabled.
                if ((EnumerableHelper.HasExactly(selectedItems, 0) && SupportsEmptySelection) ||
                    EnumerableHelper.HasExactly(selectedItems, 1) ||
                    (EnumerableHelper.HasMoreThan(selectedItems, 1) && (SupportsMultipleSelection || SupportsSelectionOfSameType(selectedItems) || MultipleSelectionBehavior == MultipleSelectionSupport.AllEqual)))
                {
                    try
                    {
                        bool canExecute;
                        // The return value means "continue", not "suppressed". A false return
                        // makes the result in canExecute final and skips the behaviors. That
                        // result is false for a disposed host or invalid site, or the shell's
                        // answer when it suppresses the command.
                        if (!SendPreviewCanExecute(commandParameter, out canExecute))
                        {
                            return canExecute;
                        }

                        if (MultipleSelectionBehavior == MultipleSelectionSupport.AllEqual && EnumerableHelper.HasMoreThan(selectedItems, 1))
                        {
                            return selectedItems.ToList().All(item => CanExecute(commandParameter, new[] { item }, selectedSite, site));
                        }
                        return CanExecute(commandParameter, selectedItems, selectedSite, site);
                    }
                    catch (OperationCanceledException)
                    {
                        return false;
                    }
                }

                return false;
            }

            // With no selection parameter, or no live host, the command is enabled by default.
            return true;
        }

        // A command for selections of one type takes a multiple selection whose items are all of one type.
        private bool SupportsSelectionOfSameType(IEnumerable<IViewModel> selectedItems)
        {
            return MultipleSelectionBehavior == MultipleSelectionSupport.AllSameType && selectedItems.Select(item => item?.GetType()).Distinct().Count() == 1;
        }

        // The items the command acts on: the first only for a command that takes the first element of a selection.
        private IEnumerable<IViewModel> SelectionActedOn(IEnumerable<IViewModel> selectedItems)
        {
            return MultipleSelectionBehavior == MultipleSelectionSupport.FirstElementOnly ? selectedItems.Take(1) : selectedItems;
        }

        private bool ShouldHideCommand(ICommandParameter commandParameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Multiple selection behavior when the command is hidden
            if (EnumerableHelper.HasMoreThan(selection, 1) && MultipleSelectionBehavior == MultipleSelectionSupport.HideCommand)
            {
                return true;
            }

            return ShouldHideCommandCore(commandParameter, selection, host, site);
        }

        /// <summary>
        /// Subclasses should override this method if they want to dynamically hide the commands. This should not be used
        /// to disable commands. This uses the selection and shell's composition host to determine if the command can appear.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selection to use determine if the command should appear.</param>
        /// <param name="host">The composition host that is being targeted.</param>
        /// <param name="site">The edit site in the host.</param>
        /// <returns>True if this command should hide; otherwise false.</returns>
        protected virtual bool ShouldHideCommandCore(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host, DocumentEditSite site)
        {
            return false;
        }

        /// <summary>
        /// Executes the command using the selected item as a parameter.
        /// </summary>
        /// <param name="parameter">The parameter to execute the command.</param>
        /// <param name="target">The target for the command.</param>
        public void Execute(object parameter, object target)
        {
            // Every IExecutingCommandParameter in the parameter is flagged as executing for the
            // duration of the run, and cleared at the end.
            var parameters = parameter.QueryService<IExecutingCommandParameter>();

            foreach (var p in parameters)
            {
                p.Executing = true;
            }

            var selectionParameter = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            if (selectionParameter == null)
            {
                AttachToVisual(target as ICommandSourceEx);
            }

            // No visual is passed here, so the parameter is updated from the selection it already
            // carries.
            var commandParameter = UpdateCommandParameter(this, parameter, null, true);

            // Re-query the selection parameter from the updated parameter, because
            // UpdateCommandParameter may return a different parameter object than the one passed
            // in.
            selectionParameter = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            Log.Assert(2368168187u, selectionParameter != null, "Parameter should be initialized");

            var host = selectionParameter.Host;
            var site = selectionParameter.Site;

            // Start and stop are logged as a pair. The finally block ensures the stop event is
            // written even when execution throws.
            CoreEventSource.Log.CommandStart(this);
            try
            {
                // This has the opposite sense from SendPreviewCanExecute: true here means the
                // shell suppressed the command, so Execute is skipped.
                if (!SendPreviewExecute(commandParameter))
                {
                    // Only the empty case is guarded here; multiple-selection support is not
                    // rechecked at execution time.
                    if (selectionParameter.SelectedItems.Any() || SupportsEmptySelection)
                    {
                        Execute(commandParameter, SelectionActedOn(selectionParameter.SelectedItems), host, site);
                    }
                }
            }
            finally
            {
                CoreEventSource.Log.CommandStop(this);

                foreach (var p in parameters)
                {
                    p.Executing = false;
                }
            }
        }

        /// <summary>
        /// Execute the command on all model objects that have previously been executed and set on this command.
        /// </summary>
        public void Execute(object parameter)
        {
            // With a null target, a parameter lacking selection information gets no visual attach
            // before execution.
            Execute(parameter, null);
        }

        /// <summary>
        /// Sends preview execute events to the shell's feature set if an we are in an edit host.
        /// </summary>
        /// <param name="parameter">The parameter to send down the preview events.</param>
        /// <returns>Whether further processing of the command should be suppressed by the caller.</returns>
        protected bool SendPreviewExecute(ICommandParameter parameter)
        {
            if (parameter != null)
            {
                var commandParameter = parameter;
                var selectionParameter = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
                if (commandParameter != null && selectionParameter != null)
                {
                    ShellCommandSupport.InitializeParameter(commandParameter, commandParameter.AssociatedVisual, true);

                    // Only call execute if there is an edit host active.
                    if (selectionParameter.Host != null)
                    {
                        // The application feature set can veto execution through suppressCommand.
                        var shell = selectionParameter.Host.GetSharedExportedValue<IApplicationFeatureSet>();
                        var suppressCommand = false;

                        ((IPushCommandContent)shell).ExecuteCommand(this, null, parameter, selectionParameter.Site, ref suppressCommand);
                        return suppressCommand;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Called to attach this command to a visual so that the command can compute command parameters appropriate for execution.
        /// </summary>
        /// <param name="visual">The visual to attach to.</param>
        /// <param name="parameter">The parameter to configure.</param>
        /// <param name="selection">All objects selected.</param>
        /// <param name="host">The host that contains the selected objects.</param>
        /// <param name="site">The edit site for the host.</param>
        public virtual void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            if (_attachingToVisual)
            {
                return;
            }

            _attachingToVisual = true;
            try
            {
                AttachToVisual(visual.AsType<ICommandSourceEx>());
            }
            finally
            {
                _attachingToVisual = false;
            }

            // A null parameter skips the selection attach; the attach behaviors are still called.
            var selectionParameter = parameter?.QueryService<SelectionCommandParameter>().FirstOrDefault();
            if (selectionParameter != null)
            {
                // The selection is attached to the parameter before the behaviors run, so
                // behaviors that query the parameter see the current selection.
                selectionParameter.Attach(selection, host, site);
            }

            foreach (var behavior in _attachBehaviors.Value)
            {
                behavior.AttachToVisual(this, visual, parameter, selection, host, site);
            }
        }

        /// <summary>
        /// Called when this command is being evaluated to execute on a particular object and window name.
        /// </summary>
        /// <param name="parameter">The parameter containing visual, target and element.</param>
        /// <param name="selection">All objects selected, across all visible windows.</param>
        /// <param name="host">The host that contains the selected objects.</param>
        /// <param name="site">The edit site being targeted.</param>
        /// <returns>Whether the command can execute.</returns>
        public virtual bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteBehaviorsCore(parameter, selection, host, site);
        }

        /// <summary>
        /// Determines if the behaviors say the command can execute.
        /// </summary>
        /// <param name="parameter">The parameter containing visual, target and element.</param>
        /// <param name="selection">All objects selected, across all visible windows.</param>
        /// <param name="host">The host that contains the selected objects.</param>
        /// <param name="site">The edit site being targeted.</param>
        /// <returns>True if all the behaviors allow the command to execute on the given selection, false otherwise.</returns>
        protected bool CanExecuteBehaviorsCore(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var canExecute = true;
            foreach (var behavior in _canExecuteBehaviors.Value)
            {
                // Using &= rather than && asks every behavior, even after one has said no. With no
                // behaviors the result is true.
                canExecute &= behavior.CanExecute(this, parameter, selection, host, site);
            }

            if (parameter != null)
            {
                // Error behaviors are asked in registration order, and the first non-null message
                // wins; later behaviors are not asked after that. A null message is passed on when
                // none applies. The message is set whatever canExecute turned out to be.
                IMessage message = _errorBehaviors.Value.Select(b => b.GetErrorMessage(selection, this)).FirstOrDefault(m => m != null);
                SetErrorMessage(message, parameter);
            }

            return canExecute;
        }

        /// <summary>
        /// Sends preview can execute events to the shell's feature set if an we are in an edit host.
        /// </summary>
        /// <param name="commandParameter">The parameter to send down the preview events.</param>
        /// <param name="canExecute">The result of the can execute call.</param>
        /// <returns>Whether further processing of the command should be suppressed by the caller.</returns>
        protected bool SendPreviewCanExecute(ICommandParameter commandParameter, out bool canExecute)
        {
            var selectionParameter = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            if (selectionParameter != null)
            {
                // Selected items are the previous requery selection.
                // VisualItem is the last selected item that made the menu display.
                ShellCommandSupport.InitializeParameter(commandParameter, commandParameter.AssociatedVisual, true);

                // Only call execute if there is an edit host active.
                if (selectionParameter.Host != null)
                {
                    // If a host is active but is disposing, then suppress the command
                    // as editing won't be available afterwards.
                    if (selectionParameter.Host.IsDisposed || !selectionParameter.Site.IsValid)
                    {
                        canExecute = false;
                        return false;
                    }

                    var shell = selectionParameter.Host.GetSharedExportedValue<IApplicationFeatureSet>();
                    var suppressCommand = false;

                    // The shared IApplicationFeatureSet must also implement IPushCommandContent.
                    // The direct cast throws if it does not.
                    canExecute = ((IPushCommandContent)shell).CanExecuteCommand(this, commandParameter.AssociatedVisual, commandParameter, selectionParameter.Site, ref suppressCommand);

                    // When the shell sets suppressCommand, false is returned and the caller takes
                    // the shell's canExecute as the answer. Otherwise the command's own checks
                    // still run.
                    return !suppressCommand;
                }
            }

            canExecute = true;
            return true;
        }

        /// <summary>
        /// Sets the error message for a command parameter
        /// </summary>
        protected virtual void SetErrorMessage(IMessage message, ICommandParameter parameter)
        {
        }

        /// <summary>
        /// Adds a decorator to the command.
        /// </summary>
        /// <param name="behavior">Decorator used to set semantics of this command.</param>
        protected void AddBehavior(object behavior)
        {
            // One object may implement several behavior interfaces and is then registered in each
            // matching list. Registration order is evaluation order. Adding the same object twice
            // registers it twice.
            _attachBehaviors.Value.AddRange(behavior.QueryService<IShellSelectionCommandAttachBehavior>());
            _canExecuteBehaviors.Value.AddRange(behavior.QueryService<IShellSelectionCommandCanExecuteBehavior>());
            _errorBehaviors.Value.AddRange(behavior.QueryService<IShellSelectionCommandErrorBehavior>());
        }
    }
}
