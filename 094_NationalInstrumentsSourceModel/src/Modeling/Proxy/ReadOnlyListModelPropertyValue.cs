/*
 * Exposes a read-only model list as a collection property value for property editing. It
 * subscribes to the source list through CollectionChangedEventManager, so the list holds no strong
 * reference to it. Each single-item change becomes an event carrying objects from the list, which
 * is forwarded to its ListModelPropertyValueCollection. Edits do not go through IList: replace,
 * remove and add call the IPropertyEdit target inside an edit context, committed on success and
 * rolled back on failure. Setting the whole value throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <remarks>
    /// This class is a slighly hacked version of ListModelProperty and ListModelPropertyValue, because those
    /// classes depend on IList to read values from the list, and IList will throw an exception for 
    /// Read Only list properties, such as Resources. Additionally, the Write interface
    /// assumes that it can write core model operations back to the model directly, which is not always
    /// what is wanted. Also, we're giving up use of the Property Describer to avoid worrying about other
    /// issues.
    /// </remarks>
    public class ReadOnlyListModelPropertyValue : PropertyValue, IWeakEventListener
    {
        readonly IPropertyEdit _target;
        readonly ListModelPropertyValueCollection _propertyValues;
        readonly ListModelElement _sourceList;
        readonly PropertyValueSource _valueSource;

        public ReadOnlyListModelPropertyValue(IPropertyEdit target, PropertyEntry parent, ListModelElement sourceList, PropertyValueSource valueSource)
            : base(parent)
        {
            _target = target;
            _propertyValues = new ListModelPropertyValueCollection(this);
            _sourceList = sourceList;
            _valueSource = valueSource;
            CollectionChangedEventManager.AddListener(_sourceList, this);
        }
        
        void OnSourceListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventArgs args;
            // Replace and Add read the new item from a fresh snapshot of the list at
            // NewStartingIndex, while Remove and Replace take the old item's ProxiedObject from
            // OldItems[0]. Only the first changed item is reported, and Move throws
            // NotSupportedException.
            if (e.Action == NotifyCollectionChangedAction.Reset)
                args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            else if (e.Action == NotifyCollectionChangedAction.Replace)
                args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, Values[e.NewStartingIndex], ((XamlElement)e.OldItems[0]).ProxiedObject, e.NewStartingIndex);
            else if (e.Action == NotifyCollectionChangedAction.Add)
                args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, Values[e.NewStartingIndex], e.NewStartingIndex);
            else if (e.Action == NotifyCollectionChangedAction.Remove)
                args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, ((XamlElement)e.OldItems[0]).ProxiedObject, e.OldStartingIndex);
            else
                throw new NotSupportedException();
                
            _propertyValues.ForwardCollectionChange(args);
        }

        protected override object GetValueCore()
        {
            // The value is the collection itself, typed as an enumerable.
            return _propertyValues.AsEnumerable();
        }

        protected override void SetValueCore(object value)
        {
            throw new System.InvalidOperationException();
        }

        public override bool IsMixed
        {
            get { return false; }
        }

        public override PropertyValueSource PropertyValueSource
        {
            get { return _valueSource; }
        }

        public override bool IsCollection
        {
            get { return true; }
        }

        public override PropertyValueCollection Collection
        {
            get { return _propertyValues; }
        }

        internal void ReplaceElement(object value, int index)
        {
            // Each edit opens an edit context and commits after the target call. On any exception
            // it rolls back and rethrows with the original stack.
            IPropertyEditContext transaction = BeginEdit();
            try
            {
                _target.ReplaceElement(Parent, index, value);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        internal void RemoveAt(int index)
        {
            IPropertyEditContext transaction = BeginEdit();
            try
            {
                _target.RemoveElement(Parent, index);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        internal void AddElement(object value)
        {
            IPropertyEditContext transaction = BeginEdit();
            try
            {
                // Appends at the current count, so with three items the new one goes to index 3.
                _target.InsertElement(Parent, Values.Count, value);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        IPropertyEditContext BeginEdit()
        {
            IPropertyEditContext transaction = _target.GetPropertyEditContext();
            transaction.BeginEdit();
            return transaction;
        }

        internal IList Values
        {
            // Builds a new list from the source enumerator on every access, so each read walks the
            // whole list.
            get { return _sourceList.ObjectEnumerator.ToList(); }
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager))
            {
                // Only CollectionChangedEventManager deliveries are handled; returning false tells
                // the caller the event was not for this listener.
                OnSourceListCollectionChanged(this, (NotifyCollectionChangedEventArgs)(object)e);
                return true;
            }
            return false;
        }
    }
}
