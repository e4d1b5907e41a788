/*
 * Exposes a list of XYCursor objects on top of a ControlElementCollection that stores each
 * cursor's Element rather than the cursor itself. The methods that add or replace items (Add,
 * Insert and the indexer setter) reject null and disposed cursors and pass cursor.Element down.
 * Reads cast each stored element's Object back to XYCursor. The non-generic IList members convert
 * their argument with 'as', throw for anything that is not an XYCursor, and then forward to the
 * typed members, so the checks live in one place. Count, Clear, RemoveAt, enumeration and the size
 * and synchronization flags all defer to the wrapped collection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <include file='XYCursorCollection.xml' path='docs/componentmodel/*'/>
    [DebuggerDisplay("\\{Count={Count}}")]
    // This is flagged non-browsable so users will need to modify their .bindings file in order to create data-bindings for cursors.
    [ListBindable(false)]
    [Editor("NationalInstruments.UI.Internal.Design.XYCursorCollectionEditor, NationalInstruments.UI.Design, Version="+NationalInstruments.ProductVersion.NetVersion+", Culture=neutral, PublicKeyToken="+AssemblyRef.NationalInstrumentsPublicKey, typeof(UITypeEditor))]
    public class XYCursorCollection : IList
    {
        #region constructors and proptypes
        // Designer use only - so the correct strongly-named instance can go to the editor.
        [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = AssemblyRef.StrongNameKey)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XYCursorCollection(ControlElementCollection item)
        {
            // The given collection is kept by reference and not copied, so this wrapper and any
            // other holder of that ControlElementCollection see the same contents.
            this.baseCollection = item;
        }

        /// <summary>Constructs a new instance of the <seealso cref="XYCursorCollection"/> class.</summary>
        public XYCursorCollection()
        {
            // Each of the other public constructors chains here, so they always start from a new,
            // empty backing collection.
            this.baseCollection = new ControlElementCollection();
        }

        /// <summary>Constructs a new instance of the <seealso cref="XYCursorCollection"/> class.</summary>
        /// <param name="item">A collection of cursors to initialize this collection from.</param>
        public XYCursorCollection(XYCursor[] item)
            : this()
        {
            // Cursors are added one at a time through Add. A null or disposed element therefore
            // throws partway through and leaves the cursors before it in this collection, while a
            // null array throws before anything is added.
            this.AddRange(item);
        }

        /// <summary>Constructs a new instance of the <seealso cref="XYCursorCollection"/> class.</summary>
        /// <param name="item">A collection of cursors to initialize this collection from.</param>
        public XYCursorCollection(XYCursorCollection item)
            : this()
        {
            // Enumerates the source and adds each cursor through Add, with the same null and
            // disposed checks as the array overload.
            this.AddRange(item);
        }

        #endregion constructors and proptypes

        /// <summary>Returns a string that represents the current object.</summary>
        public override string ToString()
        {
            // For example, a collection holding three cursors yields "XYCursorCollection:
            // Count=3"; GetType makes a derived class report its own name.
            return String.Format(CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, this.Count);
        }

        #region ICollection<XYCursor> Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_Item_Index_Get"]/*'/>
        public XYCursor this[int index]
        {
            // The stored item is the cursor's Element, so the cursor is recovered through its
            // Object. The cast throws InvalidCastException if the wrapped collection holds an
            // element whose Object is not an XYCursor, for example one supplied through the
            // ControlElementCollection constructor.
            get { return (XYCursor)this.baseCollection[index].Object; }
            set
            {
                // Null is rejected before the disposed check, which would otherwise dereference
                // it.
                if (null == value)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                // A disposed cursor is refused, so the collection only gains live cursors. The
                // index range is not checked here; the index goes straight to the wrapped
                // collection.
                if (value.IsDisposed)
                {
                    throw NationalInstruments.UI.Internal.ExceptionBuilder.CollectionCanNotTakeDisposedObjects(value);
                }
                this.baseCollection[index] = value.Element;
            }
        }

        #endregion ICollection<XYCursor> Members

        #region IList Members
        object IList.this[int index]
        {
            get { return this[index]; }
            set
            {
                // 'as' yields null both for a null value and for a value of another type, so both
                // cases raise the same type-not-supported error rather than ArgumentNull.
                XYCursor typed = value as XYCursor;
                if (null == typed)
                {
                    throw TypedCollectionDoesNotSupportType(value);
                }
                this[index] = typed;
            }
        }
        #endregion IList Members

        #region ICollection<T> Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_Add"]/*'/>
        public int Add(XYCursor item)
        {
            if (null == item)
            {
                throw ExceptionBuilderBase.ArgumentNull("item");
            }
            if (item.IsDisposed)
            {
                throw NationalInstruments.UI.Internal.ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
            }
            return this.baseCollection.Add(item.Element);
        }
        #endregion ICollection<T> Members

        #region IList Members
        /// <summary>
        /// Returns whatever index the wrapped collection's Add reports, reached through the typed
        /// Add.
        /// </summary>
        int IList.Add(object item)
        {
            XYCursor typed = item as XYCursor;
            if (null == typed)
            {
                throw TypedCollectionDoesNotSupportType(item);
            }
            return this.Add(typed);
        }
        #endregion IList Members

        #region ICollection<T> Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_AddRange_Array"]/*'/>
        public void AddRange(XYCursor[] item)
        {
            if (null == item)
            {
                throw ExceptionBuilderBase.ArgumentNull("item");
            }
            foreach (XYCursor cur in item)
            {
                this.Add(cur);
            }
        }

        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_AddRange_CursorCollection"]/*'/>
        public void AddRange(XYCursorCollection item)
        {
            if (null == item)
            {
                throw ExceptionBuilderBase.ArgumentNull("item");
            }
            foreach (XYCursor cur in item)
            {
                this.Add(cur);
            }
        }
        #endregion ICollection<T> Members

        #region ICollection<T> Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_Clear"]/*'/>
        public void Clear()
        {
            this.baseCollection.Clear();
        }

        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_Count_Get"]/*'/>
        public int Count
        {
            get { return this.baseCollection.Count; }
        }

        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_Contains"]/*'/>
        public bool Contains(XYCursor item)
        {
            // Null gives false instead of throwing, unlike the IList overload, which throws for
            // null.
            if (null == item)
            {
                return false;
            }
            return this.baseCollection.Contains(item.Element);
        }
        #endregion ICollection<T> Members

        #region IList Members
        bool IList.Contains(object item)
        {
            // Unlike the typed Contains, a null or wrongly typed argument throws here rather than
            // returning false.
            XYCursor typed = item as XYCursor;
            if (null == typed)
            {
                throw TypedCollectionDoesNotSupportType(item);
            }
            return this.Contains(typed);
        }
        #endregion IList Members

        #region ICollection Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_CopyTo_Outer"]/*'/>
        public void CopyTo(XYCursor[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }

        /// <summary>
        /// The checks run in order: null array, then a rank other than one, then element type. The
        /// element type only has to accept XYCursor, so an XYCursor[] or object[] passes while a
        /// string[] throws ArrayTypeMismatch. This method does not check the index or the remaining
        /// capacity itself.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            if (null == array)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }
            if (1 != array.Rank)
            {
                throw ExceptionBuilderBase.InvalidArgument("array", String.Format("{0} is not a one dimensional array.", "array"));
            }
            if (!array.GetType().GetElementType().IsAssignableFrom(typeof(XYCursor)))
            {
                throw NationalInstruments.UI.Internal.ExceptionBuilder.ArrayTypeMismatch("array");
            }
            this.baseCollection.CopyObjectTo(array, index);
        }
        #endregion ICollection Members

        #region IList Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_IndexOf"]/*'/>
        public int IndexOf(XYCursor item)
        {
            // Null gives -1, the same as a cursor that is not present; the IList overload throws
            // for null instead.
            if (null == item)
            {
                return -1;
            }
            return this.baseCollection.IndexOf(item.Element);
        }

        int IList.IndexOf(object item)
        {
            XYCursor typed = item as XYCursor;
            if (null == typed)
            {
                throw TypedCollectionDoesNotSupportType(item);
            }
            return this.IndexOf(typed);
        }

        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_Insert"]/*'/>
        public void Insert(int index, XYCursor item)
        {
            if (null == item)
            {
                throw ExceptionBuilderBase.ArgumentNull("item");
            }
            if (item.IsDisposed)
            {
                throw NationalInstruments.UI.Internal.ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
            }
            // Index bounds are not checked here; the index is passed unchanged to the wrapped
            // collection's Insert.
            this.baseCollection.Insert(index, item.Element);
        }

        void IList.Insert(int index, object item)
        {
            XYCursor typed = item as XYCursor;
            if (null == typed)
            {
                throw TypedCollectionDoesNotSupportType(item);
            }
            this.Insert(index, typed);
        }
        #endregion IList Members

        #region ICollection Members
        /// <summary>
        /// The explicit interface members route to the protected properties, which forward to the
        /// wrapped collection, so derived classes can read these flags without casting to the
        /// interface.
        /// </summary>
        bool ICollection.IsSynchronized { get { return IsSynchronized; } }

        /// <summary>
        /// Gets a value indicatiing whether this instance is synchronized.
        /// </summary>
        protected bool IsSynchronized { get { return this.baseCollection.IsSynchronized; } }
        #endregion ICollection Members

        #region IList Members
        bool IList.IsFixedSize { get { return IsFixedSize; } }

        /// <summary>
        /// Gets a value indicatiing whether this instance is fixed size.
        /// </summary>
        protected bool IsFixedSize { get { return this.baseCollection.IsFixedSize; } }

        bool IList.IsReadOnly { get { return IsReadOnly; } }

        /// <summary>
        /// Gets a value indicatiing whether this instance is read only.
        /// </summary>
        protected bool IsReadOnly { get { return this.baseCollection.IsReadOnly; } }
        #endregion IList Members

        #region ICollection Members
        /// <summary>
        /// This returns the wrapped collection's own SyncRoot, so a lock taken through any wrapper
        /// sharing that collection uses the same object.
        /// </summary>
        object ICollection.SyncRoot { get { return this.SyncRoot; } }

        /// <summary>
        /// Gets the sync root object.
        /// </summary>
        protected object SyncRoot { get { return this.baseCollection.SyncRoot; } }
        #endregion ICollection Members

        #region IEnumerable<T> Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_GetEnumerator"]/*'/>
        public IEnumerator GetEnumerator()
        {
            // The enumerator comes from the wrapped collection and yields items typed as object;
            // AddRange(XYCursorCollection) relies on its foreach to cast each one to XYCursor.
            return this.baseCollection.GetObjectEnumerator();
        }
        #endregion IEnumerable<T> Members

        #region ICollection<T> Members
        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_Remove"]/*'/>
        public void Remove(XYCursor item)
        {
            // Null is silently ignored, whereas the IList overload throws for null.
            if (null != item)
            {
                this.baseCollection.Remove(item.Element);
            }
        }
        #endregion ICollection<T> Members

        #region IList Members
        void IList.Remove(object item)
        {
            XYCursor typed = item as XYCursor;
            if (null == typed)
            {
                throw TypedCollectionDoesNotSupportType(item);
            }
            this.Remove(typed);
        }

        /// <include file='XYCursorCollection.xml' path='docs/comment[@name="CursorCollection_RemoveAt"]/*'/>
        public void RemoveAt(int index)
        {
            // No cursor checks apply here; the index goes straight to the wrapped collection.
            this.baseCollection.RemoveAt(index);
        }
        #endregion IList Members

        /// <summary>
        /// Builds the single error that every IList member raises for values that are not XYCursor
        /// instances, including null.
        /// </summary>
        private static Exception TypedCollectionDoesNotSupportType(object value)
        {
            return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(XYCursor), value);
        }

        /// <summary>
        /// Holds cursor Elements, not cursors. Every member reads or changes it, and it is only
        /// assigned in the constructors.
        /// </summary>
        private ControlElementCollection baseCollection;
    }
}
