/*
 * Wraps one value of a model Element so that changes go through the transaction engine. Writes
 * pass through ConstrainedSetValue and are enlisted via ModelHelpers.SetTransactedProperty, with
 * UndoRedoDelegate as the setter callback. Reads pass through ConstrainedGetValue, which
 * subclasses override to clamp. Optional actions run after a real change and after each undo or
 * redo callback.
 */
using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public class TransactedProperty<T> : ITransactedProperty<T>
    {
        private T _value;
        private readonly Action _setterAction;
        private readonly Action _undoRedoAction;
        private readonly TransactionHints _transactionHints;

        /// <summary>
        /// The shorter constructors fill in null actions and semantic transaction hints.
        /// </summary>
        public TransactedProperty(Element element, String name, T defaultValue)
            : this(element, name, defaultValue, null, null)
        {}

        public TransactedProperty(Element element, String name, T defaultValue, TransactionHints transactionHints)
            : this(element, name, defaultValue, null, null, transactionHints)
        { }

        public TransactedProperty(Element element, String name, T defaultValue, Action setterAction, Action undoRedoAction) :
            this(element, name, defaultValue, setterAction, undoRedoAction, TransactionHints.Semantic)
        { }

        public TransactedProperty(Element element, string name, T defaultValue, Action setterAction, Action undoRedoAction, TransactionHints transactionHints)
        {
            Element = element;
            Name = name;
            DefaultValue = defaultValue;
            _value = defaultValue;
            _setterAction = setterAction;
            _undoRedoAction = undoRedoAction;
            _transactionHints = transactionHints;
        }

        /// <summary>
        /// The default hooks return values unchanged. The read hook sees the stored value; the
        /// write hook sees the incoming one.
        /// </summary>
        protected virtual T ConstrainedGetValue(T newValue) { return newValue; }

        protected virtual T ConstrainedSetValue(T newValue) { return newValue; }

        public virtual T Value 
        { 
            get 
            {   
                return ConstrainedGetValue(_value);
            }
            set 
            {
                value = ConstrainedSetValue(value);
                // Compared with the raw stored value rather than the constrained read, so writing
                // an equal value creates no transaction item and runs no setter action.
                if(!Object.Equals(value, _value))
                {
                    ModelHelpers.SetTransactedProperty(Element, value, Name, ref _value, UndoRedoDelegate, _transactionHints);
                    if(_setterAction != null)
                    {
                        // Runs only after the change is enlisted. It does not run on undo or redo,
                        // which use _undoRedoAction instead.
                        _setterAction();
                    }
                }
            }
        }

        /// <summary>
        /// Given to the transaction recruiter as this property's setter. It writes the field
        /// directly, so no new transaction item is recorded, then notifies observers. The reason
        /// argument is not consulted.
        /// </summary>
        private void UndoRedoDelegate(T value, TransactionItemCallbackReason reason)
        {
            _value = value;
            ModelHelpers.NotifyObservers(Element, Name);
            if(_undoRedoAction != null)
                _undoRedoAction();
        }

        /// <summary>
        /// Only use this during deserialization or something. Do not use
        /// in any other circumstances since it bypasses the transaction engine.
        /// </summary>
        public void SetValueWithoutTransaction(T value)
        {
            // Skips the write constraint, the equality check and the setter action as well as the
            // transaction, but still notifies observers.
            _value = value;
            ModelHelpers.NotifyObservers(Element, Name);
        }

        /// <summary>
        /// The default value for this property.
        /// </summary>
        public T DefaultValue { get; private set; }

        public string Name { get; private set; }

        public Element Element { get; private set; }

        /// <summary>
        /// Non-generic access returns the constrained value, boxed for value types.
        /// </summary>
        object IProperty.Value
        {
            get { return Value; }
        }
    }
}
