using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// This class helps Ribbon tabs to have a data model for a given property that supports multiple selection of many types.
    /// It supports setting a property value on all selected elements (this work is completely divorced from the UI,
    /// as it derives its behavior simply by virtue of being given a set of selected elements and a property identifier).
    /// </summary>
    public class PropertyIdentifierDataModel : INotifyPropertyChanged, IWeakEventListener
    {
        private readonly PropertyIdentifier _identifier;
        private readonly string _propertyDisplayName;
        private object _computedValue;
        private HashSet<object> _distinctValues;
        private bool _isMixed;
        private bool _valuesDirty;
        private bool _inUpdate;
        private Type _propertyType;
        private bool _startTransaction;
        private bool _catchExceptions;
        private bool _dirtyingTransaction;
        /// <summary>
        /// A single shared instance: GetCreator always returns it. It builds plain data models
        /// whose transaction and exception-catching flags both follow startTransaction.
        /// </summary>
        private static readonly PropertyIdentifierDataModelCreator _creator = new InnerPropertyIdentifierDataModelCreator();

        private class InnerPropertyIdentifierDataModelCreator : PropertyIdentifierDataModelCreator
        {
            protected override PropertyIdentifierDataModel ConstructDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, bool startTransaction)
            {
                // startTransaction is passed for both startTransactions and catchExceptions. A
                // model created with false therefore also rethrows ArgumentException from its
                // setters.
                return new PropertyIdentifierDataModel(models, property, propertyType, null, startTransaction, startTransaction);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyIdentifierDataModel"/> class.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property to edit.</param>
        protected PropertyIdentifierDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property)
            : this(models, property, null, null, true, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyIdentifierDataModel"/> class.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">Property to edit.</param>
        /// <param name="propertyType">Type of the property.</param>
        /// <param name="propertyDisplayName">Display name of the property.</param>
        protected PropertyIdentifierDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, string propertyDisplayName)
            : this(models, property, propertyType, propertyDisplayName, true, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyIdentifierDataModel" /> class.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">Property to edit.</param>
        /// <param name="propertyType">Type of the property.</param>
        /// <param name="propertyDisplayName">Display name of the property.</param>
        /// <param name="startTransactions">if set to <c>true</c> [start transactions].</param>
        /// <param name="catchExceptions">if set to <c>true</c> [catch exceptions].</param>
        protected PropertyIdentifierDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, string propertyDisplayName, bool startTransactions, bool catchExceptions)
        {
            _startTransaction = startTransactions;
            _catchExceptions = catchExceptions;
            Models = models;
            _identifier = property;

            _propertyType = propertyType;
            // Without a display name, the identifier's string form is used in the "Changed ..."
            // transaction name. propertyType may still be null when the two-argument constructor
            // is used.
            _propertyDisplayName = propertyDisplayName ?? property.ToString();

            // Start dirty so the first read of IsMixed, Value or DistinctValues reads the models.
            _valuesDirty = true;
            _dirtyingTransaction = true;

            // Listeners are filtered by property name and go through a weak event manager, so the
            // elements do not keep this object alive. Models is enumerated again on every update
            // and set, so a lazy sequence is re-evaluated each time.
            RegisterForChanges();
        }

        private void RegisterForChanges()
        {
            foreach (var model in Models)
            {
                PropertyChangedEventManager.AddListener(model, this, _identifier.Name);
            }
        }

        public Type PropertyType
        {
            get { return _propertyType; }
        }

        public PropertyIdentifier Identifier
        {
            get { return _identifier; }
        }

        /// <summary>
        /// Implements the dirtying/non-dirtying behavior for the default transactions used by this object.
        /// When set to false, the transactions started for every set use the UserNonDirtying purpose
        /// instead of the User purpose.
        /// </summary>
        public bool DirtyingTransaction
        {
            get { return _dirtyingTransaction; }
            set { _dirtyingTransaction = value; }
        }

        /// <summary>
        /// Occurs when one of the properties provided to the constructor changes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copy to a local so that an unsubscribe between the null check and the call cannot
            // cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region IsMixed
        // IsMixed is shown when any one or more of the following occur:
        // - any two models have different underlying property value
        // - any models do not have the underlying property
        // It is hidden when both of the following occur:
        //  - all models have a valid property
        //  - all models have the same property value.
        public bool IsMixed
        {
            get
            {
                UpdatePropertyValueIfNeeded();
                return _isMixed;
            }
        }
        #endregion

        #region Value
        public object Value
        {
            get
            {
                UpdatePropertyValueIfNeeded();
                return _computedValue;
            }
            set
            {
                // While mixed, the value is always written, even when it equals the null computed
                // value. Otherwise an equal value is skipped, so no transaction is recorded.
                if (IsMixed || !Object.Equals(value, Value))
                {
                    SetValueOnAllElementsAndNotify(value);
                }
            }
        }
        #endregion

        #region DistinctValues
        public IEnumerable<object> DistinctValues
        {
            get
            {
                UpdatePropertyValueIfNeeded();
                return _distinctValues;
            }
        }
        #endregion

        private void RaisePropertiesChanged()
        {
            RaisePropertyChanged("IsMixed");
            RaisePropertyChanged("Value");
            RaisePropertyChanged("DistinctValues");
            RaisePropertiesChangedCore();
        }

        /// <summary>
        /// A derived class can override this and raise property changed event notifications on any
        /// properties in addition to IsMixed, Value and DistinctValues.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        protected virtual void RaisePropertiesChangedCore()
        {
        }

        /// <summary>
        /// Sets the given Value on every model given.
        /// </summary>
        /// <param name="value">The value to set.</param>
        protected void SetValueOnAllElementsAndNotify(object value)
        {
            SetValueOnAllElementsAndNotify(_propertyDisplayName, value);
        }

        /// <summary>
        /// Sets the given Value on every model given, starting a transaction with
        /// the given property display name.
        /// </summary>
        /// <param name="propertyDisplayName">The property display name to use in the transaction name.</param>
        /// <param name="value">The value to set.</param>
        protected void SetValueOnAllElementsAndNotify(string propertyDisplayName, object value)
        {
            // The hook runs before any flag or transaction changes, so an exception from it leaves
            // the state untouched.
            value = ModifyValueBeforeValueSetOnAllElements(value);

            // _inUpdate makes ReceiveWeakEvent ignore the change each element reports while it is
            // being set. Only one notification is then raised at the end, not one per element.
            // _valuesDirty forces the next read to recompute from the models.
            _inUpdate = true;
            _valuesDirty = true;
            try
            {
                // The first non-null transaction manager among the models is used for all of them.
                // If none has one, nothing is set, but notifications are still raised below.
                var manager = Models.Select(m => m.TransactionManager).WhereNotNull().FirstOrDefault();
                // User propagated the property, so set the value on the underlying model and raise property change.
                if (manager != null)
                {
                    if (_startTransaction)
                    {
                        if (DirtyingTransaction)
                        {
                            using (var transaction = manager.BeginTransaction("Changed " + propertyDisplayName, TransactionPurpose.User))
                            {
                                SetValueOnAllElementsCore(value);
                                // Commit is reached only when every element was set without
                                // throwing.
                                transaction.Commit();
                            }
                        }
                        else
                        {
                            using (var transaction = manager.BeginTransaction("Changed " + propertyDisplayName, TransactionPurpose.UserNonDirtying))
                            {
                                SetValueOnAllElementsCore(value);
                                transaction.Commit();
                            }
                        }
                    }
                    else
                    {
                        // Without _startTransaction a transaction is still opened, under a fixed
                        // name and always with User purpose, whatever DirtyingTransaction says.
                        using (var transaction = manager.BeginTransaction("setting value", TransactionPurpose.User))
                        {
                            SetValueOnAllElementsCore(value);
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                // throw if this is not allowed - this is a development time error by the derived class
                if (!_catchExceptions)
                {
                    // With _catchExceptions an ArgumentException is swallowed and notifications
                    // still follow. Other exception types always propagate and skip
                    // RaisePropertiesChanged.
                    throw;
                }
            }
            finally
            {
                // Cleared in finally so that a thrown exception does not leave later outside
                // changes ignored.
                _inUpdate = false;
            }

            RaisePropertiesChanged();
        }

        private void SetValueOnAllElementsCore(object value)
        {
            foreach (var model in Models)
            {
                SetValueOnOneElement(model, value);
            }
        }

        /// <summary>
        /// A derived class can override this and can thus provide intimate knowledge of the underlying proxy properties.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="value">The value.</param>
        protected virtual void SetValueOnOneElement(XamlElement model, object value)
        {
            model.SetValueProperty(_identifier, value);
        }

        /// <summary>
        /// A derived class can override this and can thus provide intimate knowledge of the underlying proxy properties.
        /// </summary>
        /// <param name="model">The model.</param>
        protected virtual object GetValueOnOneElement(XamlElement model)
        {
            return model.GetValueProperty(_identifier);
        }

        /// <summary>
        /// Derived classes can modify the value before it gets passed to any SetValue operations.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Return the new value that should be set.</returns>
        protected virtual object ModifyValueBeforeValueSetOnAllElements(object value)
        {
            return value;
        }

        protected void UpdatePropertyValueIfNeeded()
        {
            if (_valuesDirty)
            {
                // Keeps the last model's value; it is only used when every model returned the same
                // value.
                object underlyingValue = null;
                _distinctValues = new HashSet<object>();
                foreach (var model in Models)
                {
                    underlyingValue = GetValueOnOneElement(model);

                    _distinctValues.Add(underlyingValue);
                }

                // Values {3, 3, 3} give one distinct value, so not mixed and Value is 3. {3, 4} is
                // mixed and Value is null. No models gives a count of 0, which also counts as
                // mixed. Equality follows Equals, so equal boxed values count once, and null
                // counts as a value.
                _isMixed = _distinctValues.Count != 1;
                _computedValue = _isMixed ? null : underlyingValue;

                // _valuesDirty is still true here, so an override that reads IsMixed, Value or
                // DistinctValues would start this recomputation again.
                UpdatePropertyValueIfNeededCore();

                _valuesDirty = false;
            }
        }

        /// <summary>
        /// Allows derived classes to update their values if needed.
        /// </summary>
        protected virtual void UpdatePropertyValueIfNeededCore()
        {
        }

        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var ce = (PropertyChangedEventArgs)e;
                // Changes this object makes itself are ignored while _inUpdate is set;
                // SetValueOnAllElementsAndNotify raises its own notification afterwards.
                if (ce.PropertyName == _identifier.Name && !_inUpdate)
                {
                    _valuesDirty = true;
                    RaisePropertiesChanged();
                }
                // Reports handled for every property-change event, including ignored ones. false
                // tells any other manager the event was not handled.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the creator that attempts to create data models for ribbon tabs.
        /// </summary>
        /// <returns>Returns the PropertyIdentifierDataModelCreator</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public static PropertyIdentifierDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Set only in the constructor, which registers listeners once for these elements.
        /// </summary>
        public IEnumerable<XamlElement> Models { get; private set; }
    }
}
