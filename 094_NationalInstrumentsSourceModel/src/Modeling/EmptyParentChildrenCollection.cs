using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// An empty children collection. This is like a read-only sharedinstance.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    internal class EmptyParentChildrenCollection : IParentChildCollection<Element>
    {        
        /// <summary>
        /// Backing sequence for both GetEnumerator overloads, fixed to an empty sequence at
        /// construction.
        /// </summary>
        private IEnumerable<Element> _enumerable;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public EmptyParentChildrenCollection()
        {
            _enumerable = Enumerable.Empty<Element>();
        }

        #region INotifyCollectionChanged Members
        /// <inheritdoc/>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Raises the <see cref="CollectionChanged"/> event.
        /// </summary>
        public void InvokeCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The collection never raises this event itself. It fires only when a caller invokes
            // this method with its own arguments, and does nothing when there are no subscribers.
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        }
        #endregion

        #region IParentChildCollection Members

        /// <inheritdoc/>
        public bool IsAlias(Element item)
        {
            return false;
        }

        /// <inheritdoc/>
        public bool IsChild(Element item)
        {
            return false;
        }

        /// <inheritdoc/>
        public void AddAlias(Element item)
        {
            // Alias changes throw instead of being ignored, unlike Clear and Remove.
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void RemoveAlias(Element item)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region IList<Element> Members

        /// <inheritdoc/>
        public int IndexOf(Element item)
        {
            // -1 is the conventional not-found result, and every item is not found here.
            return -1;
        }

        /// <inheritdoc/>
        public void Insert(int index, Element item)
        {
            // With Count always 0, every index is out of range, including 0. The same holds for
            // RemoveAt and both indexer accessors.
            throw new ArgumentOutOfRangeException("index");
        }

        /// <inheritdoc/>
        public void RemoveAt(int index)
        {
            throw new ArgumentOutOfRangeException("index");
        }

        /// <inheritdoc/>
        public Element this[int index]
        {
            get
            {
                throw new ArgumentOutOfRangeException("index");
            }
            set
            {
                throw new ArgumentOutOfRangeException("index");
            }
        }
        #endregion

        #region ICollection<Element> Members
        
        /// <inheritdoc/>
        public void Add(Element item)
        {
            // Add throws NotImplementedException, whereas Remove returns false and Clear does
            // nothing.
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void Clear()
        {
            //Do nothing.
        }

        /// <inheritdoc/>
        public bool Contains(Element item)
        {
            return false;
        }

        /// <inheritdoc/>
        public void CopyTo(Element[] array, int arrayIndex)
        {
            //Do nothing.
        }

        /// <inheritdoc/>
        public int Count
        {
            // Always 0, consistent with the empty enumeration and the -1 from IndexOf.
            get { return 0; }
        }

        /// <inheritdoc/>
        public bool IsReadOnly
        {
            // Reports read-only even though Clear, CopyTo and Remove do not throw.
            get { return true; }
        }

        /// <inheritdoc/>
        public bool Remove(Element item)
        {
            return false;
        }
        #endregion

        #region IEnumerable<Element> Members

        /// <inheritdoc/>
        public IEnumerator<Element> GetEnumerator()
        {
            // Yields no elements, because _enumerable is the empty sequence assigned in the
            // constructor.
            return _enumerable.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _enumerable.GetEnumerator();
        }
        #endregion
    }
}
