using System;
using System.Linq;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Helper class to aggregate async task tokens together.
	/// </summary>
	class AggregateAsyncTaskPriorityToken
	{
		AsyncTaskPriority _defaultPriority;
		AsyncTaskPriority _latchedPriority;
		
		bool _latchedPriorityInvalid;
		int _listenerCount;
		
		ThriftyHashSetData<AsyncTaskPriorityTokenSource> _sources;

		/// <summary>
		/// Creates an aggregate token from two child tokens and a currently computed priority.
		/// </summary>
		/// <param name="priority">priority of the current async task.</param>
		/// <param name="token1">first child token of the aggregate</param>
		/// <param name="token2">second child token of the aggregate</param>
		public AggregateAsyncTaskPriorityToken(AsyncTaskPriority priority, AsyncTaskPriorityToken token1, AsyncTaskPriorityToken token2)
		{
			_defaultPriority = priority;
			UpdatePriorityInfo(token1);
			UpdatePriorityInfo(token2);
			// use the latest priority from sources we immediately visited 
			// or our default priority obtained from the parent token and sources
			_latchedPriority = AsyncTaskPriorityHelpers.MaxPriority(_latchedPriority, _defaultPriority);
			// The constructor computed the latched value itself, so nothing is invalid yet.
			_latchedPriorityInvalid = false;
		}

		/// <summary>
		/// Computes a new priority as a maximum between the immediate child tokens and our current priority, and
		/// collects the sources of the child tokens.
		/// </summary>
		void UpdatePriorityInfo(AsyncTaskPriorityToken token)
		{
			_defaultPriority = AsyncTaskPriorityHelpers.MaxPriority(_defaultPriority, token.ExplicitPriority);
			
			var source = token.Source;
			if (source != null)
			{
				_defaultPriority = AsyncTaskPriorityHelpers.MaxPriority(_defaultPriority, source.ExplicitPriority);
				// Sources from nested aggregates are flattened into this set, so the structure
				// never chains through an aggregate.
				_sources.Add(source);
				_latchedPriority = AsyncTaskPriorityHelpers.MaxPriority(_latchedPriority, source.Priority);
			}

			var aggregate = token.AggregateSource;
			if (aggregate != null)
			{
				_defaultPriority = AsyncTaskPriorityHelpers.MaxPriority(_defaultPriority, aggregate._defaultPriority);
				foreach (var aggregateChild in aggregate._sources)
				{
					_defaultPriority = AsyncTaskPriorityHelpers.MaxPriority(_defaultPriority, aggregateChild.ExplicitPriority);
					_sources.Add(aggregateChild);
					_latchedPriority = AsyncTaskPriorityHelpers.MaxPriority(_latchedPriority, aggregateChild.Priority);
				}
			}
		}

		/// <summary>
		/// The current maximum priority of our children.
		/// </summary>
		public AsyncTaskPriority Priority
		{
			get
			{
				// Recomputed lazily after a source reports a change, and only when someone reads
				// Priority.
				if (_latchedPriorityInvalid)
				{
					UpdateLatchedPriority();
				}
				return _latchedPriority;
			}
		}

		/// <summary>
		/// The event subscribers get a callback when this token sees a priorityChanged event on ANY of its children
		/// and has to refresh. Unlike simple priorities, we cannot simply chain the priority changes up.
		/// </summary>
		public event EventHandler<EventArgs> PriorityChanged
		{
			add
			{
				lock (this)
				{
					_priorityChanged += value;
					// Source handlers are attached only while at least one listener exists, so an
					// unobserved token leaves no handlers on its sources.
					if (++_listenerCount == 1)
					{
						AttachEventHandlers();
					}
				}
			}
			remove
			{
				lock (this)
				{
					_priorityChanged -= value;
					if (--_listenerCount == 0)
					{
						ReleaseEventHandlers();
					}
				}
			}
		}

		void UpdateLatchedPriority()
		{
			_latchedPriority = _defaultPriority;
			foreach (var source in _sources)
			{
				_latchedPriority = AsyncTaskPriorityHelpers.MaxPriority(source.Priority, _latchedPriority);
			}
			_latchedPriorityInvalid = false;
		}

		void OnChainedFromPriorityChanged(object sender, EventArgs e)
		{
			// Marks the latched value stale first so a handler reading Priority during the event
			// gets a fresh value.
			_latchedPriorityInvalid = true;
			OnPriorityChanged();
		}

		void OnPriorityChanged()
		{
			var handler = _priorityChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		void AttachEventHandlers()
		{
			foreach (var source in _sources)
			{
				source.PriorityChanged += OnChainedFromPriorityChanged;
			}
		}

		void ReleaseEventHandlers()
		{
			foreach (var source in _sources)
			{
				source.PriorityChanged -= OnChainedFromPriorityChanged;
			}
		}

		event EventHandler<EventArgs> _priorityChanged;
	}
}
