/*
 * Routes commands across a UI tree through tunnelling preview events and bubbling events, and
 * tells subscribers when command availability may have changed. ExecuteCommand and
 * CanExecuteCommand raise the preview event and then the bubbling event at the given target, and
 * repeat both at the focused element or app root if nothing settled the request. The handlers that
 * AddExecutedTarget attaches look for a CommandBinding on the element itself or among class
 * bindings for its type chain, then fall back to per-element attached handler delegates.
 * InvalidateRequerySuggested coalesces requests into one dispatcher callback to weakly held
 * RequerySuggested handlers. Press-and-release handlers on the root visual hold an ignore lock,
 * and Stop and Start gate all routing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using MouseEventHandler=System.Windows.Input.MouseEventHandler;

namespace System.Windows
{
	/// <summary>
	/// All state is static, so it is shared by every element in the application.
	/// </summary>
	public static class CommandManager
	{
		#region Fields

		#region Dependency Properties

		/// <summary>
		/// Per-element bindings. FindCommandBinding checks these before the class bindings
		/// registered for the element's type and its base types.
		/// </summary>
		public static readonly DependencyProperty CommandBindingsProperty =
			DependencyProperty.RegisterAttached("CommandBindings", typeof(CommandBindingCollection), typeof(CommandManager), null);

		/// <summary>
		/// Each of the four attached handler properties stores one delegate. The Add methods
		/// overwrite any earlier value, so an element has at most one handler of each kind. These
		/// handlers are consulted only as a fallback, after the CommandBinding lookup has left the
		/// event unsettled.
		/// </summary>
		public static readonly DependencyProperty PreviewCanExecuteHandlerProperty =
			DependencyProperty.RegisterAttached("PreviewCanExecuteHandler", typeof(CanExecuteRoutedEventHandler), typeof(CommandManager), null);

		public static readonly DependencyProperty PreviewExecutedHandlerProperty =
			DependencyProperty.RegisterAttached("PreviewExecutedHandler", typeof(ExecutedRoutedEventHandler), typeof(CommandManager), null);

		public static readonly DependencyProperty CanExecuteHandlerProperty =
			DependencyProperty.RegisterAttached("CanExecuteHandler", typeof(CanExecuteRoutedEventHandler), typeof(CommandManager), null);

		public static readonly DependencyProperty ExecutedHandlerProperty =
			DependencyProperty.RegisterAttached("ExecutedHandler", typeof(ExecutedRoutedEventHandler), typeof(CommandManager), null);

		#endregion Dependency Properties

		#region Routed Events

		/// <summary>
		/// The tunnelling events are raised first. The bubbling ones are raised only if the preview
		/// pass left the args unhandled and, for can-execute, also left CanExecute false.
		/// </summary>
		public static readonly RoutedUIEvent PreviewRouteExecutedEvent =
			EventManager.RegisterRoutedEvent("PreviewRouteExecuted", RoutingStrategy.Tunnel, typeof(RoutedEventHandler),
				typeof(CommandManager));

		public static readonly RoutedUIEvent PreviewRouteCanExecuteEvent =
			EventManager.RegisterRoutedEvent("PreviewRouteCanExecute", RoutingStrategy.Tunnel, typeof(RoutedEventHandler),
				typeof(CommandManager));

		public static readonly RoutedUIEvent RouteExecutedEvent =
			EventManager.RegisterRoutedEvent("RouteExecuted", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
				typeof(CommandManager));

		public static readonly RoutedUIEvent RouteCanExecuteEvent =
			EventManager.RegisterRoutedEvent("RouteCanExecute", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
				typeof(CommandManager));

		#endregion Routed Events

		/// <summary>
		/// Holds the one-shot timer that InvalidateRequerySuggested starts.
		/// </summary>
		private static Timer _timer;
		/// <summary>
		/// The combined subscriber delegate, updated without locks by the MouseMove event
		/// accessors.
		/// </summary>
		private static MouseEventHandler _mouseMove;
		/// <summary>
		/// Ignore lock taken on a mouse-left press or key press and released on the matching
		/// release. Null when no press is active. Mouse and key presses share this one lock.
		/// </summary>
		private static IDisposable _buttonDownLock = null;
		/// <summary>
		/// Keyed by exact type. FindCommandBinding walks the base types to reach registrations on
		/// ancestors.
		/// </summary>
		private static Dictionary<Type, CommandBindingCollection> _classBindings =
			new Dictionary<Type, CommandBindingCollection>();
		/// <summary>
		/// True from the moment a requery is scheduled until DoRequerySuggested runs. Any
		/// invalidations in between collapse into that single notification.
		/// </summary>
		private static bool _requeryPending = false;
		/// <summary>
		/// Defaults to true. When false, ExecuteCommand does nothing, CanExecuteCommand returns
		/// false, and requery notifications are skipped.
		/// </summary>
		private static bool _routingCommands = true;
		/// <summary>
		/// Set once by InitializeRootVisual.
		/// </summary>
		private static FrameworkElement _rootVisual;
		/// <summary>
		/// Captured from the root visual. Until it is set, InvalidateRequerySuggested does nothing.
		/// </summary>
		private static Dispatcher _dispatcher;
		/// <summary>
		/// Weak references to RequerySuggested handlers, created on the first subscription.
		/// </summary>
		private static List<WeakReference> _eventReferences = null;

		private delegate void RequerySuggestedDelegate();

		#endregion Fields

		#region Public Methods

		/// <summary>Avoids requeries while processing a complex event sequence, like focus based transfers and mouse up to activation.</summary>
		/// <returns>IDisposable to remove the inhibition.</returns>
		public static IDisposable BeginIgnoreInvalidateRequery()
		{
			// The count is read only by RootVisual_GotFocus, so a requery is still queued here.
			// Each call must be paired with one Dispose of the returned lock; otherwise the count
			// stays above zero and focus changes stop triggering requeries.
			InvalidateRequerySuggested();
			++IgnoreInvalidateRequeryCount;
			return new IgnoreRequeryLock();
		}

		public static void AddPreviewCanExecuteHandler(UIElement element, CanExecuteRoutedEventHandler handler)
		{
			// Replaces any handler already stored on the element; handlers are not combined.
			element.SetValue(PreviewCanExecuteHandlerProperty, handler);
		}

		public static void AddPreviewExecutedHandler(UIElement element, ExecutedRoutedEventHandler handler)
		{
			element.SetValue(PreviewExecutedHandlerProperty, handler);
		}

		public static void AddCanExecuteHandler(UIElement element, CanExecuteRoutedEventHandler handler)
		{
			element.SetValue(CanExecuteHandlerProperty, handler);
		}

		public static void AddExecutedHandler(UIElement element, ExecutedRoutedEventHandler handler)
		{
			element.SetValue(ExecutedHandlerProperty, handler);
		}

		public static void RemovePreviewCanExecuteHandler(UIElement element, CanExecuteRoutedEventHandler handler)
		{
			// The value is cleared only when the stored delegate equals the given one (same target
			// and method). Otherwise the call does nothing.
			var value = element.GetValue(PreviewCanExecuteHandlerProperty) as CanExecuteRoutedEventHandler;
			if (value == handler)
			{
				element.ClearValue(PreviewCanExecuteHandlerProperty);
			}
		}

		public static void RemovePreviewExecutedHandler(UIElement element, ExecutedRoutedEventHandler handler)
		{
			var value = element.GetValue(PreviewExecutedHandlerProperty) as ExecutedRoutedEventHandler;
			if (value == handler)
			{
				element.ClearValue(PreviewExecutedHandlerProperty);
			}
		}

		public static void RemoveCanExecuteHandler(UIElement element, CanExecuteRoutedEventHandler handler)
		{
			var value = element.GetValue(CanExecuteHandlerProperty) as CanExecuteRoutedEventHandler;
			if (value == handler)
			{
				element.ClearValue(CanExecuteHandlerProperty);
			}
		}

		public static void RemoveExecutedHandler(UIElement element, ExecutedRoutedEventHandler handler)
		{
			var value = element.GetValue(ExecutedHandlerProperty) as ExecutedRoutedEventHandler;
			if (value == handler)
			{
				element.ClearValue(ExecutedHandlerProperty);
			}
		}

		/// <summary>
		/// Starts the command manager
		/// </summary>
		public static void Start()
		{
			// Re-enabling also schedules a requery, so subscribers can refresh state that was not
			// reported while routing was stopped.
			_routingCommands = true;
			InvalidateRequerySuggested();
		}

		/// <summary>
		/// Stops the command manager (defaults to started)
		/// </summary>
		public static void Stop()
		{
			_routingCommands = false;
		}

		#endregion Public Methods

		#region Internal Methods

		internal static void AddExecutedTarget(UIElement target)
		{
			InitializeRootVisual(target);
			// Each lambda captures target, so the handlers receive the element they were attached
			// to as current, whatever the sender is.
			EventManager.AddHandler(target, PreviewRouteExecutedEvent,
			                        new RoutedEventHandler((sender, e) => HandlePreviewCommandExecute(target, sender, e)));
			EventManager.AddHandler(target, PreviewRouteCanExecuteEvent,
			                        new RoutedEventHandler((sender, e) =>
				HandlePreviewCommandCanExecute(target, sender, e)));
			EventManager.AddHandler(target, RouteExecutedEvent,
			                        new RoutedEventHandler((sender, e) => HandleCommandExecute(target, sender, e)));
			EventManager.AddHandler(target, RouteCanExecuteEvent,
			                        new RoutedEventHandler((sender, e) => HandleCommandCanExecute(target, sender, e)));
		}

		internal static void AddInputBindingTarget(UIElement target)
		{
			InitializeRootVisual(target);
            target.KeyDown += new KeyEventHandler((sender, e) => HandleKeyEvent(target, sender, e));
		}

		public static void HandleKeyEvent(UIElement current, object sender, KeyEventArgs e)
		{
			// Keys already handled are skipped, as are keys that a focused TextBox can process
			// itself.
			if (e.Handled || !CanProcessInputBinding(e))
			{
				return;
			}
			var inputBindings = current.GetValue(InputBindingCollection.InputBindingsProperty) as InputBindingCollection;
			if (inputBindings != null)
			{
			    // The first binding whose gesture matches and whose command is a RoutedCommand
			    // wins. A matching binding with a non-routed command is skipped, and the loop
			    // continues.
			    foreach (var inputBinding in inputBindings)
			    {
			        if (inputBinding.Gesture.Matches(current, e))
			        {
			            var command = inputBinding.Command as RoutedCommand;
			            if (command != null)
			            {
			                // Requires current to be a FrameworkElement, since the cast throws
			                // otherwise.
			                command.Execute(inputBinding.CommandParameter, (FrameworkElement) current);
			                e.Handled = true;
			                break;
			            }
			        }
			    }
			}
		}

		private static bool CanProcessInputBinding(KeyEventArgs e)
		{
			// Returns true for any source that is not a TextBox. A TextBox keeps the keys it can
			// process.
			var txtBox = e.OriginalSource as TextBox;
			if (txtBox == null) return true;

			return !txtBox.CanProcessKeyEvent(e);
		}

		private static CommandBinding FindCommandBinding(CommandBindingCollection bindings, ICommand command)
		{
			if (bindings == null)
			{
				return null;
			}
			CommandBinding result = null;
			// Holds one binding per command. result stays null when the command has no binding.
			bindings.Bindings.TryGetValue(command, out result);
			return result;
		}

		private static CommandBinding FindCommandBinding(DependencyObject d, ICommand command)
		{
			// The element's own collection takes precedence over class bindings.
			var bindings = d.GetValue(CommandBindingsProperty) as CommandBindingCollection;
			if (bindings != null)
			{
				var commandBinding = FindCommandBinding(bindings, command);
				if (commandBinding != null)
				{
					return commandBinding;
				}
			}
			// Walks from the runtime type up to object, and the first type holding a binding for
			// the command wins. For Derived : Base with bindings registered on both, Derived's
			// binding is returned.
			for (var type = d.GetType(); type != null; type = type.BaseType)
			{
				CommandBindingCollection classBinding = null;
				_classBindings.TryGetValue(type, out classBinding);
				var commandBinding = FindCommandBinding(classBinding, command);
				if (commandBinding != null)
				{
					return commandBinding;
				}
			}
			return null;
		}

		public static void HandlePreviewCommandExecute(UIElement current, object sender, RoutedEventArgs e)
		{
			// While OverridingTarget is set, it replaces the attached element in all four route
			// handlers.
			if (OverridingTarget != null) current = OverridingTarget;

			var executedArgs = (ExecutedRoutedEventArgs) e;
			var command = executedArgs.Command;
			var param = executedArgs.Parameter;
			var commandBinding = FindCommandBinding(current, command);
			if (commandBinding != null)
			{
				if (commandBinding.PreviewCanExecuteHandler != null)
				{
					var canExecuteArgs = new CanExecuteRoutedEventArgs(command, param, current);
					commandBinding.PreviewCanExecuteHandler(sender, canExecuteArgs);
					// A false answer marks the event handled. That skips the preview execute
					// handler and the attached fallback, and makes ExecuteCommand return before
					// raising the bubbling event.
					executedArgs.Handled = !canExecuteArgs.CanExecute;
				}
				if (commandBinding.PreviewExecuteHandler != null && !executedArgs.Handled)
				{
					commandBinding.PreviewExecuteHandler(sender, executedArgs);
					// Running a handler may change what is executable, so a requery is scheduled.
					InvalidateRequerySuggested();
				}
			}
			// Running the binding's preview execute handler does not set Handled. The attached
			// preview handler can therefore also run, and the bubbling event still follows unless
			// some handler set Handled.
			if (!executedArgs.Handled)
			{
				var globalHandler =
					current.GetValue(PreviewExecutedHandlerProperty) as ExecutedRoutedEventHandler;
				if (globalHandler != null)
				{
					globalHandler(sender, executedArgs);
					InvalidateRequerySuggested();
				}
			}
		}

		/// <summary> Used by the DataGrid plotter to properly handle sandbox zooming </summary>
		public static UIElement OverridingTarget { get; set; }

		public static void HandleCommandExecute(UIElement current, object sender, RoutedEventArgs e)
		{
			if (OverridingTarget != null) current = OverridingTarget;

			var executedArgs = (ExecutedRoutedEventArgs) e;
			var command = executedArgs.Command;
			var param = executedArgs.Parameter;
			var commandBinding = FindCommandBinding(current, command);
			if (commandBinding != null)
			{
				if (commandBinding.CanExecuteHandler != null)
				{
					var canExecuteArgs = new CanExecuteRoutedEventArgs(command, param, current);
					commandBinding.CanExecuteHandler(sender, canExecuteArgs);
					executedArgs.Handled = !canExecuteArgs.CanExecute;
				}
				if (commandBinding.ExecuteHandler != null && !executedArgs.Handled)
				{
					commandBinding.ExecuteHandler(sender, executedArgs);
					InvalidateRequerySuggested();
				}
				// In the bubbling phase, any found binding settles the event, even when its
				// can-execute answered false or it has no execute handler. The attached fallbacks
				// below are then skipped.
				executedArgs.Handled = true;
			}
			if (!executedArgs.Handled)
			{
				// The attached can-execute handler acts as a gate. Only Handled set to true with
				// CanExecute false blocks execution; Handled false with CanExecute false still
				// lets the attached execute handler run.
				var globalHandler =
					current.GetValue(CanExecuteHandlerProperty) as CanExecuteRoutedEventHandler;
				if (globalHandler != null)
				{
					var canExecuteArgs = new CanExecuteRoutedEventArgs(command, param, current);
					globalHandler(sender, canExecuteArgs);
					if (canExecuteArgs.Handled && !canExecuteArgs.CanExecute)
					{
						executedArgs.Handled = true;
					}
				}
			}
			if (!executedArgs.Handled)
			{
				var globalHandler =
					current.GetValue(ExecutedHandlerProperty) as ExecutedRoutedEventHandler;
				if (globalHandler != null)
				{
					globalHandler(sender, executedArgs);
					InvalidateRequerySuggested();
				}
			}
		}

		public static void HandlePreviewCommandCanExecute(UIElement target, object sender, RoutedEventArgs e)
		{
			if (OverridingTarget != null) target = OverridingTarget;

			var canExecuteEventArgs = (CanExecuteRoutedEventArgs) e;
			var command = canExecuteEventArgs.Command;
			var commandBinding = FindCommandBinding(target, command);
			if (commandBinding != null)
			{
				if (commandBinding.PreviewCanExecuteHandler != null)
				{
					// The binding's handler receives target as sender, while the attached fallback
					// below receives the original sender.
					commandBinding.PreviewCanExecuteHandler(target, canExecuteEventArgs);
				}
				else
				{
					// Without a preview can-execute handler, availability simply means that a
					// preview execute handler exists.
					canExecuteEventArgs.CanExecute = commandBinding.PreviewExecuteHandler != null;
				}
			}
			// The attached handler is asked only when the binding neither handled the query nor
			// allowed it.
			if (!canExecuteEventArgs.Handled && !canExecuteEventArgs.CanExecute)
			{
				var globalHandler =
					target.GetValue(PreviewCanExecuteHandlerProperty) as CanExecuteRoutedEventHandler;
				if (globalHandler != null)
				{
					globalHandler(sender, canExecuteEventArgs);
				}
			}
		}

		public static void HandleCommandCanExecute(UIElement target, object sender, RoutedEventArgs e)
		{
			if (OverridingTarget != null) target = OverridingTarget;

			var canExecuteEventArgs = (CanExecuteRoutedEventArgs) e;
			var command = canExecuteEventArgs.Command;
			var commandBinding = FindCommandBinding(target, command);
			if (commandBinding != null)
			{
				if (commandBinding.CanExecuteHandler != null)
				{
					commandBinding.CanExecuteHandler(target, canExecuteEventArgs);
				}
				else
				{
					canExecuteEventArgs.CanExecute = commandBinding.ExecuteHandler != null;
				}
				// A found binding settles the query, so CanExecuteCommand returns its CanExecute
				// without asking the focused element.
				canExecuteEventArgs.Handled = true;
			}
			if (!canExecuteEventArgs.Handled && !canExecuteEventArgs.CanExecute)
			{
				var globalHandler =
					target.GetValue(CanExecuteHandlerProperty) as CanExecuteRoutedEventHandler;
				if (globalHandler != null)
				{
					globalHandler(sender, canExecuteEventArgs);
				}
			}
		}

		/// <summary>
		/// Creates the type's collection on its first registration. Registrations apply to the
		/// given type and, through FindCommandBinding's base-type walk, to its subclasses.
		/// </summary>
		public static void RegisterClassCommandBinding(Type classType, CommandBinding commandBinding)
		{
			CommandBindingCollection bindings;
			_classBindings.TryGetValue(classType, out bindings);
			if (bindings == null)
			{
				bindings = new CommandBindingCollection();
				_classBindings.Add(classType, bindings);
			}
			bindings.Add(commandBinding);
		}

		#endregion Internal Methods

		#region Private Methods

		internal static void InitializeRootVisual(DependencyObject target)
		{
			// Only the first non-null root is kept, and it prefers the application's root visual
			// over the target. If both are null, the next call tries again. The handlers below are
			// therefore attached only once.
			if (_rootVisual == null)
			{
				// try to initialize from Application class
				_rootVisual = Application.Current.RootVisual as FrameworkElement;
				if (_rootVisual == null)
				{
					// try from the target element
					_rootVisual = target as FrameworkElement;
				}
				if (_rootVisual != null)
				{
					_dispatcher = _rootVisual.Dispatcher;
					AddRootVisualHandlers(_rootVisual);
				}
			}
		}

		public static void AddRootVisualHandlers(UIElement uiElement)
		{
		    // The true argument also receives events already handled by controls, so every press
		    // and release drives the ignore lock.
		    uiElement.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(RootVisual_MouseLeftButtonDown),
                                 true);
            uiElement.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(RootVisual_MouseLeftButtonUp),
                                 true);
            uiElement.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(RootVisual_KeyDown), true);
            uiElement.AddHandler(UIElement.KeyUpEvent, new KeyEventHandler(RootVisual_KeyUp), true);
		    uiElement.MouseMove += RootVisual_MouseMove;
			uiElement.GotFocus += RootVisual_GotFocus;
		}

        /// <summary>
        /// Since mouse move changes cause visual content modifications we don't want to invoke the command
        /// manager on each movement, but we do want a good sense of activity.  Do this by wrapping and only
        /// supporting one handler.
        /// </summary>
	    public static event MouseEventHandler MouseMove
        {
            // Retries Combine until CompareExchange finds the field unchanged, so concurrent adds
            // and removes are not lost.
            add
            {
                MouseEventHandler original;
                do
                {
                    original = _mouseMove;
                    MouseEventHandler target = (MouseEventHandler) Delegate.Combine(original, value);
                    if (Interlocked.CompareExchange(ref _mouseMove, target, original) == original) break;
                } while (true);
            }
            remove
            {
                MouseEventHandler original;
                do
                {
                    original = _mouseMove;
                    MouseEventHandler target = (MouseEventHandler) Delegate.Remove(original, value);
                    if (Interlocked.CompareExchange(ref _mouseMove, target, original) == original) break;
                } while (true);
            }
        }

        private static void RootVisual_MouseMove(object sender, MouseEventArgs e)
        {
            // A local copy prevents a concurrent remove between the null check and the call from
            // nulling the delegate.
            var value = _mouseMove;
            if (value != null) value(sender, e);
        }

		public static void InvalidateRequerySuggested()
		{
			// Five calls within 100 ms start one timer and produce one DoRequerySuggested. Calls
			// made before the dispatcher is known are dropped.
			if (_dispatcher != null && !_requeryPending)
			{
				_requeryPending = true;
                // Defer using the dispatcher to this timer.
                // Subsequent calls will just hit the atomic test of _requeryPending.
                _timer = new Timer(OnRequeryTimer, null, 100, Timeout.Infinite);
			}
		}

        private static void OnRequeryTimer(object state)
        {
            // Timer callbacks run on a thread-pool thread, so the work is posted to the UI
            // dispatcher.
            _dispatcher.BeginInvoke(new CommandManager.RequerySuggestedDelegate(DoRequerySuggested), null);
        }

		/// <summary>
		/// Incremented by BeginIgnoreInvalidateRequery and decremented by
		/// IgnoreRequeryLock.Dispose. A nonzero value suppresses only focus-driven requeries.
		/// </summary>
		internal static int IgnoreInvalidateRequeryCount { get; set; }

		/// <summary>
		/// Handlers are held weakly and null is ignored. A subscriber must keep its delegate alive
		/// itself, or the delegate may be collected and silently dropped.
		/// </summary>
		public static event EventHandler RequerySuggested
		{
			add
			{
				if (value != null)
				{
					AddWeakEventReference(value);
				}
			}
			remove
			{
				RemoveWeakEventReference(value);
			}
		}
		
		private static void AddWeakEventReference(EventHandler handler)
		{
			if (_eventReferences == null)
			{
				_eventReferences = new List<WeakReference>();
			}
			_eventReferences.Add(new WeakReference(handler));
		}
		
		private static void RemoveWeakEventReference(EventHandler handler)
		{
			if (_eventReferences == null)
			{
				return;
			}
			// Removes only the first matching entry, then returns at once so the list is not
			// enumerated after being changed.
			foreach (var wr in _eventReferences)
			{
				if (Equals(wr.Target, handler))
				{
					_eventReferences.Remove(wr);
					return;
				}
			}
		}

		private static void CallEventReferences(object sender, EventArgs e)
		{
			using (VisualTreeWalker.VisualTreeIsFrozen())
			{
				if (_eventReferences != null)
				{
					var n = _eventReferences.Count;
					var i = 0;
					// i advances only after a live handler is called. Dead entries are removed in
					// place and n shrinks, so [A, dead, B] calls A, drops the dead entry (n
					// becomes 2), then calls B. Because n is read once, handlers added during this
					// pass are not called until the next one.
					while (i < n)
					{
						var wr = _eventReferences[i];
						var handler = wr.Target as EventHandler;
						if (wr.IsAlive && handler != null)
						{
							handler(sender, e);
							++i;
						} else
						{
							_eventReferences.RemoveAt(i);
							--n;
						}
					}
				}
			}
		}

		private static void RootVisual_GotFocus(object sender, RoutedEventArgs e)
		{
			// Focus changes during a press or a BeginIgnoreInvalidateRequery scope do not requery.
			if (IgnoreInvalidateRequeryCount == 0)
			{
				InvalidateRequerySuggested();
			}
		}

		private static void RootVisual_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Only the first press takes the lock; repeated presses while it is held change
			// nothing. The second invalidation inside BeginIgnoreInvalidateRequery is absorbed by
			// the pending flag.
			if (_buttonDownLock == null)
			{
				InvalidateRequerySuggested();
				_buttonDownLock = BeginIgnoreInvalidateRequery();
			}
		}

		private static void RootVisual_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Releases the lock whether it was taken by a mouse press or a key press.
			if (_buttonDownLock != null)
			{
				_buttonDownLock.Dispose();
				_buttonDownLock = null;
				InvalidateRequerySuggested();
			}
		}

		private static void RootVisual_KeyDown(object sender, KeyEventArgs e)
		{
			// Return events are okay, while KeyRepeat through the focus loss shortcuts is not.  By ignoring the first keydown, matching keyups from the focus loss shortcuts won't invalidate commands.
			if (_buttonDownLock == null)
			{
				InvalidateRequerySuggested();
				_buttonDownLock = BeginIgnoreInvalidateRequery();
			}
		}

		private static void RootVisual_KeyUp(object sender, KeyEventArgs e)
		{
			// This still might hit content throughout the tree, but at least we'll query all commands again when the current "focus activity" is complete.
			if (_buttonDownLock != null)
			{
				_buttonDownLock.Dispose();
				_buttonDownLock = null;
			}
			// A key release always requeries, even when no lock was held.
			InvalidateRequerySuggested();
		}

		internal static bool CanExecuteCommand(DependencyObject target, ICommand command, object parameter)
		{
			// Returns false whenever routing is stopped.
			if (_routingCommands)
			{
				using (VisualTreeWalker.VisualTreeIsFrozen())
				{
					var uiTarget = target as UIElement;
					if (uiTarget != null)
					{
						var canExecuteArgs = new CanExecuteRoutedEventArgs(command, parameter, uiTarget)
						                     	{
						                     		Event = PreviewRouteCanExecuteEvent
						                     	};
						EventManager.RaiseEvent(uiTarget, canExecuteArgs);
						// Either phase settles the query once it allows the command or marks it
						// handled. A preview pass that only says no, without setting Handled,
						// falls through to the bubbling pass.
						if (canExecuteArgs.CanExecute || canExecuteArgs.Handled)
						{
							canExecuteArgs.Handled = true;
							return canExecuteArgs.CanExecute;
						}

						canExecuteArgs.Event = RouteCanExecuteEvent;
						EventManager.RaiseEvent(uiTarget, canExecuteArgs);
						if (canExecuteArgs.CanExecute || canExecuteArgs.Handled)
						{
							canExecuteArgs.Handled = true;
							return canExecuteArgs.CanExecute;
						}
					}

					//CanExecute is an indirect request from some trigger somewhere, so use logical focus if able.  This is really only different in a menu scenarion, where focus is in the menu but logical focus is in the commands current set scope (usually the main window).
					var focusTarget = NationalInstruments.Core.Platform.Restricted.KeyboardHelpers.FocusedUIElementOrAppRootIfNull;
					// The same two-phase query is repeated at the focused element or app root when
					// the target was not a UIElement or left the query unsettled.
					if (focusTarget != null)
					{
						var canExecuteArgs = new CanExecuteRoutedEventArgs(command, parameter, focusTarget)
						                     	{
						                     		Event = PreviewRouteCanExecuteEvent
						                     	};
						EventManager.RaiseEvent(focusTarget, canExecuteArgs);
						if (canExecuteArgs.CanExecute || canExecuteArgs.Handled)
						{
							canExecuteArgs.Handled = true;
							return canExecuteArgs.CanExecute;
						}

						canExecuteArgs.Event = RouteCanExecuteEvent;
						EventManager.RaiseEvent(focusTarget, canExecuteArgs);
						if (canExecuteArgs.CanExecute || canExecuteArgs.Handled)
						{
							canExecuteArgs.Handled = true;
							return canExecuteArgs.CanExecute;
						}
					}
				}
			}
			// Reached when routing is stopped, when no phase settled the query, or when there is
			// no focus target.
			return false;
		}

		/// <summary>
		/// This is the primary invocation of commanding, where the call arrives from some external request, thus it must have direct knowledge of its target.  There are no triggers or gestures providing input, thus target really does fall back to the input focus and then dispatcher root if there is null.
		/// </summary>
		internal static void ExecuteCommand(DependencyObject target, object parameter, ICommand command)
		{
			if (_routingCommands)
			{
				var uiTarget = target as UIElement;
				if (uiTarget != null)
				{
					var executeArgs = new ExecutedRoutedEventArgs(command, uiTarget, parameter) {Event = PreviewRouteExecutedEvent};
					EventManager.RaiseEvent(uiTarget, executeArgs);
					// A handled preview, including one refused by a preview can-execute handler,
					// ends execution before the bubbling event is raised.
					if (executeArgs.Handled)
					{
						return;
					}

					executeArgs.Event = RouteExecutedEvent;
					EventManager.RaiseEvent(uiTarget, executeArgs);
					if (executeArgs.Handled)
					{
						return;
					}
				}

				//CanExecute is an indirect request from some trigger somewhere, so use logical focus if able.  This is really only different in a menu scenarion, where focus is in the menu but logical focus is in the commands current set scope (usually the main window).
				var focusTarget = NationalInstruments.Core.Platform.Restricted.KeyboardHelpers.FocusedUIElementOrAppRootIfNull;
				// Also reached when the target's events ran but no handler set Handled.
				if (focusTarget != null)
				{
					var executeArgs = new ExecutedRoutedEventArgs(command, focusTarget, parameter) {Event = PreviewRouteExecutedEvent};
					EventManager.RaiseEvent(focusTarget, executeArgs);
					if (executeArgs.Handled)
					{
						return;
					}
					
					executeArgs.Event = RouteExecutedEvent;
					EventManager.RaiseEvent(focusTarget, executeArgs);
					if (executeArgs.Handled)
					{
						return;
					}
				}
			}
		}

		private static void DoRequerySuggested()
		{
			// The flag is cleared first, so invalidations raised by handlers during this pass
			// schedule a fresh pass instead of being dropped.
			_requeryPending = false;
			if (_routingCommands)
			{
				CallEventReferences(null, null);
			}
		}

		#endregion Private Methods
	}
}
