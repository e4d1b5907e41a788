using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// An ordered collection of Content instances. If requested at construction time,
	/// when a Content in the collection is deleted, it will be removed from the collection.
	/// </summary>
	/// <typeparam name="T">Type of Content instance.</typeparam>
	internal sealed class ContentCollection<T> : TransactedCollection<T>, IObserveContent
		where T : Content
	{
		private readonly bool _autoRemoveItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="ContentCollection&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="owner">Owner of the collection.</param>
		/// <param name="propertyName">Name of the owner's property to look up the collection.</param>
		/// <param name="autoRemoveItems">True to automatically clean up the collection when items inside it are deleted.</param>
		/// <param name="contentCollection">Delegate that gets the collection from the owner.</param>
		private ContentCollection(Element owner, string propertyName, bool autoRemoveItems, Func<Element, ContentCollection<T>> contentCollection)
				: base(owner, propertyName, contentCollection)
		{
			_autoRemoveItems = autoRemoveItems;
		}

		/// <summary>
		/// Factory method.
		/// </summary>
		/// <param name="owner">Owner of the collection.</param>
		/// <param name="symbol">PropertySymbol for the owner's property that looks up the collection.</param>
		/// <param name="autoRemoveItems">True to automatically clean up the collection when items inside it are deleted.</param>
		/// <returns>A new collection instance.</returns>
		public static ContentCollection<T> Create(Element owner, DynamicProperties.PropertySymbol symbol, bool autoRemoveItems)
		{
			return new ContentCollection<T>(owner, symbol.Name, autoRemoveItems, o => (ContentCollection<T>)o.GetPropertyValue(symbol));
		}

		/// <summary>
		/// True if this collection will automatically clean up themselves when the content inside are deleted.
		/// </summary>
		public bool AutomaticallyRemoveItems
		{
			get { return _autoRemoveItems; }
		}

		/// <summary>
		/// Registers this collection as an observer of the targetObject.
		/// </summary>
		/// <param name="targetObject">The targetObject to register with.</param>
		/// <param name="recruiter">The recruiter that is recruiting the targetObject.</param>
		internal void RegisterObserver(T targetObject, ITransactionRecruiter recruiter)
		{
			// Only collections created with automatic removal observe their items; null items are
			// skipped.
			if (_autoRemoveItems && targetObject != null)
			{
				recruiter.IdentifierDictionary.RegisterObserver(targetObject, this);
			}
		}

		/// <summary>
		/// Registers this collection as an observer of the targetObject.
		/// </summary>
		/// <param name="targetObject">The targetObject to register with.</param>
		private void RegisterObserver(T targetObject)
		{
			// If the owner has no transaction recruiter yet, nothing is registered here.
			if (Owner.TransactionRecruiter != null)
			{
				RegisterObserver(targetObject, Owner.TransactionRecruiter);
			}
		}

		/// <summary>
		/// Unregisters this collection as an observer of the targetObject.
		/// </summary>
		/// <param name="targetObject">The targetObject to register with.</param>
		private void UnregisterObserver(T targetObject)
		{
			if (_autoRemoveItems && Owner.TransactionRecruiter != null)
			{
				// As with registering, nothing is unregistered if the owner has no recruiter yet.
				Owner.TransactionRecruiter.IdentifierDictionary.UnregisterObserver(targetObject, this);
			}
		}

		/// <inheritdoc/>
		public override void Insert(int index, T item)
		{
			base.Insert(index, item);
			RegisterObserver(item);
		}

		/// <inheritdoc/>
		public override T this[int index]
		{
			get { return base[index]; }
			set
			{
				T oldContent = null;

				// Only an index inside the list has an old item to unregister.
				if (index < Count)
				{
					oldContent = base[index];
				}

				// The value is stored before the old item is unregistered and the new one
				// registered.
				base[index] = value;

				if (oldContent != null)
				{
					UnregisterObserver(oldContent);
				}

				RegisterObserver(value);
			}
		}

		/// <inheritdoc/>
		public override void Add(T item)
		{
			base.Add(item);
			RegisterObserver(item);
		}

		/// <inheritdoc/>
		public override void Clear()
		{
			// Every item is unregistered before the list is emptied, while it can still be
			// enumerated.
			foreach (var content in this)
			{
				UnregisterObserver(content);
			}

			base.Clear();
		}

		/// <inheritdoc/>
		public override bool Remove(T item)
		{
			if (base.Remove(item))
			{
				UnregisterObserver(item);
				return true;
			}

			return false;
		}

		/// <inheritdoc/>
		public override void RemoveAt(int index)
		{
			// The item is read while the index is still valid, before it is removed.
			UnregisterObserver(this[index]);
			base.RemoveAt(index);
		}

		#region Method required to implement Observe ContentCollection<T>

		void IObserveContent.ContentRemoved(Content content)
		{
			if (content is T)
			{
				T removedContent = (T)content;
				// The collection allows duplicates, so Remove is repeated until every copy of the
				// deleted item is gone.
				while (Remove(removedContent))
				{
				}
			}
		}
		Element IObserveContent.ObserverOwner
		{
			get
			{
				return Owner;
			}
		}

		private void ContentRemoved(Content content)
		{
			((IObserveContent)this).ContentRemoved(content);
		}
		#endregion
	}

	internal static class ContentCollectionSerializer<T> where T : Content
	{
		public static SourceModel.Persistence.IElementPropertySerializer Instance
		{
			get { return _singletonInstance; }
		}

		static ContentCollectionSerializer()
		{
			_singletonInstance = new BaseContentCollectionSerializer<T>(
				ContentCollection<T>.Create, AutomaticallyRemoveItems);
		}

		private static readonly BaseContentCollectionSerializer<T> _singletonInstance;

		public static bool AutomaticallyRemoveItems(ICollection<T> collection)
		{
			// Any collection that is not a ContentCollection is treated as having no automatic
			// removal.
			var newCollection = collection as ContentCollection<T>;
			return newCollection != null && newCollection.AutomaticallyRemoveItems;
		}
	}
}
