using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the data model a PropertySymbolCommand binds its visual's "Value" to. It shows
    // the value the models share for a property (null when they differ), writes a value to every model, in a transaction
    // of its own unless the command starts none, and tells its binding when a model's property changed.

    /// <summary>
    /// The value of one property across a set of models, for the visual of a property-symbol command.
    /// </summary>
    public class PropertySymbolDataModel : INotifyPropertyChanged, IModelObserver
    {
        private static readonly PropertySymbolDataModelCreator _creator = new DefaultCreator();
        private readonly List<Element> _models;
        private readonly HashSet<string> _observedProperties = new HashSet<string>();

        /// <summary>
        /// Gets the creator of the plain data model, which reads and writes the property on the elements themselves.
        /// </summary>
        /// <returns>The creator.</returns>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Creates the data model of a property of models.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        public PropertySymbolDataModel(IEnumerable<Element> models, PropertySymbol property)
        {
            _models = models.ToList();
            Identifier = property;
            foreach (var model in _models)
            {
                model.PropertyChanged += OnModelPropertyChanged;
            }
        }

        /// <summary>
        /// Creates the data model of a property of models, with the name its transactions carry and whether a value the
        /// models refuse (an ArgumentException) is passed over.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        /// <param name="propertyType">The type of the property.</param>
        /// <param name="propertyDisplayName">The name the transactions carry; the property's name when null.</param>
        /// <param name="startTransaction">Whether a value is written in a transaction of the data model's own.</param>
        /// <param name="catchExceptions">Whether a value the models refuse is passed over instead of thrown.</param>
        protected PropertySymbolDataModel(IEnumerable<Element> models, PropertySymbol property, System.Type propertyType, string propertyDisplayName, bool startTransaction, bool catchExceptions)
            : this(models, property)
        {
            _propertyDisplayName = propertyDisplayName;
            _catchExceptions = catchExceptions;
            StartTransaction = startTransaction;
        }

        private readonly string _propertyDisplayName;
        private readonly bool _catchExceptions;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the property the data model stands for.
        /// </summary>
        public PropertySymbol Identifier { get; }

        /// <summary>
        /// Gets or sets whether a value is written in a transaction of the data model's own (the command's StartTransaction).
        /// </summary>
        internal bool StartTransaction { get; set; } = true;

        /// <summary>
        /// Gets or sets the value: the one all the models hold, or null when they differ or there are none. A value set is
        /// written to every model.
        /// </summary>
        public object Value
        {
            get
            {
                var values = _models.Select(GetValueOnOneElement).Distinct().Take(2).ToList();
                return values.Count == 1 ? values[0] : null;
            }
            set
            {
                if (!CanSetValueOnElements(value))
                {
                    RaiseValueChanged();
                    return;
                }
                value = ModifyValueBeforeValueSetOnAllElements(value);
                var transactionManager = StartTransaction ? _models.Select(model => model.TransactionManager).FirstOrDefault(manager => manager != null) : null;
                if (transactionManager == null)
                {
                    _models.ForEach(model => SetValueOnOneElement(model, value));
                }
                else
                {
                    using (var transaction = transactionManager.BeginTransaction("Set " + Identifier.Name, TransactionPurpose.User))
                    {
                        _models.ForEach(model => SetValueOnOneElement(model, value));
                        transaction.Commit();
                    }
                }
                RaiseValueChanged();
            }
        }

        /// <summary>
        /// Gets whether the models hold more than one value of the property.
        /// </summary>
        public bool IsMixed => DistinctValues.Skip(1).Any();

        /// <summary>
        /// Gets the distinct values the models hold.
        /// </summary>
        public IEnumerable<object> DistinctValues => _models.Select(GetValueOnOneElement).Distinct().ToList();

        /// <summary>
        /// Sets a value on every model, in a transaction named after the given property name (a derived class passes a
        /// value its SetValueOnOneElement reads, such as one of a property's parts), then raises the change of Value.
        /// </summary>
        /// <param name="propertyDisplayName">The name the transaction carries.</param>
        /// <param name="value">The value.</param>
        protected void SetValueOnAllElementsAndNotify(string propertyDisplayName, object value)
        {
            value = ModifyValueBeforeValueSetOnAllElements(value);
            var transactionManager = StartTransaction ? _models.Select(model => model.TransactionManager).FirstOrDefault(manager => manager != null) : null;
            try
            {
                if (transactionManager == null)
                {
                    _models.ForEach(model => SetValueOnOneElement(model, value));
                }
                else
                {
                    using (var transaction = transactionManager.BeginTransaction("Changed " + (propertyDisplayName ?? _propertyDisplayName ?? Identifier.Name), TransactionPurpose.User))
                    {
                        _models.ForEach(model => SetValueOnOneElement(model, value));
                        transaction.Commit();
                    }
                }
            }
            catch (System.ArgumentException) when (_catchExceptions)
            {
            }
            RaiseValueChanged();
        }

        /// <summary>Gets the models whose property the data model shows.</summary>
        protected IEnumerable<Element> Models => _models;

        /// <summary>
        /// Gets whether a value may be set on the models (362's limits refuse a minimum above a maximum); a refused value
        /// is not set, and the value held is shown again. Any value by default.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Whether it may be set.</returns>
        protected virtual bool CanSetValueOnElements(object value)
        {
            return true;
        }

        /// <summary>
        /// Gives the value set on the models for the value asked for (362's intervals coerce infinities); the value itself
        /// by default.
        /// </summary>
        /// <param name="value">The value asked for.</param>
        /// <returns>The value set.</returns>
        protected virtual object ModifyValueBeforeValueSetOnAllElements(object value)
        {
            return value;
        }

        /// <summary>
        /// Writes the value to one model; by default the element's own value of the property.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="value">The value.</param>
        protected virtual void SetValueOnOneElement(Element model, object value)
        {
            model.SetPropertyValue(Identifier, value);
        }

        /// <summary>
        /// Reads the value of one model; by default the element's own value of the property.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The value.</returns>
        protected virtual object GetValueOnOneElement(Element model)
        {
            return model.GetPropertyValue(Identifier);
        }

        /// <summary>
        /// Raises a property change of the data model.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void RaiseValueChanged()
        {
            RaisePropertyChanged(nameof(Value));
            RaisePropertiesChangedCore();
        }

        /// <summary>
        /// A derived class can override this and raise property changes of the properties it reads from the value,
        /// after the change of Value (362's arc sweep raises its start and sweep angles).
        /// </summary>
        protected virtual void RaisePropertiesChangedCore()
        {
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Identifier.Name || _observedProperties.Contains(e.PropertyName))
            {
                RaiseValueChanged();
            }
        }

        /// <summary>
        /// Adds a property of the models whose change changes the value shown too (a value the model caches from it).
        /// </summary>
        /// <param name="propertyName">The name of the models' property.</param>
        protected void AddObservedProperty(string propertyName)
        {
            _observedProperties.Add(propertyName);
        }

        /// <summary>
        /// Called when a property of a model changed (by the default-value and buffer-size providers the data model
        /// registers with): the value shown is refreshed when it is the data model's property or an observed one.
        /// </summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="transactionItem">The item that made the change.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName == Identifier.Name || _observedProperties.Contains(propertyName))
            {
                RaiseValueChanged();
            }
        }

        /// <inheritdoc />
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual bool ModelDetached(Element modelElement)
        {
            return false;
        }

        private sealed class DefaultCreator : PropertySymbolDataModelCreator
        {
            protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, System.Type propertyType, bool startTransaction)
            {
                return new PropertySymbolDataModel(models, property);
            }
        }
    }
}
