using System;
using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The children of a control element: an ordered list that reports every element added and removed through
	/// CollectionChanged, which the parent element uses to adopt and release its children (written new: declared
	/// nowhere in the tree; the members are those the elements and their collections call and override).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ControlElementCollection : IList
	{
		private readonly ArrayList items;

		/// <summary>Creates an empty collection.</summary>
		public ControlElementCollection()
		{
			items = new ArrayList();
		}

		/// <summary>Creates a collection holding the elements of another one.</summary>
		public ControlElementCollection(ControlElementCollection value)
			: this()
		{
			if (value == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("value");
			}
			foreach (ControlElement element in value)
			{
				Add(element);
			}
		}

		/// <summary>Creates a collection holding the given elements.</summary>
		public ControlElementCollection(ControlElement[] value)
			: this()
		{
			if (value == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("value");
			}
			foreach (ControlElement element in value)
			{
				Add(element);
			}
		}

		/// <summary>Occurs after an element was added to or removed from the collection.</summary>
		public event CollectionChangeEventHandler CollectionChanged;

		public virtual ControlElement this[int index]
		{
			get { return (ControlElement)items[index]; }
			set
			{
				ControlElement old = (ControlElement)items[index];
				if (old != value)
				{
					ValidateArgs(value);
					items[index] = value;
					OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, old));
					OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
				}
			}
		}

		public virtual int Count
		{
			get { return items.Count; }
		}

		public virtual bool IsSynchronized
		{
			get { return false; }
		}

		public virtual object SyncRoot
		{
			get { return items.SyncRoot; }
		}

		public virtual bool IsFixedSize
		{
			get { return false; }
		}

		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		public virtual int Add(ControlElement item)
		{
			ValidateArgs(item);
			int index = items.Add(item);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
			return index;
		}

		public virtual void Insert(int index, ControlElement item)
		{
			ValidateArgs(item);
			items.Insert(index, item);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
		}

		public virtual void Remove(ControlElement item)
		{
			int index = IndexOf(item);
			if (index >= 0)
			{
				RemoveAt(index);
			}
		}

		public virtual void RemoveAt(int index)
		{
			ControlElement item = (ControlElement)items[index];
			items.RemoveAt(index);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
		}

		/// <summary>Removes every element, last first, reporting each removal.</summary>
		public virtual void Clear()
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				RemoveAt(i);
			}
		}

		public virtual bool Contains(ControlElement item)
		{
			return items.Contains(item);
		}

		public virtual int IndexOf(ControlElement item)
		{
			return items.IndexOf(item);
		}

		public virtual void CopyTo(ControlElement[] array, int index)
		{
			items.CopyTo(array, index);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		/// <summary>Enumerates the objects (the public sub-objects) that the elements stand for.</summary>
		public virtual IEnumerator GetObjectEnumerator()
		{
			ArrayList objects = new ArrayList(Count);
			foreach (ControlElement element in this)
			{
				objects.Add(element.Object);
			}
			return objects.GetEnumerator();
		}

		/// <summary>Copies the objects that the elements stand for into an array, starting at index.</summary>
		public virtual void CopyObjectTo(Array array, int index)
		{
			if (array == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("array");
			}
			for (int i = 0; i < Count; i++)
			{
				array.SetValue(this[i].Object, index + i);
			}
		}

		/// <summary>Checks an element before it is added; a null element is refused.</summary>
		protected virtual void ValidateArgs(ControlElement item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
		}

		/// <summary>Raises CollectionChanged.</summary>
		protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
		{
			CollectionChangeEventHandler handler = CollectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = (ControlElement)value; }
		}

		int IList.Add(object value)
		{
			return Add((ControlElement)value);
		}

		bool IList.Contains(object value)
		{
			return Contains(value as ControlElement);
		}

		int IList.IndexOf(object value)
		{
			return IndexOf(value as ControlElement);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (ControlElement)value);
		}

		void IList.Remove(object value)
		{
			Remove(value as ControlElement);
		}

		void ICollection.CopyTo(Array array, int index)
		{
			items.CopyTo(array, index);
		}
	}
}
