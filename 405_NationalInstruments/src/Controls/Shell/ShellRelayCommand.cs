using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Shell
{
	/// <summary>
	/// Command that relays execution to the user. This is mostly a convience class, since nearly all
	/// of the Shell commands expect a relaycommand.
	/// </summary>
	public class ShellRelayCommand : RelayCommandEx
	{
		/// <summary>Attach handler which handles visual attachment.</summary>
		public delegate void AttachToVisualHandler(PlatformVisual visual, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site);

		/// <summary>Execute handler which handles command execution.</summary>
		public delegate void ExecuteHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site);

		/// <summary>Can execute handler which determines if the command can execute</summary>
		public delegate bool CanExecuteHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site);
		
		private readonly AttachToVisualHandler _attachToVisual;
		private readonly CanExecuteHandler _canExecute;
		private readonly ExecuteHandler _execute;
		
		/// <summary>
		/// The lists start empty and keep insertion order, which is the order behaviors run in.
		/// Detach and CanExecuteCore read .Value, so the lists get created even if no behavior is
		/// ever added.
		/// </summary>
		private readonly Lazy<IList<IShellRelayCommandAttachBehavior>> _attachBehaviors;
		private readonly Lazy<IList<IShellRelayCommandCanExecuteBehavior>> _canExecuteBehaviors;
		private readonly Lazy<IList<IShellRelayCommandErrorBehavior>> _errorBehaviors;

		/// <summary>
		/// Initializes a new instance of the <see cref="ShellRelayCommand"/> class.
		/// </summary>
		public ShellRelayCommand()
			: this(ShellDocumentCommandHelpers.HandleNoop)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShellRelayCommand"/> class.
		/// </summary>
		/// <param name="execute">The execute handler.</param>
		public ShellRelayCommand(ExecuteHandler execute)
			: this(execute, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShellRelayCommand"/> class.
		/// </summary>
		/// <param name="execute">The execute handler.</param>
		/// <param name="canExecute">The can execute handler.</param>
		public ShellRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
			: this(execute, canExecute, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShellRelayCommand"/> class.
		/// </summary>
		/// <param name="execute">The execute handler, which called upon execute occuring.</param>
		/// <param name="canExecute">The can execute handler, which when called, determines whether the command can execute.</param>
		/// <param name="attach">The attach to visual handler, which is called upon command attachment to a visual.</param>
		public ShellRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute, AttachToVisualHandler attach)
		{
			_attachToVisual = attach;
			_canExecute = canExecute;
			_execute = execute;
			_attachBehaviors = new Lazy<IList<IShellRelayCommandAttachBehavior>>(() => new List<IShellRelayCommandAttachBehavior>());
			_canExecuteBehaviors = new Lazy<IList<IShellRelayCommandCanExecuteBehavior>>(() => new List<IShellRelayCommandCanExecuteBehavior>());
			_errorBehaviors = new Lazy<IList<IShellRelayCommandErrorBehavior>>(() => new List<IShellRelayCommandErrorBehavior>());
		}

        /// <summary>
        /// The attach handler and behaviors run only when the helper returns true, so an already
        /// prepared parameter does not trigger a second attach.
        /// </summary>
        private ICommandParameter UpdateCommandParameter(ICommandEx command, object sourceParameter, object visual, bool includeSelection)
        {
            ICommandParameter commandParameter;
            if(ShellCommandSupport.UpdateCommandParameter(command, sourceParameter, visual, includeSelection, out commandParameter))
            {
                CallAttachToVisual(commandParameter, visual as ICommandSourceEx);
            }
            return commandParameter;
		}

        /// <summary>
        /// Attaches the command to a visual, the command will initialize its scoped services and the command will
        /// create a command parameter for the visual, calling attach for all attach behaviors.
        /// </summary>
        /// <param name="visual">The visual to attach the command to.</param>
		public override void AttachToVisual(ICommandSourceEx visual)
		{
            ICommandParameter commandParameter;
            // Here the helper's result is ignored, so attaching always runs the attach handler and
            // behaviors.
            ShellCommandSupport.UpdateCommandParameter(this, visual.CommandParameter, visual, false, out commandParameter);
            CallAttachToVisual(commandParameter, visual);
		}

		/// <summary>
		/// Detaches the command from the given command source.
		/// </summary>
		/// <param name="visual">The visual to detach from the command.</param>
		/// <remarks>This assumes this command was attached via <see cref="AttachToVisual"/>.</remarks>
		public override void DetachFromVisual(ICommandSourceEx visual)
		{
			// Order: base detach first, then selection observers registered on the parameter are
			// detached, then the attach behaviors.
			base.DetachFromVisual(visual);
			SelectionChangedHelpers.ForwardDetach(visual);
			CallDetachFromVisual(visual);
		}
		
		private void CallAttachToVisual(ICommandParameter commandParameter, ICommandSourceEx visual)
		{
			// Get our crunchy scoped services..
			var scopedServices = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
			Log.Assert(72076645, scopedServices != null,
				"Parameter should be initialized");

			var host = scopedServices.Host;
			// Command parameters will be disposed when a document dies, so it is possible for the
			// command to be attached to a visual without a site.
			var site = scopedServices.Site;
			// When the host is missing or disposed, attach is skipped entirely. The site can be
			// null here, so attach handlers and behaviors must accept a null site. The delegate
			// runs before the behaviors.
			if (host != null && !host.IsDisposed)
			{
				var v = PlatformVisual.CastToVisual(visual);

				_attachToVisual?.Invoke(v, commandParameter, host, site);

				foreach (var behavior in _attachBehaviors.Value)
				{
					behavior.AttachToVisual(this, v, commandParameter, host, site);
				}
			}
		}

		private void CallDetachFromVisual(ICommandSourceEx visual)
		{
			var v = PlatformVisual.CastToVisual(visual);
			// Only behaviors get a detach call; the attach delegate has no counterpart.
			foreach (var behavior in _attachBehaviors.Value)
			{
				behavior.DetachFromVisual(this, v);
			}
		}

        /// <summary>
        /// Executes the specified parameters.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="target">The target of the command execution.</param>
        public override void Execute(object parameter, object target)
        {
            //Incase we are attaching to a menu item, we need to update the command parameter with the added support if it hasn't been added yet
            parameter = UpdateCommandParameter(this, parameter, target, false);

            SelectionCommandParameter scopedServices = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            Log.Assert(3524219907, scopedServices != null,
                "Parameter should be initialized");
            var host = scopedServices.Host;
            var site = scopedServices.Site;
            var platformExecutionParameter = parameter as BaseCommandParameter;
            if (platformExecutionParameter != null)
            {
                platformExecutionParameter.Executing = true;
            }

            bool commandExpanded = false;
            // Both host and site are required. Without them nothing runs, but the Executing flag
            // is still set and then cleared.
            if (host != null && site != null)
            {
                CoreEventSource.Log.CommandStart(this);
                //Determine if command can execute.
                bool canExecute = base.CanExecute(parameter);
                try
                {
                    if (canExecute)
                    {
                        // When the feature set expands the command, for example through a settings
                        // dialog, ExecuteCore is skipped.
                        host.GetSharedExportedValue<IApplicationFeatureSet>().ExecuteCommand(this, null, parameter, site, ref commandExpanded);
                        // The active document takes its part after the feature set's.
                        site.ActiveDocument?.ExecuteCommand(this, null, parameter, site, ref commandExpanded);
                        // Then the active edit control's (a view runs a command itself, such as backspace as delete).
                        if (!commandExpanded)
                        {
                            site.ActiveDocumentEditor?.ExecuteCommand(this, null, parameter, site, ref commandExpanded);
                        }

                        //indicates that a settings dialog or similar has executed the command.
                        if (commandExpanded)
                        {
                            if (platformExecutionParameter != null)
                            {
                                platformExecutionParameter.Executing = false;
                            }
                            return;
                        }

                        //Otherwise, execute the command
                        ExecuteCore((ICommandParameter)parameter, host, site);
                        commandExpanded = true;
                    }
                }
                finally
                {
                    // Runs in finally so that each CommandStart is paired with a CommandStop even
                    // when execution throws.
                    CoreEventSource.Log.CommandStop(this);
                }
            }

            if (platformExecutionParameter != null)
            {
                platformExecutionParameter.Executing = false;
            }
        }

		/// <summary>
		/// Core execute, this executes the command, invoking the execute delegate if the command
		/// was created with one.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		/// <param name="host">The host.</param>
		/// <param name="site">The site.</param>
		protected virtual void ExecuteCore(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			_execute?.Invoke(parameter, host, site);
		}

        /// <summary>
        /// Determines whether this instance can execute for the specified parameter.
        /// </summary>
        /// <param name="parameter">The command parameter object.</param>
        /// <param name="target">The target to check if the command can execute</param>
        /// <returns>
        /// <c>true</c> if this instance can execute for the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(object parameter, object target)
        {
            var commandParameter = parameter as ICommandParameter;
            var scopedServices = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            if (scopedServices != null)
            {
                // Retrieve the Host and Site and set them in the command parameter if nothing specifies otherwise
                // Set the VisualItem in the command parameter if it hasn't already been set (it may have already been set in Document command behaviors)
                ShellCommandSupport.InitializeParameter(commandParameter, scopedServices.VisualItem, false);
                
            }
            var host = scopedServices?.Host;
            var site = scopedServices?.Site;
            if (host != null && site != null)
            {
                // A disposed host always makes the command unavailable.
                if (host.IsDisposed)
                {
                    return false;
                }
                bool commandExpanded = false;
                // The feature set can veto the command. If it expands the command, true is
                // returned without consulting CanExecuteCore.
                if (!host.GetSharedExportedValue<IApplicationFeatureSet>().CanExecuteCommand(this, target, commandParameter, site, ref commandExpanded))
                {
                    return false;
                }
                // If we don't need to give documents the chance to expand the command, then we can return the result right here
                if (!commandExpanded)
                {
                    return CanExecuteCore(commandParameter, host, site);
                }
            }
            // With no scoped services, or with no host or site, the command reports that it can
            // execute.
            return true;
        }

		/// <summary>
		/// Core can execute, which indicates if the command can execute valid on the conditions specified.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <param name="host">The host.</param>
		/// <param name="site">The site.</param>
		/// <returns></returns>
		protected virtual bool CanExecuteCore(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			// Every handler and behavior is always evaluated because &= does not short-circuit.
			// The result is true only if all of them agree.
			var result = true;

			if (_canExecute != null)
			{
				result &= _canExecute(parameter, host, site);
			}

			foreach (var behavior in _canExecuteBehaviors.Value)
			{
				result &= behavior.CanExecute(this, parameter, host, site);
			}

			if (parameter != null) 
			{
				// The first non-null message wins, in the order the behaviors were added. Later
				// behaviors are not queried. SetErrorMessage is still called when the message is
				// null.
				var message = _errorBehaviors.Value.Select(b => b.GetErrorMessage(this)).FirstOrDefault(m => m != null);
				SetErrorMessage(message, parameter);
			}

			return result;
		}

        /// <summary>
        /// Sets the error in the document if there is one.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="parameter">The command parameter.</param>
        protected virtual void SetErrorMessage(IMessage message, object parameter)
		{
		}

        /// <summary>
        /// Adds custom behaviors for this class, which uses the shell command extended architecture.
        /// </summary>
        /// <param name="behavior">The behavior to add.</param>
		protected void AddBehavior(object behavior)
		{
			// One object can fill several roles; each interface it exposes is appended to the
			// matching list. Nothing checks for duplicates, so adding the same behavior twice
			// makes it run twice.
			EnumerableHelper.AddRange(_attachBehaviors.Value, behavior.QueryService<IShellRelayCommandAttachBehavior>());
			EnumerableHelper.AddRange(_canExecuteBehaviors.Value, behavior.QueryService<IShellRelayCommandCanExecuteBehavior>());
			EnumerableHelper.AddRange(_errorBehaviors.Value, behavior.QueryService<IShellRelayCommandErrorBehavior>());
		}
	}
}
