/*
 * Keeps an ordered list of DataSocketBinding objects and relays their BindingDataUpdated and
 * BindingStatusUpdated events through its own events of the same names, with the collection as
 * sender. Each path that puts a binding into the list (indexer set, Add, Insert) subscribes to it,
 * and each path that takes one out (indexer replacement, RemoveAt, Clear) unsubscribes, so
 * relaying lasts as long as the binding is stored. Every change then raises ListChanged with the
 * matching ListChangedType and index. The untyped IList members check the item's type and then do
 * the same work as the typed members.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using NationalInstruments.Net.Internal.Design;

namespace NationalInstruments.Net
{
	/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/class[@name="DataSocketBindingCollection"]/*' />
	[ListBindableAttribute(false)]
	[Editor(typeof(DataSocketBindingCollectionEditor), typeof(UITypeEditor))]
	public class DataSocketBindingCollection : IList
	{
		/// <summary>
		/// Holds only DataSocketBinding instances; the typed members and the type checks on the
		/// IList members keep anything else out, which the unchecked casts in the indexers and the
		/// foreach loops rely on.
		/// </summary>
		private ArrayList _bindings;

		/// <summary>internal DataSocketBindingCollection, creates an empty collection</summary>
		internal DataSocketBindingCollection()
		{
			_bindings = new ArrayList();
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.ToString"]/*' />
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, 
				"{0}: Count={1}", this.GetType().Name, this.Count);
		}		

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.this_DataSocketBinding"]/*' />
		public DataSocketBinding this[int index]
		{
			get
			{
				return (DataSocketBinding)_bindings[index];
			}
			set
			{
				// Null is rejected before any subscription changes, so the slot and its event
				// wiring stay untouched on failure.
				if (value == null)
				{
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");
				}

				// Reading the slot first makes an out-of-range index throw before any wiring
				// changes; the old binding is unsubscribed before the new one is subscribed, so
				// storing the same binding again leaves it with one subscription, not two.
				DataSocketBinding db = _bindings[index] as DataSocketBinding;
				if (db != null)
				{
					ConfigBindingEvents(db, false);
				}
				ConfigBindingEvents(value, true);
				_bindings[index] = value;
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
			}
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.this_DataSocketBinding"]/*' />
		object IList.this[int index]
		{
			get { return _bindings[index]; }
			set
			{
				// VerifyItemIsSupported also rejects null, because null is not a
				// DataSocketBinding, so this path throws the unsupported-type exception rather
				// than the ArgumentNull the typed setter raises.
				VerifyItemIsSupported(value);
				this[index] = (DataSocketBinding)value;
			}
		}
		
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.this_DataSocketBinding1"]/*' />
		[SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
		public DataSocketBinding this[string bindingName]
		{
			get
			{
				if (bindingName == null)
				{
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("bindingName");
				}

				DataSocketBinding result = null;
				//Search the bindings by BindingName
				foreach(DataSocketBinding itemToReturn in this)
				{
					if(itemToReturn.Name == bindingName)
					{
						result = itemToReturn;
						break;
					}
				}

				// A name that matches nothing throws ArgumentOutOfRange carrying that name instead
				// of returning null.
				if (result == null)
				{
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange(bindingName);
				}

				//Return the value
				return result;
			}			
		}
		
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.Add"]/*' />
		public int Add(DataSocketBinding item)
		{
			if (item == null)
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
			}
			// Subscribing happens before the add, and nothing checks for duplicates: adding the
			// same binding twice subscribes it twice, so each of its events is relayed twice while
			// both entries remain.
			ConfigBindingEvents(item, true);
			// ArrayList.Add returns the new item's position, which is both the ListChanged index
			// and the return value; adding to a list of 3 items reports index 3.
			int index = _bindings.Add(item);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
			return index;
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.Add"]/*' />
		int IList.Add(object item)
		{
			if (item == null)
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
			}

			// Null is checked first so the caller gets ArgumentNull; the type check then rejects
			// any other non-binding object before the cast.
			VerifyItemIsSupported(item);
			DataSocketBinding ident = (DataSocketBinding)item;
			ConfigBindingEvents(ident, true);
			int index = _bindings.Add(ident);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
			return index;
		}
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.AddRange"]/*' />
		public void AddRange(DataSocketBinding[] item)
		{
			if (item == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");

			// Each element goes through Add, so a null element throws partway and the elements
			// before it stay added and subscribed; one ItemAdded notification is raised per
			// element.
			foreach (DataSocketBinding binding in item)
				Add(binding);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.AddRange_1"]/*' />
		public void AddRange(DataSocketBindingCollection item)
		{
			if (item == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");

			// Passing this collection to itself fails after the first Add, because changing the
			// ArrayList invalidates the enumerator that is walking it.
			foreach (DataSocketBinding binding in item)
				Add(binding);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.Clear"]/*' />
		public void Clear()
		{
			// Every binding is unsubscribed before the list is emptied; a single Reset
			// notification with index 0 stands in for per-item ItemDeleted events.
			foreach(DataSocketBinding item in this)
			{
				ConfigBindingEvents(item, false);
			}
			_bindings.Clear();
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.Count"]/*' />
		public int Count { get { return _bindings.Count; } }

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.Contains"]/*' />
		public bool Contains(DataSocketBinding item)
		{
			// ArrayList.Contains compares with Equals; a null argument simply returns false, since
			// null is never stored.
			return _bindings.Contains(item);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.Contains"]/*' />
		bool IList.Contains(object item)
		{
			// Unlike the typed overload, null or a non-binding throws here instead of returning
			// false.
			VerifyItemTypeIsSupported(item);
			return _bindings.Contains(item);
		}
		
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.CopyTo"]/*' />
		[SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		public void CopyTo(DataSocketBinding[] array, int index)
		{
			// Copies in list order starting at index; a null array, bad index or too-short array
			// makes ArrayList.CopyTo throw.
			_bindings.CopyTo(array, index);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.ICollection.CopyTo"]/*' />
		void ICollection.CopyTo(Array array, int index)
		{
			_bindings.CopyTo(array, index);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IndexOf"]/*' />
		public int IndexOf(DataSocketBinding item)
		{
			return _bindings.IndexOf(item);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.IndexOf"]/*' />
		int IList.IndexOf(object item)
		{
			// Unlike the typed overload, null or a non-binding throws here instead of returning
			// -1.
			VerifyItemTypeIsSupported(item);
			return _bindings.IndexOf(item);
		}
		
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.Insert"]/*' />
		public void Insert(int index, DataSocketBinding item)
		{
			if (item == null)
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
			}

			ConfigBindingEvents(item, true);
			_bindings.Insert(index, item);
			// ItemAdded reports the insertion index and later items shift up by one; inserting at
			// 1 into [a, b] gives [a, new, b] and reports index 1.
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.Insert"]/*' />
		void IList.Insert(int index, object item)
		{
			if (item == null)
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
			}

			VerifyItemIsSupported(item);
			DataSocketBinding ident = (DataSocketBinding)item;

			ConfigBindingEvents(ident, true);
			_bindings.Insert(index, ident);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.ICollection.IsSynchronized"]/*' />
		bool ICollection.IsSynchronized { get { return _bindings.IsSynchronized; } }

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.IsFixedSize"]/*' />
		bool IList.IsFixedSize { get { return _bindings.IsFixedSize; } }

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.IsReadOnly"]/*' />
		bool IList.IsReadOnly { get { return _bindings.IsReadOnly; } }

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.ICollection.SyncRoot"]/*' />
		object ICollection.SyncRoot { get { return _bindings.SyncRoot; } }
		
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.GetEnumerator"]/*' />
		public IEnumerator GetEnumerator()
		{
			// Hands out the ArrayList's own enumerator, so adding or removing during a foreach
			// makes the next step throw InvalidOperationException.
			return _bindings.GetEnumerator();
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.Remove"]/*' />
		public void Remove(DataSocketBinding item)
		{
			// IndexOf finds the first matching entry, so only one occurrence of a binding stored
			// twice is removed per call; a null or absent item is ignored without error.
			int index = IndexOf(item);
			if (index >= 0)
			{
				// RemoveAt unsubscribes the item exactly once.
				RemoveAt(index);
			}
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.IList.Remove"]/*' />
		void IList.Remove(object item)
		{
			// Unlike the typed Remove, null or a non-binding throws here instead of being ignored.
			VerifyItemTypeIsSupported(item);
			Remove((DataSocketBinding)item);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketBindingCollection.RemoveAt"]/*' />
		public void RemoveAt(int index)
		{
			// The range check runs before anything is unsubscribed, so a bad index leaves both the
			// list and its event wiring unchanged.
			if (index < 0 || index >= Count)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("index");

			// The binding is unsubscribed while still reachable by index, then removed, and
			// ItemDeleted then reports the index it used to occupy.
			ConfigBindingEvents(this[index], false);		
			_bindings.RemoveAt(index);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		//Events
		private ListChangedEventHandler _listChanged;
		/// <summary>
		/// Raised after every membership change; internal, so only code in the same assembly can
		/// subscribe.
		/// </summary>
		internal event ListChangedEventHandler ListChanged
		{
			// Each accessor locks on the collection instance while combining or removing
			// delegates.
			add { lock(this) _listChanged += value; }
			remove { lock(this) _listChanged -= value; }
		}		

		/// <summary>
		/// Receives relayed data updates from every stored binding.
		/// </summary>
		private BindingDataUpdatedEventHandler _dataUpdated;
		internal event BindingDataUpdatedEventHandler BindingDataUpdated
		{
			add { lock(this) _dataUpdated += value; }
			remove { lock(this) _dataUpdated -= value; }
		}
		
		private BindingStatusUpdatedEventHandler _statusUpdated;
		internal event BindingStatusUpdatedEventHandler BindingStatusUpdated
		{
			add { lock(this) _statusUpdated += value; }
			// As with the other accessors, removal is under the lock.
			remove { lock(this) _statusUpdated -= value; }
		}

		/// <summary>
		/// The incoming sender is dropped and the collection is passed as sender instead; the event
		/// arguments are forwarded unchanged.
		/// </summary>
		private void RaiseBindingDataUpdated(object sender, BindingDataUpdatedEventArgs e)
		{
			if (_dataUpdated != null)
				_dataUpdated(this, e);
		}
		
		private void RaiseBindingStatusUpdated(object sender, BindingStatusUpdatedEventArgs e)
		{
			if (_statusUpdated != null)
				_statusUpdated(this, e);
		}

		/// <summary>
		/// Removal can use a freshly built delegate because delegates with the same target and
		/// method compare equal.
		/// </summary>
		private void ConfigBindingEvents(DataSocketBinding binding, bool enableEvents)
		{
			if (enableEvents)
			{
				binding.BindingDataUpdated += new BindingDataUpdatedEventHandler(RaiseBindingDataUpdated);
				binding.BindingStatusUpdated += new BindingStatusUpdatedEventHandler(RaiseBindingStatusUpdated);
			}
			else
			{
				binding.BindingDataUpdated -= new BindingDataUpdatedEventHandler(RaiseBindingDataUpdated);
				binding.BindingStatusUpdated -= new BindingStatusUpdatedEventHandler(RaiseBindingStatusUpdated);
			}
		}
		
		private void OnListChanged(ListChangedEventArgs e)
		{
			if (_listChanged != null)
				_listChanged(this, e);
		}

		/// <summary>
		/// Reports the collection's own type in the exception, while the static check below reports
		/// DataSocketBinding; both reject null.
		/// </summary>
		private void VerifyItemIsSupported(object item)
		{
			if (!(item is DataSocketBinding))
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.TypedCollectionDoesNotSupportType(GetType(), item);
			}
		}
		
		private static void VerifyItemTypeIsSupported(object item)
		{
			if (!(item is DataSocketBinding))
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(DataSocketBinding), item);
			}
		}
	}
}
