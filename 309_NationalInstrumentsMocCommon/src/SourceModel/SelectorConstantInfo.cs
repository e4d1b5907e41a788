using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents information about a selector constant (enum constant) that is unique to a specific selector (enum) element.
    /// </summary>
    public abstract class SelectorConstantInfo : Element, ISelectorInfoModel, IDataTypeReferenceOwner, IQueryValueProperty
    {
        /// <summary>
        /// Both display strings start empty and never null, so the string casts in the setters and
        /// in documentation see a real string.
        /// </summary>
        private string _displayValueOverride = string.Empty;
        private string _displayValue = string.Empty;
        /// <summary>
        /// Unset means the type was never assigned; ValueType then reads the default lazily, so a
        /// subclass override of DefaultValue takes effect.
        /// </summary>
        private ValriTor _valueType = ValriTor.Unset;
        /// <summary>
        /// A null value means not yet set; the getter then fills in the type-specific default, e.g.
        /// 0 for a ring item.
        /// </summary>
        private object _value;

        /// <summary>
        /// DisplayValueOverride name const
        /// </summary>
        public const string DisplayValueOverrideName = "DisplayValueOverride";

        /// <summary>
        /// DisplayValue name const
        /// </summary>
        public const string DisplayValueName = "DisplayValue";

        /// <summary>
        /// ValueType name const
        /// </summary>
        public const string ValueTypeName = "ValueType";

        /// <summary>
        /// Value name const
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// Gets or sets the display value override.
        /// </summary>
        public static readonly PropertySymbol DisplayValueOverridePropertySymbol =
            ExposeStaticProperty<SelectorConstantInfo>(
                nameof(DisplayValueOverride),
                obj => obj.DisplayValueOverride, (obj, value) => obj.DisplayValueOverride = (string)value,
                PropertySerializers.StringSerializer, string.Empty);


        /// <summary>
        /// Gets or sets the message value.
        /// </summary>
        public static readonly PropertySymbol DisplayValuePropertySymbol =
            ExposeStaticProperty<SelectorConstantInfo>(
                nameof(DisplayValue),
                obj => obj.DisplayValue, (obj, value) => obj.DisplayValue = (string)value,
                PropertySerializers.StringSerializer, string.Empty).WithOverridableMetadata()
                .AsLocalizable(typeof(SelectorConstantInfo));


        /// <summary>
        /// Gets or sets the type of the selector info value.
        /// </summary>
        public static readonly PropertySymbol ValueTypePropertySymbol =
            ExposeStaticProperty<SelectorConstantInfo>(
                nameof(ValueType),
                obj => obj.ValueType, (obj, value) => obj.ValueType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer, SolvaNia.String).WithOverridableMetadata();

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public static readonly PropertySymbol ValuePropertySymbol =
            ExposeStaticProperty<SelectorConstantInfo>(nameof(Value),
                obj => obj.Value, (obj, value) => obj.Value = value,
                PropertySerializers.DataValueSerializer, string.Empty, PropertySymbolAttributes.DataTypeDependent)
                .WithOverridableMetadata();


        /// <summary>
        /// Gets or sets the display value override.
        /// </summary>
        public object DisplayValueOverride
        {
            get => _displayValueOverride;
            set
            {
                string displayValueOverride = _displayValueOverride;
                // The property is typed as object, but the cast means a value that is not a string
                // throws InvalidCastException.
                _displayValueOverride = (string)value;
                TransactionRecruiter.EnlistPropertyItem(this, DisplayValueOverrideName, displayValueOverride, value,
                                                        (d, _) => _displayValueOverride = (string)d, TransactionHints.Visual);
            }
        }


        /// <summary>
        /// Gets or sets the display value.
        /// </summary>
        public object DisplayValue
        {
            get => _displayValue;
            set
            {
                string displayValue = _displayValue;
                // A non-string value throws here before anything is enlisted, so the undo stack is
                // not touched.
                _displayValue = (string)value;
                TransactionRecruiter.EnlistPropertyItem(this, DisplayValueName, displayValue, value,
                                                        (d, _) => _displayValue = (string)d, TransactionHints.Visual);
            }
        }


        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public object Value
        {
            get
            {
                if (_value == null)
                {
                    // Setting Value to null does not stick: the next read replaces it with the
                    // default and caches it without a transaction.
                    _value = DefaultValue(ValuePropertySymbol);
                }
                return _value;
            }

            set
            {
                object oldValue = _value;
                _value = value;
                // Hinted Semantic because the value changes meaning, unlike the display text,
                // which is only Visual.
                TransactionRecruiter.EnlistPropertyItem(this, ValueName, oldValue, value, (d, _) => _value = d, TransactionHints.Semantic);
            }
        }



        /// <summary>
        /// Gets or sets the type of the value.
        /// </summary>
        public ValriTor ValueType
        {
            get
            {
                if (_valueType == ValriTor.Unset)
                {
                    // The default is cached in the field without a transaction, so an undo of a
                    // later set can restore Unset.
                    _valueType = (ValriTor)DefaultValue(ValueTypePropertySymbol);
                }
                return _valueType;
            }
            set
            {
                ValriTor oldValueType = _valueType;
                _valueType = value;
                TransactionRecruiter.EnlistPropertyItem(this, ValueTypeName, oldValueType, value, (d, _) => _valueType = d, TransactionHints.Semantic);
            }
        }


        /// <summary>
        /// Creates factory documentation.
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            Documentation doc = new Documentation(base.CreateDocumentation());
            // Produces an instance name such as "Name (Red)"; the invariant culture keeps the
            // format the same whatever the user's locale.
            doc.InstanceName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", doc.InstanceName, (string)this.DisplayValue);
            return doc;
        }

        /// <summary>
        /// Returns a service based on the specified service object type.
        /// <typeparamref name="T"/>
        /// </summary>
        /// <returns><see cref="NationalInstruments.Core.QueryResult"/></returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                // Subclasses can override this; RingConstantInfo answers with its own localizable
                // content service first.
                return new QueryResult<T>(ISelectorInfoModelHelpers.ISelectorInfoModelLocalizableContentService as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Sets the data type for a variable propertysymbol
        /// </summary>
        /// <param name="dataType">dataType</param>
        /// <param name="symbol">symbol</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // There is only one typed property, so the symbol is ignored and the value type is
            // always set.
            ValueType = dataType;
        }

        /// <summary>
        /// Gets data type for a variable
        /// </summary>
        /// <param name="symbol">symbol</param>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ValueType;
        }


        /// <summary>
        /// Gets a collection of Valuetype property information.
        /// </summary>
        public IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                // Tells the property system that Value depends on ValueType, so a type change can
                // convert the value.
                return new System.Collections.ObjectModel.Collection<ValueTypePropertyInformation> {
                    new ValueTypePropertyInformation(ValueTypePropertySymbol, ValueType, new System.Collections.ObjectModel.Collection<PropertySymbol> {ValuePropertySymbol})
                };
            }
        }

        #region Helper functions

        /// <summary>
        /// Gets the default value for the persisted access to that property.
        /// </summary>
        /// <param name="identifier">identifier</param>
        protected virtual object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ValueTypeName:
                    return SolvaNia.String;
                case ValueName:
                    return string.Empty;
                case DisplayValueName:
                    return string.Empty;
                case DisplayValueOverrideName:
                    return string.Empty;
                default:
                    // For any property not listed here, null is returned and callers get no
                    // default.
                    return null;
            }
        }

        #endregion
    }
}
