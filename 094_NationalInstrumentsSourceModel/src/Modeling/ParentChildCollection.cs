using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

// Written new: declared in no part. The children of an element (Element.Children): inserting or
// removing a child sets its parent, records the change in the owner's transaction (so it is undone
// and redone with it) and runs the element's notifications in the order Element documents them
// (OnEveryParentChanged, the ancestor-changed calls the counts of RequiresAncestorChanged ask for,
// OnParentChanged, OnChildInserted/OnChildRemoved and the descendant calls). Aliases are children of
// another element shown in this collection too (a border node's terminals on its structure).
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>The children (and aliases) of an element.</summary>
	public class ParentChildCollection : IParentChildCollection<Element>, ITransactedCollection<Element>
	{
		private readonly Element _owner;
		private readonly List<Element> _items = new List<Element>();
		private readonly HashSet<Element> _aliases = new HashSet<Element>();

		/// <summary>Initializes a new instance for the children of the given element.</summary>
		public ParentChildCollection(Element owner)
		{
			_owner = owner;
		}

		/// <summary>Gets the element whose children these are.</summary>
		public Element Owner
		{
			get { return _owner; }
		}

		/// <inheritdoc/>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>Raises <see cref="CollectionChanged"/> (the transaction does when the change is committed, undone or redone).</summary>
		public void RaiseCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			var handler = CollectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#region IParentChildCollection

		/// <inheritdoc/>
		public bool IsAlias(Element item)
		{
			return item != null && _aliases.Contains(item);
		}

		/// <inheritdoc/>
		public bool IsChild(Element item)
		{
			return item != null && item.Parent == _owner && _items.Contains(item);
		}

		/// <inheritdoc/>
		public void AddAlias(Element item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			if (_items.Contains(item))
			{
				return;
			}
			int index = _items.Count;
			InsertAlias(index, item);
			_owner.TransactionRecruiter.EnlistParentChildAliasItem<Element>(item, index, this, InsertAlias, RemoveAliasCore, AliasTransactionType.Insert, TransactionHints.Semantic);
		}

		/// <inheritdoc/>
		public void RemoveAlias(Element item)
		{
			if (!IsAlias(item))
			{
				return;
			}
			int index = _items.IndexOf(item);
			RemoveAliasCore(item);
			_owner.TransactionRecruiter.EnlistParentChildAliasItem<Element>(item, index, this, InsertAlias, RemoveAliasCore, AliasTransactionType.Remove, TransactionHints.Semantic);
		}

		private void InsertAlias(int index, Element item)
		{
			_items.Insert(Math.Min(Math.Max(index, 0), _items.Count), item);
			_aliases.Add(item);
			_owner.OnAliasInserted(item);
		}

		private void RemoveAliasCore(Element item)
		{
			if (_aliases.Remove(item))
			{
				_items.Remove(item);
				_owner.OnAliasRemoved(item);
			}
		}

		#endregion

		#region IList<Element>

		/// <inheritdoc/>
		public int IndexOf(Element item)
		{
			return _items.IndexOf(item);
		}

		/// <summary>Inserts a child (taking it from its old parent if it has one).</summary>
		public void Insert(int index, Element item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			if (index < 0 || index > _items.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			if (item == _owner || item.IsAncestorOf(_owner))
			{
				throw new InvalidOperationException("An element cannot be a child of itself or of its descendants");
			}
			_owner.ThrowIfLocked();

			Element oldParent = item.Parent;
			int oldIndex = -1;
			ParentChildCollection oldCollection = null;
			if (oldParent != null)
			{
				oldParent.ThrowIfLocked();
				oldCollection = (ParentChildCollection)oldParent.Children;
				oldIndex = oldCollection.IndexOf(item);
				if (oldCollection == this && oldIndex < index)
				{
					// The child leaves its slot first, so the slots after it move up one.
					--index;
				}
				oldCollection.RemoveCore(item);
			}

			ITransactionRecruiter released = item.ReleaseUnattachedRecruiter();
			InsertCore(index, item);
			ITransactionRecruiter recruiter = _owner.TransactionRecruiter;
			if (released != null)
			{
				recruiter.MergeRecruiter(released);
			}
			recruiter.EnlistParentChildItem(item, oldParent, oldIndex, _owner, index,
				oldCollection != null ? oldCollection.InsertFromTransaction : (InsertChild)null, InsertFromTransaction,
				oldCollection != null ? oldCollection.RemoveFromTransaction : (RemoveChild)null, RemoveFromTransaction,
				TransactionHints.Semantic | TransactionHints.Visual);

			NotifyMoved(item, oldParent, oldCollection, oldIndex, ParentChangeReason.Edit);
		}

		/// <summary>Removes the child at the given index.</summary>
		public void RemoveAt(int index)
		{
			Remove(_items[index]);
		}

		/// <summary>Gets the child at the given index; setting replaces it.</summary>
		public Element this[int index]
		{
			get { return _items[index]; }
			set
			{
				Element old = _items[index];
				if (old == value)
				{
					return;
				}
				Remove(old);
				Insert(index, value);
			}
		}

		#endregion

		#region ICollection<Element>

		/// <summary>Adds a child at the end.</summary>
		public void Add(Element item)
		{
			Insert(_items.Count, item);
		}

		/// <summary>Removes every child (and alias).</summary>
		public void Clear()
		{
			for (int i = _items.Count - 1; i >= 0; --i)
			{
				Element item = _items[i];
				if (IsAlias(item))
				{
					RemoveAlias(item);
				}
				else
				{
					Remove(item);
				}
			}
		}

		/// <inheritdoc/>
		public bool Contains(Element item)
		{
			return _items.Contains(item);
		}

		/// <inheritdoc/>
		public void CopyTo(Element[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		/// <inheritdoc/>
		public int Count
		{
			get { return _items.Count; }
		}

		/// <inheritdoc/>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>Removes a child (or an alias).</summary>
		/// <returns>Whether it was here.</returns>
		public bool Remove(Element item)
		{
			if (IsAlias(item))
			{
				RemoveAlias(item);
				return true;
			}
			int index = _items.IndexOf(item);
			if (index < 0)
			{
				return false;
			}
			_owner.ThrowIfLocked();
			ITransactionRecruiter recruiter = _owner.TransactionRecruiter;
			RemoveCore(item);
			recruiter.EnlistParentChildItem(item, _owner, index, null, -1, InsertFromTransaction, null, RemoveFromTransaction, null,
				TransactionHints.Semantic | TransactionHints.Visual);
			NotifyMoved(item, _owner, this, index, ParentChangeReason.Edit);
			return true;
		}

		/// <inheritdoc/>
		public IEnumerator<Element> GetEnumerator()
		{
			return _items.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		/// <inheritdoc/>
		public void EnqueueCollectionChanged(TransactedEventManager eventManager, TransactionItem item, NotifyCollectionChangedEventArgs e)
		{
			eventManager.EnqueueEvent(item, e, args => RaiseCollectionChanged((NotifyCollectionChangedEventArgs)args));
		}

		private void InsertCore(int index, Element item)
		{
			_items.Insert(Math.Min(index, _items.Count), item);
			item.Parent = _owner;
		}

		private void RemoveCore(Element item)
		{
			_items.Remove(item);
			item.Parent = null;
		}

		// What an undo or a redo calls: the raw change and the notifications, with nothing recorded.
		private void InsertFromTransaction(int childIndex, Element child, TransactionItemCallbackReason reason)
		{
			Element oldParent = child.Parent;
			ParentChildCollection oldCollection = null;
			int oldIndex = -1;
			if (oldParent != null)
			{
				oldCollection = (ParentChildCollection)oldParent.Children;
				oldIndex = oldCollection.IndexOf(child);
				oldCollection.RemoveCore(child);
			}
			InsertCore(childIndex, child);
			NotifyMoved(child, oldParent, oldCollection, oldIndex, ToParentChangeReason(reason));
		}

		private void RemoveFromTransaction(Element child, TransactionItemCallbackReason reason)
		{
			int index = _items.IndexOf(child);
			if (index < 0)
			{
				return;
			}
			RemoveCore(child);
			NotifyMoved(child, _owner, this, index, ToParentChangeReason(reason));
		}

		private static ParentChangeReason ToParentChangeReason(TransactionItemCallbackReason reason)
		{
			return reason == TransactionItemCallbackReason.Recommit ? ParentChangeReason.Recommit : ParentChangeReason.Rollback;
		}

		private static void NotifyMoved(Element child, Element oldParent, ParentChildCollection oldCollection, int oldIndex, ParentChangeReason reason)
		{
			Element newParent = child.Parent;
			if (oldCollection != null)
			{
				oldParent.OnChildRemoved(child, oldIndex);
			}

			child.OnEveryParentChanged(oldParent, reason);
			child.ForSelfAndEachDescendantOfType<Element>(
				e => e.RequiresAncestorChanged,
				e =>
				{
					if (e.RequiresAncestorChanged)
					{
						e.OnEveryAncestorChanged(newParent, oldParent, reason);
						e.OnAncestorChanged(newParent, oldParent);
					}
				});
			child.OnParentChanged(oldParent);

			if (newParent != null)
			{
				newParent.OnChildInserted(child);
			}

			// The ancestors that asked for descendant changes hear of a move when the child stays
			// below them, of a removal or an insertion otherwise.
			var oldChain = oldParent != null ? oldParent.GetSelfAndAncestors().ToList() : new List<Element>();
			var newChain = newParent != null ? newParent.GetSelfAndAncestors().ToList() : new List<Element>();
			foreach (Element ancestor in newChain)
			{
				if (!ancestor.RequiresDescendantChanged)
				{
					continue;
				}
				if (oldChain.Contains(ancestor))
				{
					ancestor.OnDescendantMoved(child, oldParent, oldIndex);
				}
				else
				{
					ancestor.OnDescendantInserted(child);
				}
			}
			foreach (Element ancestor in oldChain)
			{
				if (ancestor.RequiresDescendantChanged && !newChain.Contains(ancestor))
				{
					ancestor.OnDescendantRemoved(child, oldParent, oldIndex);
				}
			}
		}
	}

	/// <summary>A view of the items of one type in a children collection; adding and removing go to the underlying collection.</summary>
	/// <typeparam name="T">The type of the items shown.</typeparam>
	/// <typeparam name="TBase">The type of the underlying collection's items.</typeparam>
	public class TypeFilteredCollection<T, TBase> : IParentChildCollection<T>
		where T : TBase
		where TBase : class
	{
		private readonly IParentChildCollection<TBase> _source;
		private readonly bool _excludeAliases;

		/// <summary>Initializes a new instance over the given collection.</summary>
		public TypeFilteredCollection(IParentChildCollection<TBase> source)
			: this(source, false)
		{
		}

		/// <summary>Initializes a new instance over the given collection.</summary>
		/// <param name="source">The collection.</param>
		/// <param name="excludeAliases">Whether the aliases in the collection are left out of the view.</param>
		public TypeFilteredCollection(IParentChildCollection<TBase> source, bool excludeAliases)
		{
			_source = source;
			_excludeAliases = excludeAliases;
			_source.CollectionChanged += HandleSourceCollectionChanged;
		}

		private IEnumerable<T> Filtered
		{
			get { return _excludeAliases ? _source.OfType<T>().Where(i => !_source.IsAlias(i)) : _source.OfType<T>(); }
		}

		/// <inheritdoc/>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		private void HandleSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			bool touches = e.Action == NotifyCollectionChangedAction.Reset
				|| (e.NewItems != null && e.NewItems.OfType<T>().Any())
				|| (e.OldItems != null && e.OldItems.OfType<T>().Any());
			var handler = CollectionChanged;
			if (touches && handler != null)
			{
				// Indices of the underlying collection mean nothing in the view, so the view tells a reset.
				handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		/// <inheritdoc/>
		public bool IsAlias(T item)
		{
			return _source.IsAlias(item);
		}

		/// <inheritdoc/>
		public bool IsChild(T item)
		{
			return _source.IsChild(item);
		}

		/// <inheritdoc/>
		public void AddAlias(T item)
		{
			_source.AddAlias(item);
		}

		/// <inheritdoc/>
		public void RemoveAlias(T item)
		{
			_source.RemoveAlias(item);
		}

		/// <inheritdoc/>
		public int IndexOf(T item)
		{
			int index = 0;
			foreach (T candidate in Filtered)
			{
				if (EqualityComparer<T>.Default.Equals(candidate, item))
				{
					return index;
				}
				++index;
			}
			return -1;
		}

		/// <summary>Inserts the item before the item now at the given index of the view (at the end for the view's count).</summary>
		public void Insert(int index, T item)
		{
			if (index < 0 || index > Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			if (index == Count)
			{
				_source.Add(item);
			}
			else
			{
				_source.Insert(_source.IndexOf(this[index]), item);
			}
		}

		/// <inheritdoc/>
		public void RemoveAt(int index)
		{
			_source.Remove(this[index]);
		}

		/// <inheritdoc/>
		public T this[int index]
		{
			get
			{
				if (index < 0)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				return Filtered.ElementAt(index);
			}
			set
			{
				int sourceIndex = _source.IndexOf(this[index]);
				_source[sourceIndex] = value;
			}
		}

		/// <inheritdoc/>
		public void Add(T item)
		{
			_source.Add(item);
		}

		/// <summary>Removes the items of the view from the underlying collection.</summary>
		public void Clear()
		{
			foreach (T item in Filtered.ToList())
			{
				_source.Remove(item);
			}
		}

		/// <inheritdoc/>
		public bool Contains(T item)
		{
			return _source.Contains(item);
		}

		/// <inheritdoc/>
		public void CopyTo(T[] array, int arrayIndex)
		{
			foreach (T item in Filtered)
			{
				array[arrayIndex++] = item;
			}
		}

		/// <inheritdoc/>
		public int Count
		{
			get { return Filtered.Count(); }
		}

		/// <inheritdoc/>
		public bool IsReadOnly
		{
			get { return _source.IsReadOnly; }
		}

		/// <inheritdoc/>
		public bool Remove(T item)
		{
			return _source.Remove(item);
		}

		/// <inheritdoc/>
		public IEnumerator<T> GetEnumerator()
		{
			return Filtered.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Elements linked to their owner outside the tree (a wire joint's adjacent joints): adding and
	/// removing are recorded in the owner's transaction.
	/// </summary>
	/// <typeparam name="T">The type of the elements.</typeparam>
	public class SiblingCollection<T> : System.Collections.ObjectModel.ObservableCollection<T> where T : Element
	{
		private readonly Element _owner;
		private bool _applyingTransaction;

		/// <summary>Initializes a new instance for the given owner.</summary>
		public SiblingCollection(Element owner)
		{
			_owner = owner;
		}

		/// <inheritdoc/>
		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			Record(ListChangeTypes.Add, default(T), item, index);
		}

		/// <inheritdoc/>
		protected override void RemoveItem(int index)
		{
			T item = this[index];
			base.RemoveItem(index);
			Record(ListChangeTypes.Remove, item, default(T), index);
		}

		/// <inheritdoc/>
		protected override void SetItem(int index, T item)
		{
			T old = this[index];
			base.SetItem(index, item);
			Record(ListChangeTypes.Replace, old, item, index);
		}

		/// <inheritdoc/>
		protected override void ClearItems()
		{
			for (int i = Count - 1; i >= 0; --i)
			{
				RemoveItem(i);
			}
		}

		private void Record(ListChangeTypes changeType, T oldValue, T newValue, int index)
		{
			if (!_applyingTransaction)
			{
				_owner.TransactionRecruiter.RecordTransaction(new SiblingTransactionItem(this, changeType, oldValue, newValue, index));
			}
		}

		private sealed class SiblingTransactionItem : TransactionItem
		{
			private readonly SiblingCollection<T> _collection;
			private readonly ListChangeTypes _changeType;
			private readonly T _oldValue;
			private readonly T _newValue;
			private readonly int _index;

			public SiblingTransactionItem(SiblingCollection<T> collection, ListChangeTypes changeType, T oldValue, T newValue, int index)
				: base(collection._owner)
			{
				_collection = collection;
				_changeType = changeType;
				_oldValue = oldValue;
				_newValue = newValue;
				_index = index;
			}

			public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
			{
				Apply(_changeType == ListChangeTypes.Add, _changeType == ListChangeTypes.Remove, _newValue);
			}

			public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
			{
				Apply(_changeType == ListChangeTypes.Remove, _changeType == ListChangeTypes.Add, _oldValue);
			}

			private void Apply(bool insert, bool remove, T replaceWith)
			{
				_collection._applyingTransaction = true;
				try
				{
					if (insert)
					{
						_collection.Insert(Math.Min(_index, _collection.Count), _changeType == ListChangeTypes.Add ? _newValue : _oldValue);
					}
					else if (remove)
					{
						_collection.Remove(_changeType == ListChangeTypes.Add ? _newValue : _oldValue);
					}
					else if (_index < _collection.Count)
					{
						_collection[_index] = replaceWith;
					}
				}
				finally
				{
					_collection._applyingTransaction = false;
				}
			}
		}
	}
}
