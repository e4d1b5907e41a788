using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of every panel element (controls, labels, clusters, menus, layouts): its properties are held as
    /// <see cref="PropertyExpression"/>s, one a property symbol, set and cleared through the model's transactions (so
    /// that they are undone and redone, and their change is notified when the transaction commits).
    /// </summary>
    public abstract partial class UIModel : Content
    {
        /// <summary>The name the model's name is made from (its panel makes it unique).</summary>
        public static readonly PropertySymbol BaseNameSymbol = ExposePropertySymbol<UIModel>("BaseName", null, PropertySerializers.StringSerializer);

        /// <summary>A name the model goes by for a while (as it is replaced or edited), before its base name; not written.</summary>
        public static readonly PropertySymbol TransientNameSymbol = ExposeNonPersistedPropertySymbol<UIModel>("TransientName", null);

        /// <summary>The control design (render data) of this model's own, as XML, written with the model.</summary>
        public static readonly PropertySymbol LocalControlDesignXmlSymbol = ExposePropertySymbol<UIModel>("LocalControlDesignXml", null, PropertySerializers.StringSerializer);

        private readonly Dictionary<PropertySymbol, PropertyExpression> _propertyExpressions = new Dictionary<PropertySymbol, PropertyExpression>();
        private readonly List<PropertySymbol> _setSymbols = new List<PropertySymbol>();
        private IList<IDiagramEvent> _diagramEvents;
        private OwnerComponentCollection _components;

        /// <summary>
        /// Gets the components of the model (a graph's axes, a theme's values, a container's controls): every panel
        /// model can own components, which its typed views (<see cref="OwnerComponentSubsetCollection{T}"/>) split by
        /// type.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Exposes a property of a panel model type, held as an expression by the model.
        /// </summary>
        /// <typeparam name="T">The model type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="serializer">Writes and reads the values; by default chosen from the default value's type.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposePropertySymbol<T>(string name, object defaultValue = null, IElementPropertySerializer serializer = null)
            where T : UIModel
        {
            return new UIModelPropertySymbol(name, typeof(T), defaultValue, serializer, PropertySymbolAttributes.None, null);
        }

        /// <summary>
        /// Exposes a property of a panel model type that is not written with the model.
        /// </summary>
        /// <typeparam name="T">The model type.</typeparam>
        /// <param name="name">The name of the property.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeNonPersistedPropertySymbol<T>(string name, object defaultValue = null)
            where T : UIModel
        {
            return new UIModelPropertySymbol(name, typeof(T), defaultValue, null, PropertySymbolAttributes.DoNotPersist, null);
        }

        /// <summary>
        /// Exposes a property whose immediate value is mirrored into a field of the model, for fast reads.
        /// </summary>
        /// <typeparam name="T">The model type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="defaultValue">The default value (the field's start value).</param>
        /// <param name="getter">Reads the field (the model reads the value from its expression).</param>
        /// <param name="setter">Writes the field.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeFieldPropertySymbol<T>(string name, object defaultValue, Func<T, object> getter, Action<T, object> setter)
            where T : UIModel
        {
            return new UIModelPropertySymbol(name, typeof(T), defaultValue, null, PropertySymbolAttributes.None, (m, v) => setter((T)m, v));
        }

        /// <summary>
        /// Exposes a field-backed property that is written with the model.
        /// </summary>
        /// <typeparam name="T">The model type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="getter">Reads the field (the model reads the value from its expression).</param>
        /// <param name="setter">Writes the field.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeFieldSerializablePropertySymbol<T>(string name, object defaultValue, Func<T, object> getter, Action<T, object> setter)
            where T : UIModel
        {
            return ExposeFieldPropertySymbol(name, defaultValue, getter, setter);
        }

        /// <summary>
        /// Exposes a field-backed property that is not written with the model.
        /// </summary>
        /// <typeparam name="T">The model type.</typeparam>
        /// <param name="name">The name of the property.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="getter">Reads the field (the model reads the value from its expression).</param>
        /// <param name="setter">Writes the field.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeNonPersistedFieldPropertySymbol<T>(string name, object defaultValue, Func<T, object> getter, Action<T, object> setter)
            where T : UIModel
        {
            return new UIModelPropertySymbol(name, typeof(T), defaultValue, null, PropertySymbolAttributes.DoNotPersist, (m, v) => setter((T)m, v));
        }

        /// <summary>
        /// Gets the properties set on the model, with their expressions, in the order they were set.
        /// </summary>
        public IEnumerable<KeyValuePair<PropertySymbol, PropertyExpression>> AllPropertyExpressions
            => _setSymbols.Select(symbol => new KeyValuePair<PropertySymbol, PropertyExpression>(symbol, _propertyExpressions[symbol])).ToList();

        /// <summary>
        /// Gets the properties of the model bound to something (a data item, a markup extension), with their binding
        /// expressions, in the order they were set; a copy, so the caller may clear them as it goes.
        /// </summary>
        public IEnumerable<KeyValuePair<PropertySymbol, BindingExpression>> AllBindingExpressions
            => _setSymbols.Where(symbol => _propertyExpressions[symbol] is BindingExpression)
                .Select(symbol => new KeyValuePair<PropertySymbol, BindingExpression>(symbol, (BindingExpression)_propertyExpressions[symbol])).ToList();

        /// <summary>
        /// Gets the properties whose values are set on the model, and its bound properties with their binding
        /// expressions (a replaced control's bindable and its cluster look for those among the set properties).
        /// </summary>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
            => base.AllSetPropertyValues.Concat(AllBindingExpressions.Select(pair => new KeyValuePair<PropertySymbol, object>(pair.Key, pair.Value))).ToList();

        /// <summary>
        /// Gets the expression of a property, or null when the property is not set.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <returns>The expression, or null.</returns>
        public PropertyExpression GetPropertyExpression(PropertySymbol symbol)
        {
            PropertyExpression expression;
            return symbol != null && _propertyExpressions.TryGetValue(symbol, out expression) ? expression : null;
        }

        /// <summary>
        /// Sets the expression of a property (null clears it), recorded in the current transaction.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="expression">The expression.</param>
        public virtual void SetPropertyExpression(PropertySymbol symbol, PropertyExpression expression)
        {
            var oldExpression = GetPropertyExpression(symbol);
            if (ReferenceEquals(oldExpression, expression))
            {
                return;
            }
            StoreExpression(symbol, expression);
            TransactionRecruiter.EnlistTransactionItem(PropertyExpressionReplaceValueTransactionItem.Create(
                this,
                symbol,
                oldExpression,
                expression,
                (value, reason) => StoreExpression(symbol, value),
                TransactionHintsForSymbol(symbol, expression?.CurrentValue)));
        }

        /// <summary>
        /// Collapses the property changes of panel models among transaction items into their net changes: one a model
        /// and property, from the value before its first change to the value after its last.
        /// </summary>
        /// <param name="transactionItems">The transaction items.</param>
        /// <returns>The net changes.</returns>
        public static IEnumerable<CollapsedPropertyExpressionTransactionItem> CollapsedPropertyExpressionItems(IEnumerable<TransactionItem> transactionItems)
        {
            return CollapsedPropertyExpressionTransactionItem.Collapse(transactionItems);
        }

        /// <summary>
        /// Sets the value of a property: the current expression takes the value in place where it can, else the
        /// property gets a <see cref="ValueExpression"/>. Setting the value it already has changes nothing.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="value">The value.</param>
        public void SetOrReplaceImmediateValue(PropertySymbol symbol, object value)
        {
            var expression = GetPropertyExpression(symbol);
            if (expression != null)
            {
                if (expression.HasImmediateValue && Equals(expression.ImmediateValue, value))
                {
                    return;
                }
                if (expression.TryReplaceValue(value, true))
                {
                    return;
                }
            }
            SetPropertyExpression(symbol, new ValueExpression(value));
        }

        /// <summary>
        /// Gets the immediate value of a property, or its default when the property holds none.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="symbol">The property.</param>
        /// <returns>The value.</returns>
        public T ImmediateValueOrDefault<T>(PropertySymbol symbol)
        {
            var expression = GetPropertyExpression(symbol);
            var value = expression != null && expression.HasImmediateValue ? expression.ImmediateValue : DefaultValue(symbol);
            return value == null ? default(T) : (T)value;
        }

        /// <summary>
        /// Clears a property back to its default, recorded in the current transaction.
        /// </summary>
        /// <param name="symbol">The property.</param>
        public void ClearProperty(PropertySymbol symbol)
        {
            SetPropertyExpression(symbol, null);
        }

        /// <summary>
        /// Merges elements (those a merge script made) into this model: its visual elements become its components.
        /// </summary>
        /// <param name="resolver">Resolves the names the merged elements take.</param>
        /// <param name="toMerge">The elements to merge.</param>
        /// <returns>The elements added.</returns>
        public virtual MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            var result = new MergeResult { ElementsAdded = new List<Element>() };
            foreach (var element in toMerge.Where(element => element is IViewElement))
            {
                AddComponent(element);
                result.ElementsAdded.Add(element);
            }
            return result;
        }

        /// <summary>
        /// Gets the default value of a property for this model.
        /// </summary>
        /// <param name="identifier">The property.</param>
        /// <returns>The default value.</returns>
        public virtual object DefaultValue(PropertySymbol identifier)
        {
            return identifier?.GetDefaultValue(this);
        }

        /// <summary>
        /// Gets or sets the control design (render data) of this model's own, as XML; null when it has none.
        /// </summary>
        public string LocalControlDesignXml
        {
            get { return ImmediateValueOrDefault<string>(LocalControlDesignXmlSymbol); }
            set { SetOrReplaceImmediateValue(LocalControlDesignXmlSymbol, value); }
        }

        /// <summary>
        /// Gets the parts of this model's control that a control design replaces; none by default.
        /// </summary>
        public virtual IEnumerable<PartInformation> ControlDesignParts => Enumerable.Empty<PartInformation>();

        /// <summary>
        /// Finds the control design (theme) this model is drawn with; by default the one of the model it stands in (its
        /// owner), none at the top.
        /// </summary>
        /// <returns>The control design, or null.</returns>
        public virtual NationalInstruments.Core.ControlDesign FindControlDesign()
        {
            return (Owner as UIModel)?.FindControlDesign();
        }

        /// <summary>
        /// Gets whether a component of this model is one of its children (a layout model lays out only those); every
        /// component by default.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns><c>true</c> if the component is accepted as a child, <c>false</c> if it is rejected.</returns>
        public virtual bool FilterComponent(Element component)
        {
            return true;
        }

        /// <summary>
        /// Gets the helper that generates this model's XAML; none by default (the controls give theirs).
        /// </summary>
        public virtual XamlGenerationHelper XamlGenerationHelper => null;

        /// <summary>
        /// Gets the full name of the control class that stands for this model at run time (its control reference's
        /// proxy kind); none by default.
        /// </summary>
        public virtual string ControlProxyKind => null;

        /// <summary>
        /// Gets a value indicating whether the model may appear among a panel's unplaced items.
        /// </summary>
        public virtual bool SupportsUnplacedItems => true;

        /// <summary>
        /// Gets the events the model raises on the diagram, made once by <see cref="SetupDiagramEvents"/>.
        /// </summary>
        public IEnumerable<IDiagramEvent> DiagramEvents => _diagramEvents ?? (_diagramEvents = SetupDiagramEvents());

        /// <summary>
        /// Makes the list of the events the model raises on the diagram; an empty list by default, which the controls
        /// add theirs to.
        /// </summary>
        /// <returns>The events.</returns>
        protected virtual IList<IDiagramEvent> SetupDiagramEvents()
        {
            return new List<IDiagramEvent>();
        }

        /// <summary>
        /// Registers the fixups a property's expression needs once it is parsed (its references resolved); none by default.
        /// </summary>
        /// <param name="parser">The parser of the property.</param>
        /// <param name="symbol">The property.</param>
        protected virtual void RegisterPropertyExpressionFixupForSymbol(IElementPropertyParser parser, PropertySymbol symbol)
        {
        }

        /// <summary>
        /// Gets the properties to write when the model is generated with the given options.
        /// </summary>
        /// <param name="options">How the model is generated.</param>
        /// <returns>The properties and values.</returns>
        public virtual IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            return base.PropertiesForGenerate(options);
        }

        /// <inheritdoc />
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(IParsableGenerationOptions options)
        {
            var elementOptions = options as ElementGenerationOptions;
            return elementOptions != null ? PropertiesForGenerate(elementOptions) : base.PropertiesForGenerate(options);
        }

        /// <summary>
        /// Gets the type of a property's values for this model.
        /// </summary>
        /// <param name="identifier">The property.</param>
        /// <returns>The type.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            return (identifier as UIModelPropertySymbol)?.PropertyType ?? identifier.ValueType;
        }

        /// <inheritdoc />
        public override bool TrySetValue(PropertySymbol symbol, object value)
        {
            if (symbol is UIModelPropertySymbol)
            {
                var expression = value as PropertyExpression;
                if (expression != null)
                {
                    SetPropertyExpression(symbol, expression);
                }
                else
                {
                    SetOrReplaceImmediateValue(symbol, value);
                }
                return true;
            }
            return base.TrySetValue(symbol, value);
        }

        /// <inheritdoc />
        public override bool TryGetValue(PropertySymbol symbol, out object value)
        {
            if (symbol is UIModelPropertySymbol)
            {
                // As stored: the expression's value, else the symbol's default (not the model's computed defaults).
                var expression = GetPropertyExpression(symbol);
                value = expression != null ? expression.CurrentValue : symbol.GetDefaultValue(this);
                return true;
            }
            return base.TryGetValue(symbol, out value);
        }

        /// <inheritdoc />
        public override void ClearValue(PropertySymbol symbol)
        {
            if (symbol is UIModelPropertySymbol)
            {
                ClearProperty(symbol);
                return;
            }
            base.ClearValue(symbol);
        }

        /// <inheritdoc />
        public override bool IsSet(PropertySymbol symbol)
        {
            return symbol is UIModelPropertySymbol ? _propertyExpressions.ContainsKey(symbol) : base.IsSet(symbol);
        }

        /// <summary>
        /// Gets the transaction hints a change of the property is recorded with.
        /// </summary>
        /// <param name="identifier">The property.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>The hints.</returns>
        protected virtual TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
        {
            return Owner is UIModel owner
                ? owner.TransactionHintsForComponentSymbol(this, identifier, newValue)
                : TransactionHints.Semantic;
        }

        /// <summary>
        /// Gets the transaction hints a change of a component's property is recorded with: the owner's say over the
        /// changes of its components (a tab item records its page's geometry as visual).
        /// </summary>
        /// <param name="component">The component whose property changes.</param>
        /// <param name="identifier">The property.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>The hints.</returns>
        protected virtual TransactionHints TransactionHintsForComponentSymbol(UIModel component, PropertySymbol identifier, object newValue)
        {
            return TransactionHints.Semantic;
        }

        private void StoreExpression(PropertySymbol symbol, PropertyExpression expression)
        {
            if (expression == null)
            {
                if (_propertyExpressions.Remove(symbol))
                {
                    _setSymbols.Remove(symbol);
                }
            }
            else
            {
                if (!_propertyExpressions.ContainsKey(symbol))
                {
                    _setSymbols.Add(symbol);
                }
                _propertyExpressions[symbol] = expression;
            }
            (symbol as UIModelPropertySymbol)?.WriteField(this, expression != null && expression.HasImmediateValue ? expression.ImmediateValue : DefaultValue(symbol));
        }
    }

    /// <summary>
    /// The symbol of a property of a panel model: its value is the <see cref="PropertyExpression"/> the model holds for
    /// it, mirrored into a field of the model for field-backed properties.
    /// </summary>
    public sealed class UIModelPropertySymbol : SerializablePropertySymbol
    {
        private readonly Action<UIModel, object> _fieldSetter;

        /// <summary>
        /// Creates the symbol.
        /// </summary>
        /// <param name="name">The XML name.</param>
        /// <param name="owningType">The model type that declares the property.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="serializer">Writes and reads the values; null to choose one from the default value's type.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="fieldSetter">Writes the field the value is mirrored into, or null.</param>
        public UIModelPropertySymbol(string name, Type owningType, object defaultValue, IElementPropertySerializer serializer, PropertySymbolAttributes attributes, Action<UIModel, object> fieldSetter)
            : base(XName.Get(name), defaultValue, typeof(object), owningType, attributes, serializer ?? SerializerFor(defaultValue), name)
        {
            PropertyType = defaultValue?.GetType() ?? typeof(object);
            _fieldSetter = fieldSetter;
        }

        /// <summary>
        /// Gets the type of the property's values, as given by its default value.
        /// </summary>
        public Type PropertyType { get; }

        /// <summary>
        /// Writes the field a field-backed property is mirrored into; nothing for other properties.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="value">The value.</param>
        internal void WriteField(UIModel model, object value)
        {
            _fieldSetter?.Invoke(model, value);
        }

        private static IElementPropertySerializer SerializerFor(object defaultValue)
        {
            switch (defaultValue)
            {
                case null:
                    return PropertyExpressionSerializer.StaticInstance;
                case string _:
                    return PropertySerializers.StringSerializer;
                case bool _:
                    return PropertySerializers.BooleanSerializer;
                case int _:
                    return PropertySerializers.IntegerSerializer;
                case uint _:
                    return PropertySerializers.UnsignedIntegerSerializer;
                case double _:
                    return PropertySerializers.DoubleSerializer;
                case float _:
                    return PropertySerializers.FloatSerializer;
                case Guid _:
                    return PropertySerializers.GuidSerializer;
                case Enum e:
                    return (IElementPropertySerializer)typeof(PropertySerializers).GetMethod(nameof(PropertySerializers.CreateEnumSerializer))
                        .MakeGenericMethod(e.GetType()).Invoke(null, null);
                default:
                    // Any other value (a range, a colour, a model) is written under the tag of its exported converter.
                    return PropertyExpressionSerializer.StaticInstance;
            }
        }
    }
}
