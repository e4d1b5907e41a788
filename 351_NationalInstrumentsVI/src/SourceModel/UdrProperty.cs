/*
 * Describes one UDR property element in the source model: its data format, field access policy,
 * preferences key, filter set and three owned UdrFunction components for get, set and reset. Most
 * setters skip equal values. Otherwise they record the old and new value with TransactionRecruiter
 * so the change can be undone, and then store the new value. The static PropertySymbols expose
 * these members to persistence and property editing, and Create is the XML parser entry point for
 * the UdrProperty element. MakeDfirProperty copies the identifier and the computed data type into
 * a small IUdrProperty for the Dfir layer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    public class UdrProperty : UdrPropertyBase
    {
        /// <summary>
        /// Local name of the persisted XML element, shared by XmlElementName and the parser factory
        /// attribute so that saving and parsing use the same name.
        /// </summary>
        private const string ElementName = "UdrProperty";

        private string _dataFormat;
        /// <summary>
        /// Starts as ReadWrite, the same default declared on FieldAccessPolicyPropertySymbol, so an
        /// untouched property reads back as the symbol's default.
        /// </summary>
        private NIFieldAccessPolicies _fieldAccessPolicy = NIFieldAccessPolicies.ReadWrite;
        private string _preferencesKey;
        private UdrFunction _getFunction;
        private UdrFunction _setFunction;
        private UdrFunction _resetFunction;
        /// <summary>
        /// Null stands for no filters; the Filters setter never stores an empty set.
        /// </summary>
        private HashSet<string> _filters;

        public string DataFormat
        {
            get { return _dataFormat; }
            set
            {
                if (_dataFormat != value)
                {
                    // The undo callback writes the field directly, skipping the equality check and
                    // the enlistment.
                    TransactionRecruiter.EnlistPropertyItem(this, "DataFormat", _dataFormat, value, (v, _) => _dataFormat = v);
                    _dataFormat = value;
                }
            }
        }

        #region FieldAccessPolicy_Properties

        public NIFieldAccessPolicies FieldAccessPolicy
        {
            get { return _fieldAccessPolicy; }
            set
            {
                if (_fieldAccessPolicy != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "FieldAccessPolicy", _fieldAccessPolicy, value, (v, _) => _fieldAccessPolicy = v);
                    _fieldAccessPolicy = value;
                }
            }
        }

        #endregion

        public static readonly PropertySymbol DataFormatPropertySymbol = ExposeStaticProperty<UdrProperty>(
            "DataFormat",
            obj => obj.DataFormat,
            (obj, value) => obj.DataFormat = (string)value,
            PropertySerializers.StringSerializer,
            defaultValue: null, attributes: PropertySymbolAttributes.None, displayName: UdrLocalizedStrings.DataFormat);

        public static readonly PropertySymbol FieldAccessPolicyPropertySymbol = ExposeStaticProperty<UdrProperty>(
            "FieldAccessPolicy",
            obj => obj.FieldAccessPolicy,
            (obj, value) => obj.FieldAccessPolicy = (NIFieldAccessPolicies)value,
            PropertySerializers.IntegerSerializer,
            defaultValue: NIFieldAccessPolicies.ReadWrite);

        public static readonly PropertySymbol PreferencesKeyPropertySymbol = ExposeStaticProperty<UdrProperty>(
            "PreferencesKey",
            obj => obj.PreferencesKey,
            (obj, value) => obj.PreferencesKey = (string)value,
            PropertySerializers.StringSerializer,
            defaultValue: null, attributes: PropertySymbolAttributes.None, displayName: UdrLocalizedStrings.PreferencesKey);

        public static readonly PropertySymbol ResetFunctionPropertySymbol = ExposeStaticProperty<UdrProperty>(
            "ResetFunction",
            getter: obj => obj.ResetFunction,
            setter: (obj, value) => obj.ResetFunction = (UdrFunction)value,
            serializer: PropertySerializers.NonObservingIdentifierReferenceSerializer);

        public static readonly PropertySymbol SetFunctionPropertySymbol = ExposeStaticProperty<UdrProperty>(
            "SetFunction",
            getter: obj => obj.SetFunction,
            setter: (obj, value) => obj.SetFunction = (UdrFunction)value,
            serializer: PropertySerializers.NonObservingIdentifierReferenceSerializer);

        public static readonly PropertySymbol GetFunctionPropertySymbol = ExposeStaticProperty<UdrProperty>(
            "GetFunction",
            getter: obj => obj.GetFunction,
            setter: (obj, value) => obj.GetFunction = (UdrFunction)value,
            serializer: PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <summary>
        /// The getter reads _filters rather than Filters, so a property with no filters hands null,
        /// not an empty sequence, to the serializer; the setter goes through Filters, so loaded
        /// values get the same null-or-set normalization.
        /// </summary>
        public static readonly PropertySymbol FiltersPropertySymbol = ExposeStaticProperty<UdrProperty>(
            "Filters",
            getter: obj => obj._filters,
            setter: (obj, value) => obj.Filters = (IEnumerable<string>)value,
            serializer: PropertySerializers.StringEnumerableSerializer);

        public UdrFunction GetFunction
        {
            get { return _getFunction; }

            set
            {
                // Assigning the function that is already held does nothing, so components are not
                // detached and reattached.
                if (_getFunction != value)
                {
                    // The old function is detached from this element's components before the new
                    // one is attached, so a replacement through this setter leaves only the
                    // current get function among the components.
                    if (_getFunction != null)
                    {
                        RemoveComponent(_getFunction);
                    }
                    if (value != null)
                    {
                        AddComponent(value);
                    }

                    // Enlisted after the component change; the undo callback restores only the
                    // field.
                    TransactionRecruiter.EnlistPropertyItem(this, "GetFunction", _getFunction, value, (v, _) => _getFunction = v);

                    _getFunction = value;
                }
            }
        }

        public UdrFunction SetFunction
        {
            get { return _setFunction; }

            set
            {
                // Same replace-and-enlist pattern as GetFunction, for the set function.
                if (_setFunction != value)
                {
                    if (_setFunction != null)
                    {
                        RemoveComponent(_setFunction);
                    }
                    if (value != null)
                    {
                        AddComponent(value);
                    }

                    TransactionRecruiter.EnlistPropertyItem(this, "SetFunction", _setFunction, value, (v, _) => _setFunction = v);

                    _setFunction = value;
                }
            }
        }

        public UdrFunction ResetFunction
        {
            get { return _resetFunction; }

            set
            {
                // Same replace-and-enlist pattern as GetFunction, for the reset function.
                if (_resetFunction != value)
                {
                    if (_resetFunction != null)
                    {
                        RemoveComponent(_resetFunction);
                    }
                    if (value != null)
                    {
                        AddComponent(value);
                    }

                    TransactionRecruiter.EnlistPropertyItem(this, "ResetFunction", _resetFunction, value, (v, _) => _resetFunction = v);

                    _resetFunction = value;
                }
            }
        }

        public string PreferencesKey
        {
            get { return _preferencesKey; }
            set
            {
                if (_preferencesKey != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "PreferencesKey", _preferencesKey, value, (v, _) => _preferencesKey = v);
                    _preferencesKey = value;
                }
            }
        }

        public IEnumerable<string> Filters
        {
            // Never returns null; absent filters read as an empty sequence.
            get { return _filters ?? Enumerable.Empty<string>(); }

            set
            {
                // Example: ["a", "a", "b"] becomes a set of two strings, while null or an empty
                // sequence becomes null.
                var newValue = value != null && value.Any() ? EnumerableHelper.ToHashSet(value) : null;

                // There is no equality check here, so every assignment is enlisted, marked with
                // the Visual hint.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "Filters",
                    _filters,
                    newValue,
                    (v, _) => _filters = v,
                    hints: TransactionHints.Visual);

                _filters = newValue;
            }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Registered as the factory the XML parser calls for the UdrProperty element in the VI
        /// parsable namespace.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrProperty Create(IElementCreateInfo elementCreateInfo)
        {
            var udrUdrProperty = new UdrProperty();
            udrUdrProperty.Initialize(elementCreateInfo);
            return udrUdrProperty;
        }

        public IUdrProperty MakeDfirProperty()
        {
            // The wrapper reads UdrIdentifier and DataType once, in its constructor.
            return new DfirProperty(this);
        }

        protected override bool DataTypeMatchesTypeInClass(ValriTor classType)
        {
            // Looks up the class field whose name equals UdrIdentifier; when none exists
            // FirstOrDefault yields the default value, which the IsUnset check catches, so the
            // result is false.
            var correspondingField = classType.GetFields().FirstOrDefault(f => f.GetName() == UdrIdentifier);
            // DataType includes the array rank, so a field with the same element type but a
            // different rank does not match.
            return !correspondingField.IsUnset() && correspondingField.GetDataType() == DataType;
        }

        /// <summary>
        /// Immutable copy taken at construction; later edits to the source property are not
        /// reflected.
        /// </summary>
        private sealed class DfirProperty : IUdrProperty
        {
            public DfirProperty(UdrProperty sourceModelProperty)
            {
                PropertyId = sourceModelProperty.UdrIdentifier;
                ValriTor = sourceModelProperty.DataType;
            }

            public string PropertyId { get; private set; }
            public ValriTor ValriTor { get; private set; }
        }
    }
}
