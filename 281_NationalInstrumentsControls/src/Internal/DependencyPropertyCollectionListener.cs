using System;
using System.Collections;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Bridges a <see cref="DependencyProperty"/> with an <see cref="INotifyCollectionChanging"/> to a 
	/// collection changing handler.
	/// </summary>
	internal sealed class DependencyPropertyCollectionListener
	{
		#region Constructors

		public DependencyPropertyCollectionListener(EventHandler<NotifyCollectionChangingEventArgs> handler, DependencyProperty property)
		{
			_handler = handler;
			_property = property;
			// Defaults to reporting only changes of collection instance; it is copied into each
			// new property listener, so set it before Listen.
			OnlyReferenceChanges = true;
		}

		#endregion

		#region Members
		public bool OnlyReferenceChanges { get; set; }
		/// <summary>
		/// Listens to the given element's property.
		/// </summary>
		/// <param name="source">The element.</param>
		public void Listen(DependencyObject source)
		{
			object oldValue = null;
			if (_propertyListener != null)
			{
				// The old value is read from the previous source before unsubscribing, so
				// switching sources reports the move from the old collection to the new one.
				oldValue = _propertyListener.Source.GetValue(_property);
				_propertyListener.Changed -= OnPropertyChanged;
				_propertyListener = null;
			}

			object newValue = null;
			if (source != null)
			{
				_propertyListener = new DependencyPropertyListener(source, _property)
				{
					OnlyReferenceChanges = OnlyReferenceChanges
				};
				_propertyListener.Changed += OnPropertyChanged;
				newValue = source.GetValue(_property);
			}

			// Raised even when both values are null; the downstream handlers then return early
			// because nothing changed.
			OnPropertyChanged(oldValue, newValue);
		}

		#endregion

		#region Utilities

		/// <summary>
		/// Signature of <see cref="DependencyPropertyListener.Changed"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The property change event data.</param>
		private void OnPropertyChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
		{
			OnPropertyChanged(e.OldValue, e.NewValue);
		}

		/// <summary>
		/// Called when property changes so that the subscriber can be updated.
		/// </summary>
		/// <param name="oldValue">The previous collection value.</param>
		/// <param name="newValue">The new collection value.</param>
		private void OnPropertyChanged(object oldValue, object newValue)
		{
			var oldCollection = oldValue.AssertTypeOrNull<IEnumerable>();
			var newCollection = newValue.AssertTypeOrNull<IEnumerable>();

			OnNotifyingCollectionChanged(oldCollection as INotifyCollectionChanging, newCollection as INotifyCollectionChanging);
			OnCollectionChanged(oldCollection, newCollection);
		}

		/// <summary>
		/// Called when the  collection instance changes and the old or new collection instances are <see 
		/// cref="INotifyCollectionChanging"/> instances.
		/// </summary>
		/// <param name="oldValue">The old collection instance.</param>
		/// <param name="newValue">The new collection instance.</param>
		private void OnNotifyingCollectionChanged(INotifyCollectionChanging oldValue, INotifyCollectionChanging newValue)
		{
			// The same instance means the weak subscription is already correct, so it is not
			// replaced.
			if (oldValue == newValue)
				return;

			if (_collectionListener == null)
				_collectionListener = WeakEvent.CreateCollectionChangingListener(_handler);

			_collectionListener.Replace(oldValue, newValue);
		}

		/// <summary>
		/// Called when the collection instance changes so the subscriber 
		/// can be appropriately updated.
		/// </summary>
		/// <param name="oldValue">The old collection instance.</param>
		/// <param name="newValue">The new collection instance.</param>
		private void OnCollectionChanged(IEnumerable oldValue, IEnumerable newValue)
		{
			var oldItems = GetItems(oldValue);
			var newItems = GetItems(newValue);
			int oldCount = oldItems?.Count ?? 0;
			int newCount = newItems?.Count ?? 0;
			// An empty swap raises nothing, so handlers never see a change with no items on either
			// side.
			if (oldCount == 0 && newCount == 0)
				return;

			Func<Action> getCompletion;
			// The whole old contents are reported as removed and the new contents as added,
			// starting at index zero.
			var args = NotifyCollectionChangingEventArgs.Create(newItems, oldItems, 0, out getCompletion);
			_handler(newValue, args);
			// The completion is fetched only after the handler runs, so it reflects what the
			// handler set up; it may be null.
			getCompletion()?.Invoke();
		}

		private static IList GetItems(IEnumerable collection)
		{
			if (collection == null)
				return null;

			// Non-list sequences are copied once so Count and the change data see a single
			// snapshot.
			return (collection as IList) ?? collection.Cast<object>().ToList();
		}

		#endregion

		#region Data

		private readonly EventHandler<NotifyCollectionChangingEventArgs> _handler;
		private readonly DependencyProperty _property;
		private IWeakEventListener<INotifyCollectionChanging> _collectionListener;
		private DependencyPropertyListener _propertyListener;
		#endregion
	}
}
