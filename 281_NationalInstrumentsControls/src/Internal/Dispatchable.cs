/*
 * Adapts objects that report disposal, framework elements and existing dispatch targets to
 * IDispatchTarget, then builds action and event wrappers that send calls through that target at a
 * chosen priority. A call at Send priority made on the target's own thread runs inline; any other
 * call is queued with BeginInvoke. When a wrapper finally runs, it checks CanReceiveMessages: if
 * true it calls the method, and otherwise it raises InvokeAborted carrying the call's arguments.
 * DeferredUpdates builds on one such action to collect items and apply them in batches.
 * CreateAction and CreateEvent pass each target through DispatchTargetForTesting first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
	internal static class Dispatchable
	{
		/// <summary>
		/// The default function returns the target unchanged. Code can scope a different function
		/// to wrap or replace the target used by CreateAction and CreateEvent.
		/// </summary>
		internal static readonly ScopedVariable<Func<IDispatchTarget, IDispatchTarget>> DispatchTargetForTesting =
			new ScopedVariable<Func<IDispatchTarget, IDispatchTarget>>("Dispatch target generator used when testing", t => t);

		public static IDispatchTarget ToDispatchTarget(this IIndicateDisposed target, Dispatcher dispatcher)
		{
			// A target that reports disposal can receive messages only while IsDisposed is false.
			return ToDispatchTarget<IIndicateDisposed>(target, dispatcher, t => !t.IsDisposed);
		}

		public static IDispatchTarget ToDispatchTarget(this FrameworkElement target)
		{
			// Uses the element's own Dispatcher and delivers messages only while the element is
			// loaded, so an action that runs after unloading raises InvokeAborted instead.
			return ToDispatchTarget<FrameworkElement>(target, target.Dispatcher, t => t.IsLoaded);
		}

		public static IDispatchTarget ToDispatchTarget<T>(T target, Dispatcher dispatcher, Func<T, bool> canReceiveMessages)
		{
			return new DispatchTargetAdapter<T>(target, dispatcher, canReceiveMessages);
		}

		public static IDispatchTarget ToDispatchTarget(this IDispatchTarget target, Func<IDispatchTarget, bool> canReceiveMessages)
		{
			// A null dispatcher makes the adapter forward CheckAccess and BeginInvoke to the
			// wrapped target, so the predicate changes only CanReceiveMessages.
			return ToDispatchTarget<IDispatchTarget>(target, null, canReceiveMessages);
		}

		public static DeferredUpdates<T> CreateDeferredUpdates<T>(this IDispatchTarget target, System.Action<T> execute, DispatcherPriority priority = DispatcherPriority.Normal)
		{
			return new DeferredUpdates<T>(target, execute, priority);
		}

		/// <summary>
		/// A null handler is skipped, so an abort with no subscribers does nothing.
		/// </summary>
		private static void TryRaiseEvent(EventHandler handler, object sender, AbortEventArgs e)
		{
			handler?.Invoke(sender, e);
		}

		public static Action CreateAction(this IDispatchTarget target, System.Action method, DispatcherPriority priority = DispatcherPriority.Normal)
		{
			// The testing function is applied once, when the action is created, so the target it
			// returns stays fixed for the life of the action.
			return new Action(DispatchTargetForTesting.Value(target), priority, method);
		}

		public static Action<T1> CreateAction<T1>(this IDispatchTarget target, System.Action<T1> method, DispatcherPriority priority = DispatcherPriority.Normal)
		{
			return new Action<T1>(DispatchTargetForTesting.Value(target), priority, method);
		}

		public static Action<T1, T2> CreateAction<T1, T2>(this IDispatchTarget target, System.Action<T1, T2> method, DispatcherPriority priority = DispatcherPriority.Normal)
		{
			return new Action<T1, T2>(DispatchTargetForTesting.Value(target), priority, method);
		}

		public static Event<TEventArgs> CreateEvent<TEventArgs>(this IDispatchTarget target, EventHandler<TEventArgs> method, EventHandler<TEventArgs> offDispatcherNotification = null, DispatcherPriority priority = DispatcherPriority.Normal)
			where TEventArgs : EventArgs
		{
			return new Event<TEventArgs>(DispatchTargetForTesting.Value(target), priority, method, offDispatcherNotification);
		}

		public sealed class AbortEventArgs : EventArgs
		{
			private readonly object[] _args;

			public AbortEventArgs(params object[] args)
			{
				_args = args;
			}

			/// <summary>
			/// Returns the array given to the constructor, in call order; for Event that is the
			/// sender, then the event args.
			/// </summary>
			public object[] GetArgs()
			{
				return _args;
			}
		}

		public sealed class DeferredUpdates<T>
		{
			private readonly System.Action<T> _execute;
			private readonly Action _action;
			private readonly List<T> _updates = new List<T>();

			public DeferredUpdates(IDispatchTarget target, System.Action<T> execute, DispatcherPriority priority)
			{
				_execute = execute;
				// One action serves every batch. Its abort handler clears the pending items, so
				// the next Add sees a count of 1 and dispatches again.
				_action = target.CreateAction(ExecuteDeferredUpdates, priority);
				_action.InvokeAborted += OnInvokeAborted;
			}

			public int Count => _updates.Count;

			public bool Contains(T updateItem)
			{
				return _updates.Contains(updateItem);
			}

			public void Add(T updateItem)
			{
				_updates.Add(updateItem);
				// Dispatching only when the count reaches 1 queues a single call per batch: adding
				// A, B and C before it runs queues one call that applies all three. At Send
				// priority on the target's thread, the batch runs inside this Add and empties the
				// list at once.
				if (Count == 1)
					_action.Dispatch();
			}

			private void ExecuteDeferredUpdates()
			{
				// Updates are applied in the order added; an update added while this runs starts
				// a new batch and is dispatched again.
				var updates = new List<T>(_updates);
				// Working on a copy means an Add made by _execute changes _updates, not the list
				// being enumerated.
				_updates.Clear();
				updates.ForEach(_execute);
			}

			private void OnInvokeAborted(object sender, EventArgs e)
			{
				// Items are dropped when the target can no longer receive messages.
				_updates.Clear();
			}
		}

		private sealed class DispatchTargetAdapter<T> : IDispatchTarget
		{
			private readonly T _target;
			private readonly Dispatcher _dispatcher;
			private readonly Func<T, bool> _canReceiveMessages;

			public DispatchTargetAdapter(T target, Dispatcher dispatcher, Func<T, bool> canReceiveMessages)
			{
				_target = target;
				_dispatcher = dispatcher;
				_canReceiveMessages = canReceiveMessages;
			}

			/// <summary>
			/// The predicate is evaluated on every read, so it sees the target's current state,
			/// such as a later disposal or unload.
			/// </summary>
			public bool CanReceiveMessages => _canReceiveMessages(_target);

			public bool CheckAccess()
			{
				// Without a dispatcher, the target is asserted to be an IDispatchTarget that
				// handles the call itself.
				return _dispatcher?.CheckAccess() ?? _target.AssertType<IDispatchTarget>().CheckAccess();
			}

			public AbortOperation BeginInvoke(Delegate method, DispatcherPriority priority, params object[] args)
			{
				if (_dispatcher == null)
					return _target.AssertType<IDispatchTarget>().BeginInvoke(method, priority, args);

				return (AbortOperation)_dispatcher.BeginInvoke(method, priority, args);
			}
		}

		public sealed class Action
		{
			private readonly IDispatchTarget _target;
			private readonly DispatcherPriority _priority;
			private readonly System.Action _method;

			public Action(IDispatchTarget target, DispatcherPriority priority, System.Action method)
			{
				_target = target;
				_priority = priority;
				_method = method;
				// The delegate handed to BeginInvoke is InvokeCore, so a queued call also passes
				// the CanReceiveMessages check.
				Invoke = InvokeCore;
			}

			public System.Action Invoke { get; }

			public event EventHandler InvokeAborted;

			public bool CheckAccess()
			{
				return _target.CheckAccess();
			}

			public AbortOperation Dispatch()
			{
				// Only Send priority on the target's thread runs synchronously; it returns a
				// default AbortOperation because nothing was queued.
				if (_priority == DispatcherPriority.Send && _target.CheckAccess())
				{
					InvokeCore();
					return default(AbortOperation);
				}

				return _target.BeginInvoke(Invoke, _priority);
			}

			private void InvokeCore()
			{
				// This is checked when the call runs, not when it is queued, so a target disposed
				// between those two moments gets InvokeAborted with no arguments.
				if (_target.CanReceiveMessages)
				{
					_method();
					return;
				}

				TryRaiseEvent(InvokeAborted, this, new AbortEventArgs());
			}
		}

		public sealed class Action<T1>
		{
			private readonly IDispatchTarget _target;
			private readonly DispatcherPriority _priority;
			private readonly System.Action<T1> _method;

			public Action(IDispatchTarget target, DispatcherPriority priority, System.Action<T1> method)
			{
				_target = target;
				_priority = priority;
				_method = method;
				Invoke = InvokeCore;
			}

			public System.Action<T1> Invoke { get; }

			public event EventHandler InvokeAborted;

			public bool CheckAccess()
			{
				return _target.CheckAccess();
			}

			public AbortOperation Dispatch(T1 arg1)
			{
				if (_priority == DispatcherPriority.Send && _target.CheckAccess())
				{
					InvokeCore(arg1);
					return default(AbortOperation);
				}

				return _target.BeginInvoke(Invoke, _priority, arg1);
			}

			private void InvokeCore(T1 arg1)
			{
				if (_target.CanReceiveMessages)
				{
					_method(arg1);
					return;
				}

				// The argument goes into AbortEventArgs so abort handlers can recover it through
				// GetArgs.
				TryRaiseEvent(InvokeAborted, this, new AbortEventArgs(arg1));
			}
		}

		public sealed class Action<T1, T2>
		{
			private readonly IDispatchTarget _target;
			private readonly DispatcherPriority _priority;
			private readonly System.Action<T1, T2> _method;

			public Action(IDispatchTarget target, DispatcherPriority priority, System.Action<T1, T2> method)
			{
				_target = target;
				_priority = priority;
				_method = method;
				Invoke = InvokeCore;
			}

			public System.Action<T1, T2> Invoke { get; }

			public event EventHandler InvokeAborted;

			public bool CheckAccess()
			{
				return _target.CheckAccess();
			}

			public AbortOperation Dispatch(T1 arg1, T2 arg2)
			{
				if (_priority == DispatcherPriority.Send && _target.CheckAccess())
				{
					InvokeCore(arg1, arg2);
					return default(AbortOperation);
				}

				return _target.BeginInvoke(Invoke, _priority, arg1, arg2);
			}

			private void InvokeCore(T1 arg1, T2 arg2)
			{
				if (_target.CanReceiveMessages)
				{
					_method(arg1, arg2);
					return;
				}

				TryRaiseEvent(InvokeAborted, this, new AbortEventArgs(arg1, arg2));
			}
		}

		public sealed class Event<TEventArgs>
			where TEventArgs : EventArgs
		{
			private readonly IDispatchTarget _target;
			private readonly DispatcherPriority _priority;
			private readonly EventHandler<TEventArgs> _method;
			/// <summary>
			/// Called on the calling thread whenever InvokeCore runs off the target's thread, just
			/// before the call is dispatched again.
			/// </summary>
			private readonly EventHandler<TEventArgs> _offDispatcherNotification;

			public Event(IDispatchTarget target, DispatcherPriority priority, EventHandler<TEventArgs> method, EventHandler<TEventArgs> offDispatcherNotification = null)
			{
				_target = target;
				_priority = priority;
				_method = method;
				_offDispatcherNotification = offDispatcherNotification;
				Invoke = InvokeCore;
			}

			public EventHandler<TEventArgs> Invoke { get; }

			public event EventHandler InvokeAborted;

			public bool CheckAccess()
			{
				return _target.CheckAccess();
			}

			public AbortOperation Dispatch(object sender, TEventArgs e)
			{
				if (_priority == DispatcherPriority.Send && _target.CheckAccess())
				{
					InvokeCore(sender, e);
					return default(AbortOperation);
				}

				return _target.BeginInvoke(Invoke, _priority, sender, e);
			}

			private void InvokeCore(object sender, TEventArgs e)
			{
				// Invoke may be called directly from any thread. Off the target's thread, the call
				// is passed on to Dispatch, and because CheckAccess fails there, it is queued even
				// at Send priority, so the handler later runs on the target's thread.
				if (!_target.CheckAccess())
				{
					_offDispatcherNotification?.Invoke(sender, e);
					Dispatch(sender, e);
					return;
				}

				if (_target.CanReceiveMessages)
				{
					_method(sender, e);
					return;
				}

				// Sender and args are passed to the abort handlers in that order.
				TryRaiseEvent(InvokeAborted, this, new AbortEventArgs(sender, e));
			}
		}
	}
}
