// Stand-in for the syntax editor's text core (a third party's library that no registry serves): the utility types its
// view layer builds on (keyed and ordered objects, observable collections, disposable and weak-event helpers).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A source of one offset range.
	/// </summary>
	public interface ITextRangeProvider {
		TextRange TextRange { get; }
	}
}

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// An object known by a key.
	/// </summary>
	public interface IKeyedObject {
		string Key { get; }
	}

	/// <summary>
	/// Where an object goes relative to the one an ordering names.
	/// </summary>
	public enum OrderPlacement {
		Before,
		After,
	}

	/// <summary>
	/// Places an object before or after the object with a key.
	/// </summary>
	public class Ordering {
		public Ordering(string key, OrderPlacement placement) {
			this.Key = key;
			this.Placement = placement;
		}
		public string Key { get; }
		public OrderPlacement Placement { get; }
	}

	/// <summary>
	/// A keyed object with orderings relative to other keyed objects.
	/// </summary>
	public interface IOrderable : IKeyedObject {
		IEnumerable<Ordering> Orderings { get; }
	}

	/// <summary>
	/// Sorts orderable objects so that each comes before or after those its orderings name.
	/// </summary>
	public static class OrderableHelper {
		public static IList<T> Sort<T>(IEnumerable<T> items) where T : IOrderable {
			var list = items.ToList();
			var byKey = new Dictionary<string, T>();
			foreach (var item in list)
				if (item.Key != null)
					byKey[item.Key] = item;
			// An edge a -> b means a comes before b.
			var after = list.ToDictionary(i => (object)i, i => new List<T>());
			var incoming = list.ToDictionary(i => (object)i, i => 0);
			foreach (var item in list) {
				if (item.Orderings == null)
					continue;
				foreach (var ordering in item.Orderings) {
					T other;
					if ((ordering == null) || (ordering.Key == null) || !byKey.TryGetValue(ordering.Key, out other) || ReferenceEquals(other, item))
						continue;
					var first = (ordering.Placement == OrderPlacement.Before) ? item : other;
					var second = (ordering.Placement == OrderPlacement.Before) ? other : item;
					after[first].Add(second);
					incoming[second]++;
				}
			}
			// Kahn's algorithm, keeping the given order among free items; a cycle keeps the rest in given order.
			var result = new List<T>();
			var done = new HashSet<object>();
			while (result.Count < list.Count) {
				var next = list.FirstOrDefault(i => !done.Contains(i) && (incoming[i] == 0));
				if ((object)next == null)
					next = list.First(i => !done.Contains(i));
				done.Add(next);
				result.Add(next);
				foreach (var successor in after[next])
					incoming[successor]--;
			}
			return result;
		}
	}

	/// <summary>
	/// A range of integers.
	/// </summary>
	public struct Range {
		public Range(int min, int max) {
			this.Min = min;
			this.Max = max;
		}
		public int Max { get; }
		public int Min { get; }
		public int Length { get { return this.Max - this.Min; } }
		public bool Contains(int value) { return (value >= this.Min) && (value <= this.Max); }
	}

	/// <summary>
	/// A class that is disposed once, through Dispose(bool).
	/// </summary>
	public abstract class DisposableObject : IDisposable {
		~DisposableObject() {
			this.Dispose(false);
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing) { }
	}

	/// <summary>
	/// A list that tells observers of added and removed items, with overridable hooks.
	/// </summary>
	public class SimpleObservableCollection<T> : Collection<T>, INotifyCollectionChanged, INotifyPropertyChanged {

		public event NotifyCollectionChangedEventHandler CollectionChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsReadOnly { get { return false; } }

		public void AddRange(IEnumerable<T> items) {
			foreach (var item in items)
				this.Add(item);
		}

		protected override void ClearItems() {
			var removed = this.ToList();
			base.ClearItems();
			for (int i = removed.Count - 1; i >= 0; i--)
				this.OnItemRemoved(i, removed[i]);
			this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		protected override void InsertItem(int index, T item) {
			base.InsertItem(index, item);
			this.OnItemAdded(index, item);
		}

		protected override void RemoveItem(int index) {
			var item = this[index];
			base.RemoveItem(index);
			this.OnItemRemoved(index, item);
		}

		protected override void SetItem(int index, T item) {
			var old = this[index];
			base.SetItem(index, item);
			this.OnItemRemoved(index, old);
			this.OnItemAdded(index, item);
		}

		protected virtual void OnItemAdded(int index, T value) {
			this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value, index));
		}

		protected virtual void OnItemRemoved(int index, T value) {
			this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, index));
		}

		protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			this.CollectionChanged?.Invoke(this, e);
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
		}
	}

	/// <summary>
	/// An observable list of keyed objects that can also be read by key.
	/// </summary>
	public class KeyedObservableCollection<T> : SimpleObservableCollection<T> where T : IKeyedObject {
		public T this[string key] {
			get { return this.FirstOrDefault(i => (i != null) && (i.Key == key)); }
		}
		public bool Contains(string key) { return this.Any(i => (i != null) && (i.Key == key)); }
	}

	/// <summary>
	/// An indexed list of text range sources, sorted by offset.
	/// </summary>
	public interface IIndexedTextRangeProviderCollection {
		int GetCount();
		ITextRangeProvider GetItem(int index);
	}

	/// <summary>
	/// A language's services, read by type.
	/// </summary>
	public interface IServiceLocator {
		T GetService<T>() where T : class;
		IEnumerable<T> GetServices<T>() where T : class;
	}

	/// <summary>
	/// Listens to an event for a target held weakly, so the source does not keep the target alive.
	/// </summary>
	public class WeakEventListener<TInstance, TEventArgs> where TInstance : class where TEventArgs : EventArgs {

		private readonly WeakReference instance;
		private Action<TInstance, object, TEventArgs> onEvent;
		private Action<WeakEventListener<TInstance, TEventArgs>> onDetach;

		/// <summary>A listener whose actions are set afterwards (OnEventAction, OnDetachAction).</summary>
		public WeakEventListener(TInstance instance) : this(instance, null, null) { }

		public WeakEventListener(TInstance instance, Action<TInstance, object, TEventArgs> onEvent, Action<WeakEventListener<TInstance, TEventArgs>> onDetach) {
			if (instance == null)
				throw new ArgumentNullException("instance");
			this.instance = new WeakReference(instance);
			this.onEvent = onEvent;
			this.onDetach = onDetach;
		}

		/// <summary>What an event does for the target while it lives.</summary>
		public Action<TInstance, object, TEventArgs> OnEventAction { get { return this.onEvent; } set { this.onEvent = value; } }

		/// <summary>What detaching does (the source's event unsubscribed).</summary>
		public Action<WeakEventListener<TInstance, TEventArgs>> OnDetachAction { get { return this.onDetach; } set { this.onDetach = value; } }

		/// <summary>The handler to add to the source's event; once the target is collected, it detaches.</summary>
		public void OnEvent(object sender, TEventArgs e) {
			var target = this.instance.Target as TInstance;
			if (target != null)
				this.onEvent?.Invoke(target, sender, e);
			else
				this.Detach();
		}

		public void Detach() {
			this.onDetach?.Invoke(this);
			this.onDetach = null;
			this.onEvent = null;
		}
	}
}
