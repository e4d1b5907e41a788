/*
 * Offers a typed IList of annotations while storing only their elements in a
 * ControlElementCollection; reads map each stored element back to its annotation through Object.
 * Typed members reject null or disposed annotations on write, then delegate to the element
 * collection. Explicit IList members cast with as and raise a type error for anything that isn't
 * an annotation, null included, before calling the typed member. Count, the status flags, SyncRoot
 * and enumeration all come straight from the wrapped element collection. That collection is shared
 * with the caller when it is passed to the element-collection constructor.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Globalization;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;
using System.Drawing.Design;

#endregion

namespace NationalInstruments.UI
{
	#region Public API
	/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Class[@name="XYAnnotationCollection"]/doc/*'/>
	[Editor("NationalInstruments.UI.Internal.Design.XYAnnotationCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[ListBindable(false)]
	#endregion
	public class XYAnnotationCollection : IList
	{
		#region Construction/Destruction

		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Constructor[@name="XYAnnotationCollection"]/doc/*'/>
		public XYAnnotationCollection()
		{
			// Each of the three public constructors starts from its own empty element collection;
			// the copying constructors then add to it.
			elementCollection = new ControlElementCollection();
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Constructor[@name="XYAnnotationCollection(XYAnnotation[])"]/doc/*'/>
		public XYAnnotationCollection(XYAnnotation[] item) : this()
		{
			AddRange(item);
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Constructor[@name="XYAnnotationCollection(XYAnnotationCollection)"]/doc/*'/>
		public XYAnnotationCollection(XYAnnotationCollection item) : this()
		{
			// Entries from the other collection are re-added one by one, so the two collections
			// share annotations but not storage.
			AddRange(item);
		}
		
		/// <summary>
		/// Creates an XYAnnotationCollection with a ControlElementCollection that has already been created.
		/// </summary>
		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public XYAnnotationCollection(ControlElementCollection item)
		{
			// The given collection is wrapped as is, without a copy or a null check, so changes
			// made through either object show in both.
			this.elementCollection = item;
		}

		#endregion

		#region Fields
		/// <summary>
		/// Holds annotation elements rather than annotations; every read maps back through each
		/// element's Object.
		/// </summary>
		private ControlElementCollection elementCollection;
		#endregion
	
		#region Implementation

		/// <summary>
		/// See <see cref="System.Object.ToString"/> for more information.
		/// </summary>
		public override string ToString()
		{			
			return String.Format(CultureInfo.CurrentCulture,
			                         "{0}: Count={1}",
			                         GetType().Name,
			                         Count);
		}
		
		#endregion
		
		#region Public API
	
		/// <include file='XmlDoc/Indexers.xml' path='XmlDoc/Indexer[@name="Int32"]/doc/*'/>
		public XYAnnotation this [int index]
		{
			get
			{
				// The cast throws when a stored element's Object is not an XYAnnotation. The
				// element collection handles index range checks.
				return (XYAnnotation)this.elementCollection[index].Object;
			}
			
			set 
			{ 
				// Null and disposed annotations are rejected before anything is replaced, and only
				// the annotation's element is stored.
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				if (value.IsDisposed)
					throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(value);
				elementCollection[index] = value.Element;
			}
		}
		object IList.this [int index]
		{
			get
			{
				return this[index];
			}
			set 
			{ 
				// With the as cast, both null and values of the wrong type produce the type error
				// rather than an ArgumentNull error.
				XYAnnotation typedValue = value as XYAnnotation;
				if (typedValue == null)
					throw TypeError(value);
				this[index] = typedValue;
			}
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="Add(XYAnnotation)"]/doc/*'/>
		public int Add(XYAnnotation item)
		{
			if (item == null)
				throw ExceptionBuilder.ArgumentNull("item");
			if (item.IsDisposed)
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			// Returns whatever index the element collection reports for the newly added element.
			return elementCollection.Add(item.Element);
		}
		
		int IList.Add(object item)
		{
			XYAnnotation typedItem = item as XYAnnotation;
			if (typedItem == null)
				throw TypeError(item);
			return Add(typedItem);
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="AddRange(XYAnnotation[])"]/doc/*'/>
		public void AddRange(XYAnnotation[] item)
		{
			if (item == null)
				throw ExceptionBuilder.ArgumentNull("item");

			// Items go through Add one at a time, so a null or disposed entry throws partway
			// through and leaves the earlier items added. For example, [a, null, b] adds a, throws
			// on null, and never adds b.
			foreach (XYAnnotation o in item)
				Add(o);
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="AddRange(XYAnnotationCollection)"]/doc/*'/>
		public void AddRange(XYAnnotationCollection item)
		{
			if (item == null)
				throw ExceptionBuilder.ArgumentNull("item");
			
			// Enumerating the source yields its annotations, through its element collection's
			// object enumerator.
			foreach(XYAnnotation o in item)
				Add(o);
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="Clear()"]/doc/*'/>
		public void Clear()
		{
			elementCollection.Clear();
		}
		
		/// <include file='XmlDoc/Collection.xml' path='XmlDoc/Property[@name="Count"]/doc/*'/> 
		public int Count
		{
			get
			{
				return elementCollection.Count;
			}
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="Contains(XYAnnotation)"]/doc/*'/>
		public bool Contains(XYAnnotation item)
		{
			// The typed Contains returns false for null. The IList version throws instead, because
			// null fails its as cast.
			if (item == null)
			    return false;			
			return elementCollection.Contains(item.Element);
		}
		
		bool IList.Contains(object item)
		{
			XYAnnotation typedItem = item as XYAnnotation;
			if (typedItem == null)
				throw TypeError(item);
			return Contains(typedItem);
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="CopyTo(XYAnnotation[],Int32)"]/doc/*'/>
		public void CopyTo(XYAnnotation[] array, int index)
		{
			// Goes through the ICollection implementation so that the rank and type checks apply
			// to typed arrays too.
			ICollection thisAsCollection = this;
			thisAsCollection.CopyTo(array, index);
		}
		
		void ICollection.CopyTo(System.Array array, int index)
		{
			if (array == null)
				throw ExceptionBuilder.ArgumentNull("array");
			
			// Only arrays with one dimension are accepted.
			if (array.Rank != 1)
				throw ExceptionBuilder.InvalidArgument("array", String.Format("{0} is not a one dimensional array.", "array"));
			
			Type arrayType = array.GetType().GetElementType();
			Type elementType = typeof(XYAnnotation);
			// The array's element type must be able to hold an XYAnnotation. An object[] or
			// XYAnnotation[] passes; a string[] fails with an array type mismatch.
			if (!arrayType.IsAssignableFrom(elementType))
				throw ExceptionBuilder.ArrayTypeMismatch("array");
			
			// The element collection copies each element's Object, the annotation, into the array
			// starting at index.
			elementCollection.CopyObjectTo(array, index);
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="IndexOf(XYAnnotation)"]/doc/*'/>
		public int IndexOf(XYAnnotation item)
		{
			// Null gives -1, the usual not-found result, instead of throwing.
			if (item == null)
			    return -1;			
			return elementCollection.IndexOf(item.Element);
		}
		
		int IList.IndexOf(object item)
		{
			XYAnnotation typedItem = item as XYAnnotation;
			if (typedItem == null)
				throw TypeError(item);
			return IndexOf(typedItem);
		}

		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="Insert(Int32,XYAnnotation)"]/doc/*'/>
		public void Insert(int index, XYAnnotation item)
		{
			if (item == null)
				throw ExceptionBuilder.ArgumentNull("item");
			if (item.IsDisposed)
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			
			// The element collection applies its own index range rules.
			elementCollection.Insert(index, item.Element);
		}
		
		void IList.Insert(int index, object item)
		{
			XYAnnotation typedItem = item as XYAnnotation;
			if (typedItem == null)
				throw TypeError(item);
			
			Insert(index, typedItem);
		}
		
		/// <summary>
		/// The explicit members forward to protected properties, so derived classes can read these
		/// values without them becoming public.
		/// </summary>
		bool ICollection.IsSynchronized
		{
			get
			{
				return IsSynchronized;
			}
		}
		
		/// <include file='XmlDoc/Collection.xml' path='XmlDoc/Property[@name="IsSynchronized"]/doc/*'/>
		protected bool IsSynchronized
		{
			get
			{
				return elementCollection.IsSynchronized;
			}
		}
		
		bool IList.IsFixedSize
		{
			get
			{
				return IsFixedSize;
			}
		}
		
		/// <include file='XmlDoc/Collection.xml' path='XmlDoc/HideProperty[@name="IsFixedSize"]/doc/*'/>
		protected bool IsFixedSize
		{
			get
			{
				return elementCollection.IsFixedSize;
			}
		}

		bool IList.IsReadOnly
		{
			get
			{
				return IsReadOnly;
			}
		}

		/// <include file='XmlDoc/Collection.xml' path='XmlDoc/Property[@name="IsReadOnly"]/doc/*'/>
		protected bool IsReadOnly
		{
			get
			{
				return elementCollection.IsReadOnly;
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
				return SyncRoot;
			}
		}
		
		/// <include file='XmlDoc/Collection.xml' path='XmlDoc/Property[@name="SyncRoot"]/doc/*'/>
		protected object SyncRoot
		{
			get
			{
				return elementCollection.SyncRoot;
			}
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="GetEnumerator"]/doc/*'/>
		public IEnumerator GetEnumerator()
		{
			// The untyped enumerator yields each element's Object, that is, the annotations, not
			// the stored elements.
			return this.elementCollection.GetObjectEnumerator();			
		}
		
		/// <include file='XmlDoc/XYAnnotationCollection.xml' path='XmlDoc/Method[@name="Remove(XYAnnotation)"]/doc/*'/>
		public void Remove(XYAnnotation item)
		{
			// A null item is ignored without error. What happens for an item that isn't in the
			// collection is left to the element collection.
			if (item != null)
    			elementCollection.Remove(item.Element);
		}

		void IList.Remove(object item)
		{
			XYAnnotation typedItem = item as XYAnnotation;
			if (typedItem == null)
				throw TypeError(item);
			Remove(typedItem);
		}

		/// <include file='XmlDoc/Collection.xml' path='XmlDoc/Method[@name="RemoveAt(Int32)"]/doc/*'/>
		public void RemoveAt(int index)
		{
			elementCollection.RemoveAt(index);
		}

		/// <summary>
		/// Builds the exception but does not throw it; each caller throws it itself.
		/// </summary>
		private static Exception TypeError(object item)
		{
			return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(XYAnnotation), item);
		}
		#endregion


	}
}
