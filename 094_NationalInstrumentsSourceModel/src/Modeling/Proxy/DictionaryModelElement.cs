using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
	/// <summary>
	/// Provides a generic implementation of <see cref="IDictionary{TKey, TValue}"/> for proxied elements.
	/// </summary>
	[SuppressMessage(
		"Microsoft.Design",
		"CA1035:ICollectionImplementationsHaveStronglyTypedMembers",
		Justification = "Haven'tdoneityet.")]
	[SuppressMessage(
		"Microsoft.Naming",
		"CA1710:IdentifiersShouldHaveCorrectSuffix",
		Justification = "TODO")]
	public class DictionaryModelElement
		: XamlElement,
		  IDictionary<object, XamlElement>
	{
		/// <summary>
		/// Gets the key/proxy combinations represented by this instance.
		/// </summary>
		protected Dictionary<object, XamlElement> KeyedProxies
		{
			get
			{
				return _keyedProxies;
			}
		}

		private Dictionary<object, XamlElement> _keyedProxies = new Dictionary<object,XamlElement>();

		/// <summary>
		/// Initializes a new instance of the <see cref="DictionaryModelElement"/> class.
		/// </summary>
		public DictionaryModelElement()
		{
			
		}

		/// <summary>
		/// Non-Transactional callback invoked when the object is removed from the view.
		/// </summary>
		/// <param name="entry">The entry the view was removed from.</param>
		protected internal override void OnViewRemoved(ProxiedElementEntry entry)
		{
			base.OnViewRemoved(entry);

			// This assumes the proxied element implements IDictionary. A read-only dictionary is
			// left as it is.
			IDictionary children = entry.ProxiedElement as IDictionary;
			if (!children.IsReadOnly)
				children.Clear();
		}

		/// <summary>
		/// Called when a proxy has been added to the view.
		/// </summary>
		/// <param name="entry"></param>
		internal override void DoAddProxiedObject(ProxiedElementEntry entry)
		{
			base.DoAddProxiedObject(entry);

			foreach (var kvp in _keyedProxies)
			{
				// The new view is filled with each child's editing element for the same entry id,
				// and the child creates that entry if it does not exist yet.
				ProxiedElementEntry childEntry = kvp.Value.GetProxiedEntryById(entry.Id, true);

				(entry.ProxiedElement as IDictionary).Add(kvp.Key, childEntry.EditingElement);
			}
		}

		/// <summary>
		/// Non-transactionally removes the proxied element entry with a specific ID.
		/// </summary>
		/// <param name="id"></param>
		protected internal override void RemoveProxiedEntryById(int id)
		{
			// Child entries are removed before this element's own entry is removed.
			foreach (XamlElement child in _keyedProxies.Values)
			{
				child.RemoveProxiedEntryById(id);
			}
			base.RemoveProxiedEntryById(id);
		}

		/// <summary>
		/// This relies on the value having one proxied object for each of this element's proxied
		/// objects, in the same order. The two are paired by position.
		/// </summary>
		internal void AddWithoutTransaction(object key, XamlElement value)
		{
			// Adding an existing key throws before the model or the live objects are changed.
			_keyedProxies.Add(key, value);

			var valuesEnumerator = value.ProxiedObjects.GetEnumerator();

			foreach (var proxiedObject in ProxiedObjects)
			{
				valuesEnumerator.MoveNext();
				(proxiedObject as IDictionary).Add(key, valuesEnumerator.Current);
			}
		}

		internal bool RemoveWithoutTransaction(object key)
		{
			// The key is removed from every live object, even when it was not in the model.
			bool result = _keyedProxies.Remove(key);

			foreach (var proxiedObject in ProxiedObjects)
			{
				(proxiedObject as IDictionary).Remove(key);
			}

			return result;
		}

		internal void ReplaceWithoutTransaction(object key, XamlElement newValue)
		{
			_keyedProxies[key] = newValue;

			var valuesEnumerator = newValue.ProxiedObjects.GetEnumerator();

			foreach (var proxiedObject in ProxiedObjects)
			{
				valuesEnumerator.MoveNext();
				(proxiedObject as IDictionary)[key] = valuesEnumerator.Current;
			}
		}

		#region IDictionary

		/// <summary>
		/// Adds an element with the provided key and value to the <see cref="DictionaryModelElement"/>.
		/// </summary>
		/// <param name="key">The object to use as the key of the element to add.</param>
		/// <param name="value">The object to use as the value of the element to add.</param>
		public void Add(object key, XamlElement value)
		{
			// The change is applied first and recorded afterwards, so undo only ever sees changes
			// that succeeded.
			AddWithoutTransaction(key, value);

			TransactionRecruiter.EnlistDictionaryModelElementItem(this, DictionaryChangeTypes.Add, null, value, key, TransactionHints.None);
		}

		/// <summary>
		/// Determines whether the <see cref="DictionaryModelElement"/> contains an element
		/// with the specified key.
		/// </summary>
		/// <param name="key">The key to locate in the <see cref="DictionaryModelElement"/>.</param>
		/// <returns>
		/// true if the <see cref="DictionaryModelElement"/> contains an element with the key; otherwise, false.
		/// </returns>
		public bool ContainsKey(object key)
		{
			return _keyedProxies.ContainsKey(key);

		}

		/// <summary>
		/// Gets an ICollection containing the keys of the
		/// <see cref="DictionaryModelElement"/>.
		/// </summary>
		public ICollection<object> Keys
		{
			get { return _keyedProxies.Keys; }
		}

		/// <summary>
		/// Removes the element with the specified key from the <see cref="DictionaryModelElement"/>.
		/// </summary>
		/// <param name="key">The key of the element to remove.</param>
		/// <returns>
		/// true if the element is successfully removed; otherwise, false.
		/// This method also returns false if key was not found in the original
		/// <see cref="DictionaryModelElement"/>.
		/// </returns>
		public bool Remove(object key)
		{
			XamlElement oldValue;
			bool TryGetValueResult = TryGetValue(key, out oldValue);
			if (TryGetValueResult)
			{
				RemoveWithoutTransaction(key);

				// A removal is recorded as Clear, which rollback undoes by adding the old value
				// back.
				TransactionRecruiter.EnlistDictionaryModelElementItem(this, DictionaryChangeTypes.Clear, oldValue, null, key, TransactionHints.None);
			}
			return TryGetValueResult;
		}

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <param name="key">The key whose value to get.</param>
		/// <param name="value">When this method returns, the value associated with the specified
		/// key, if the key is found; otherwise, the default value for the type at proxy.
		/// This parameter is passed uninitialized.</param>
		/// <returns>
		/// true if the object that implements <see cref="DictionaryModelElement"/> contains
		/// an element with the specified key; otherwise, false.
		/// </returns>
		public bool TryGetValue(object key, out XamlElement value)
		{
			return _keyedProxies.TryGetValue(key, out value);
		}

		/// <summary>
		/// Gets an ICollection containing the values in the <see cref="DictionaryModelElement"/>.
		/// </summary>
		public ICollection<XamlElement> Values
		{
			get { return _keyedProxies.Values; }
		}

		/// <summary>
		/// Gets or sets the element with the specified key.
		/// </summary>
		/// <param name="key">The key of the element to get or set.</param>
		/// <returns>
		/// The element with the specified key, or the default value for the type at proxy if
		/// the key is not found.
		/// </returns>
		public XamlElement this[object key]
		{
			get
			{
				return _keyedProxies[key];
			}
			// The indexer records a Replace when the key already exists, and an Add otherwise.
			set
			{
				XamlElement oldValue;
				bool hasValue = TryGetValue(key, out oldValue);

				if (hasValue)
				{
					ReplaceWithoutTransaction(key, value);

					TransactionRecruiter.EnlistDictionaryModelElementItem(this, DictionaryChangeTypes.Replace, oldValue, value, key, TransactionHints.None);
				}
				else
				{
					AddWithoutTransaction(key, value);

					TransactionRecruiter.EnlistDictionaryModelElementItem(this, DictionaryChangeTypes.Add, null, value, key, TransactionHints.None);
				}
			}
		}

		[SuppressMessage(
			"Microsoft.Naming",
			"CA2204:Literalsshouldbespelledcorrectly",
			MessageId = "DictionaryProxy",
			Justification = "TODO")]
		[SuppressMessage(
			"Microsoft.Naming",
			"CA2204:Literalsshouldbespelledcorrectly",
			MessageId = "proxied",
			Justification = "TODO")]
		/// <summary>
		/// Adds an element with the provided key and value to the dictionary.
		/// </summary>
		/// <param name="key">The object to use as the key of the element to add.</param>
		/// <param name="value">
		/// The object to use as the value of the element to add.
		/// This may be an instance of either IProxyObject or the proxied type.
		/// </param>
		public void AddObject(object key, object value)
		{
			// A pure model has no live objects to convert, so adding a raw object is rejected.
			if (!IsPureModel)
			{
				XamlElement elementValue = Host.GetExportedValue<XamlElementFactory>().CreateModelElement(value);
				Add(key, elementValue);
			}
			else
				throw new InvalidOperationException("Cannot add a new proxied element to a pure DictionaryProxy.");
		}

		[SuppressMessage(
			"NationalInstruments.MeasurementStudio.Libraries",
			"LRM004:UseReturnValueInsteadOfSingleOutParameter",
			Justification = "TODO")]
		[SuppressMessage(
			"Microsoft.Design",
			"CA1021:AvoidOutParameters",
			MessageId = "1#",
			Justification = "Have to use an out parameter here to mimic TryGetValue.")]
		[SuppressMessage(
			"Microsoft.Naming",
			"CA2204:Literalsshouldbespelledcorrectly",
			MessageId = "DictionaryProxy",
			Justification = "TODO")]
		[SuppressMessage(
			"Microsoft.Design",
			"CA1007:UseGenericsWhereAppropriate",
			Justification = "Usingagenerichereisnotpossible.")]
		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <param name="key">The key whose value to get.</param>
		/// <param name="value">When this method returns, the value associated with the specified
		/// key, if the key is found; otherwise, the default value for the type at proxy.
		/// This parameter is passed uninitialized.</param>
		public void TryGetObjectValue(object key, out object value)
		{
			value = null;
			// This reads only the first live object, and it throws when there are none.
			if (!IsPureModel)
				value = (ProxiedObjects.First() as IDictionary)[key];
			else
				throw new InvalidOperationException("Cannot call this method on a pure DictionaryProxy.");
		}

		#endregion

		#region ICollection

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="item">The object to add to the collection.</param>
		public void Add(KeyValuePair<object, XamlElement> item)
		{
			Add(item.Key, item.Value);
		}

		/// <summary>
		/// Clears the <see cref="DictionaryModelElement"/>.
		/// </summary>
		public void Clear()
		{
			// Each key is removed through Remove, which updates the live objects and records a
			// transaction for each removal.
			foreach (object key in _keyedProxies.Keys.ToList())
				Remove(key);
		}

		/// <summary>
		/// Determines whether the <see cref="DictionaryModelElement"/> contains
		/// a specific key/value pair.
		/// </summary>
		/// <param name="item">The key/value pair to locate in the
		/// <see cref="DictionaryModelElement"/>.</param>
		/// <returns>
		/// true if the key associated with
		/// <paramref name="item"/> is in the <see cref="DictionaryModelElement"/>;
		/// otherwise, false.
		/// </returns>
		public bool Contains(KeyValuePair<object, XamlElement> item)
		{
			// The value comparison uses reference equality.
			return ContainsKey(item.Key) && this[item.Key] == item.Value;
		}

		/// <summary>
		/// Copies the elements of the <see cref="DictionaryModelElement"/> to an array,
		/// starting at a particular array index.
		/// </summary>
		/// <param name="array">
		/// The one-dimensional array that is the destination of the elements copied from <see cref="DictionaryModelElement"/>.
		/// The array must have zero-based indexing.
		/// </param>
		/// <param name="arrayIndex">The zero-based index in array at which copying should begin.</param>
		public void CopyTo(KeyValuePair<object, XamlElement>[] array, int arrayIndex)
		{
			foreach (var pair in this)
			{
				array[arrayIndex++] = pair;
			}
		}

		/// <summary>
		/// Gets the number of elements contained in the <see cref="DictionaryModelElement"/>.
		/// </summary>
		public int Count
		{
			get
			{
				return _keyedProxies.Count;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="DictionaryModelElement"/> is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Removes the first occurrence of a specific object from the
		/// <see cref="DictionaryModelElement"/>.
		/// </summary>
		/// <param name="item">The object to remove from the
		/// <see cref="DictionaryModelElement"/>.</param>
		/// <returns>
		/// true if <paramref name="item"/> was successfully removed from the
		/// <see cref="DictionaryModelElement"/>; otherwise, false. This method also returns
		/// false if item is not found in the original <see cref="DictionaryModelElement"/>.
		/// </returns>
		public bool Remove(KeyValuePair<object, XamlElement> item)
		{
			// The key and value must both match before Remove(key) is called, which records the
			// transaction.
			return ContainsKey(item.Key) && this[item.Key] == item.Value && Remove(item.Key);
		}
		/// <summary>
		/// Returns an enumerator that iterates through the <see cref="DictionaryModelElement"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="IEnumerator{T}"/> of type <c>KeyValuePair&lt;object, XamlElement&gt;</c> that can be used
		/// to iterate through the <see cref="DictionaryModelElement"/>.
		/// </returns>
		public IEnumerator<KeyValuePair<object, XamlElement>> GetEnumerator()
		{
			// The enumerator walks the live key collection, so changing the dictionary during
			// enumeration fails in the same way a plain Dictionary does.
			return new DictionaryProxyEnumerator(this);
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator that iterates through the <see cref="DictionaryModelElement"/>.
		/// </summary>
		/// <returns>A <see cref="IEnumerator"/> that can be used to iterate through the <see cref="DictionaryModelElement"/>.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Gets the descendants of this element.
		/// </summary>
		/// <returns>An enumeration of descendant elements.</returns>
		public override IEnumerable<XamlElement> GetXamlElementDescendants()
		{
			// Dictionary values count as descendants, in addition to the base descendants.
			return base.GetXamlElementDescendants().Concat(Values);
		}
	}

	/// <summary>
	/// Implements IEnumerator and IDictionaryEnumerator for
	/// the <see cref="DictionaryModelElement"/> class.
	/// </summary>
	[SuppressMessage(
		"NationalInstruments.MeasurementStudio.Libraries",
		"LRT014:TypesDoNotHavePublicEnumerators",
		Justification = "TODO")]
	[SuppressMessage(
		"NationalInstruments.MeasurementStudio.Libraries",
		"LRT014:TypesDoNotHavePublicEnumerators",
		Justification = "TODO")]
	public sealed class DictionaryProxyEnumerator : IEnumerator<KeyValuePair<object, XamlElement>>
	{
		private DictionaryModelElement _proxy;
		private IEnumerator _keyEnumerator;
		internal DictionaryProxyEnumerator(DictionaryModelElement xamlElement)
		{
			_proxy = xamlElement;
			_keyEnumerator = xamlElement.Keys.GetEnumerator();
		}

		#region IEnumerator Members

		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>
		/// True if the enumerator was successfully advanced to the next
		/// element; False if the enumerator has passed
		/// the end of the collection.
		/// </returns>
		public bool MoveNext()
		{
			return _keyEnumerator.MoveNext();
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before
		/// the first element in the collection.
		/// </summary>
		public void Reset()
		{
			_keyEnumerator.Reset();
		}

		/// <summary>
		/// Gets the current element in the collection, of type KeyValuePair
		/// </summary>
		public KeyValuePair<object, XamlElement> Current
		{
			get
			{
				// Each value is looked up again by key through the indexer, which throws if the
				// key has been removed.
				return new KeyValuePair<object, XamlElement>(
					_keyEnumerator.Current,
					_proxy[_keyEnumerator.Current]);
			}
		}

		#endregion

		#region IDisposable Members

		[SuppressMessage(
			"Microsoft.Usage",
			"CA1801:ReviewUnusedParameters",
			MessageId = "disposeUnmanaged",
			Justification = "TODO")]
		[SuppressMessage(
			"Microsoft.Performance",
			"CA1822:MarkMembersAsStatic",
			Justification = "TODO")]
		private void Dispose(bool disposeUnmanaged)
		{
			// No unmanaged resources in this class
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		public void Dispose()
		{
			// There is nothing to release. SuppressFinalize is called only for the standard
			// dispose pattern.
			Dispose(false);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region IEnumerator Members

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		#endregion
	}
}
