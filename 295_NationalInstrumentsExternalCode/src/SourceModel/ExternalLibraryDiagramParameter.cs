using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    ///     An abstract class for parameters of an external code library which get used on
    ///     the diagram.
    /// </summary>
    public abstract class ExternalLibraryDiagramParameter
        : Content, IDiagramParameter, IDataTypeReferenceOwner, IQueryValueProperty
    {
        /// <summary>
        ///     The property symbol for the parameter name.
        /// </summary>
        public static readonly PropertySymbol NameCallbackPropertySymbol = ExposeStaticProperty(
            "Name",
            (ExternalLibraryDiagramParameter obj) => obj.Name,
            (obj, value) => obj.Name = (string)value,
            PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        ///     The property symbol for the call usage of the parameter.
        /// </summary>
        public static readonly PropertySymbol CallUsagePropertySymbol = ExposeStaticProperty(
            "CallUsage",
            (ExternalLibraryDiagramParameter obj) => obj.CallUsage,
            (obj, value) => obj.CallUsage = (ParameterCallUsage)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallUsage>(),
            (ParameterCallUsage.Default));

        /// <summary>
        ///     The entry in the property manager for the call direction of a parameter.
        /// </summary>
        public static readonly PropertySymbol CallDirectionPropertySymbol = ExposeStaticProperty(
            "CallDirection",
            (ExternalLibraryDiagramParameter obj) => obj.CallDirection,
            (obj, value) => obj.CallDirection = (ParameterCallDirection)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(),
            (ParameterCallDirection.Input));

        /// <summary>
        ///     Gets the default value of the parameter.
        /// </summary>
        public static readonly PropertySymbol DefaultValuePropertySymbol = ExposeStaticProperty(
            "DefaultValue",
            (ExternalLibraryDiagramParameter obj) => obj._defaultValue,
            (obj, value) => obj.DefaultValue = value,
            PropertySerializers.DataValueSerializer,
            DataValueSerializer.UnsetValue,
            PropertySymbolAttributes.RuntimeValue);

        /// <summary>
        ///     The entry in the property manager for the if a parameter is visible.
        /// </summary>
        public static readonly PropertySymbol VisiblePropertySymbol = ExposeStaticProperty(
            "Visible",
            (ExternalLibraryDiagramParameter obj) => obj.Visible,
            (obj, value) => obj.Visible = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        private string _name = string.Empty;
        private ValriTor _dataType = ValriTor.Unset;
        private ParameterCallUsage _callUsage = ParameterCallUsage.Default;
        private ParameterCallDirection _callDirection;
        private object _defaultValue = DataValueSerializer.UnsetValue;
        private object _defaultDefaultValue = DataValueSerializer.UnsetValue;
        private bool _visible = true;

        /// <summary>
        ///     This method initializes the external library parameter
        /// </summary>
        protected ExternalLibraryDiagramParameter()
        {
            // empty
        }

        /// <inheritdoc/>
        public abstract bool IsError { get; }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.CreationReason == ParsableCreationReason.ForNew)
            {
                FixUpDataType(info.NewOwner);
            }
            else if (info.CreationReason == ParsableCreationReason.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, FixUpDataType);
            }
        }

        private static void FixUpDataType(Element element, IElementServices services)
        {
            ((ExternalLibraryDiagramParameter)element).FixUpDataType(element.Owner);
        }

        /// <summary>
        ///     Called when the parameter's owner has changed. This should fix-up its datatype or fail.
        /// </summary>
        /// <param name="newOwner">The new owner.</param>
        protected abstract void FixUpDataType(Element newOwner);

        /// <summary>
        ///     Gets or sets the name of the external library parameter.
        /// </summary>
        public string Name
        {
            get { return _name; }

            set
            {
                // Null, empty or whitespace names are ignored silently, so a parameter always
                // keeps its last valid name, starting from the empty string.
                if (Name != value && !string.IsNullOrWhiteSpace(value))
                {
                    var oldName = _name;
                    _name = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Name",
                        oldName,
                        _name,
                        (string n, TransactionItemCallbackReason _) => _name = n,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <inheritdoc/>
        public Element Element => this;

        /// <summary>
        ///     Gets or sets the data type of the external library parameter.
        /// </summary>
        public ValriTor DataType
        {
            get { return _dataType; }

            set
            {
                if (!_dataType.Equals(value))
                {
                    var oldType = _dataType;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "DataType",
                        oldType,
                        value,
                        (ValriTor v, TransactionItemCallbackReason _) =>
                        {
                            _dataType = v;
                            // Undo and redo also reset the cached type default, since it was
                            // computed for the type that is being replaced.
                            _defaultDefaultValue = DataValueSerializer.UnsetValue; // default value may no longer be valid
                        },
                        TransactionHints.Semantic);
                    // The change is enlisted before the field is written, so the transaction
                    // records the old type taken above.
                    SetDataType(value);
                }
            }
        }

        private void SetDataType(ValriTor dataType)
        {
            _dataType = dataType;
            // Clearing the cache makes DefaultDefaultValue rebuild the default for the new type on
            // next read.
            _defaultDefaultValue = DataValueSerializer.UnsetValue; // default value may no longer be valid
        }

        /// <summary>
        ///     Gets or sets the control/indicator format of the external library parameter.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }

            set
            {
                if (_visible != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Visible",
                        _visible,
                        value,
                        (bool c, TransactionItemCallbackReason _) => _visible = c,
                        TransactionHints.Semantic);

                    // Must send through to connector pane
                    if (EntryPoint != null)
                    {
                        // With an owning entry point, the change runs inside the connector pane
                        // auto-layout helper so the pane can lay out again around the show or
                        // hide; a parameter without one just stores the value.
                        EntryPoint.ConnectorPaneAutoLayoutHelper.Invoke(delegate
                        {
                            _visible = value;
                        });
                    }
                    else
                    {
                        _visible = value;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets or sets the call direction of the external library parameter.
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get { return _callDirection; }

            set
            {
                if (_callDirection != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "CallDirection",
                        _callDirection,
                        value,
                        (ParameterCallDirection v, TransactionItemCallbackReason _) => _callDirection = v,
                        TransactionHints.Semantic);
                    _callDirection = value;
                }
            }
        }

        private object DefaultDefaultValue
        {
            get
            {
                // UnsetValue marks an empty cache; a type with no default caches null, and null is
                // not UnsetValue, so it is not recomputed.
                if (_defaultDefaultValue == DataValueSerializer.UnsetValue)
                {
                    _defaultDefaultValue = DataType.CreateDefaultValueOrNullIfNone();
                }

                return _defaultDefaultValue;
            }
        }

        /// <summary>
        ///     Gets or sets the default value.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                // An explicit default wins; otherwise the type's default is returned, so the
                // getter may give a value that was never set.
                if (_defaultValue != DataValueSerializer.UnsetValue)
                {
                    return _defaultValue;
                }
                return DefaultDefaultValue;
            }
            set
            {
                if (!Equals(_defaultValue, value))
                {
                    var oldDefaultValue = _defaultValue;
                    // Non-null values are converted to the parameter's type before storing, for
                    // example a value given as another numeric type is stored as the parameter's
                    // type; null is stored as it is. A failed conversion throws with the old value
                    // still stored.
                    var newDefaultValue = value;
                    if (newDefaultValue != null)
                    {
                        var parameterType = DataType;
                        if (!DataServices.TryConvertData(parameterType, newDefaultValue, parameterType, out var convertedDefaultValue))
                        {
                            // This shouldn't happen because this setter should throw if the conversion is not possible
                            throw new InvalidOperationException("Could not convert new value to default type value.");
                        }
                        newDefaultValue = convertedDefaultValue;
                    }
                    _defaultValue = newDefaultValue;

                    // The undo item is enlisted after conversion, so undo and redo restore the
                    // converted value and not the raw input.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "DefaultValue",
                        oldDefaultValue,
                        _defaultValue,
                        (v, _) => _defaultValue = v,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the call usage flags on the external library parameter.
        /// </summary>
        public ParameterCallUsage CallUsage
        {
            get
            {
                return _callUsage;
            }

            set
            {
                if (_callUsage != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "CallUsage",
                        _callUsage,
                        value,
                        (ParameterCallUsage c, TransactionItemCallbackReason _) => _callUsage = c,
                        TransactionHints.Semantic);
                    _callUsage = value;
                }
            }
        }

        /// <inheritdoc/>
        public virtual bool IsInstance => false;

        /// <inheritdoc/>
        public virtual ParameterCallDirection PreferredDirection => CallDirection;

        /// <summary>
        ///     Gets the external library entry point containing this parameter, if any.
        /// </summary>
        public ExternalLibraryEntryPoint EntryPoint => this.GetFirstAncestorOfType<ExternalLibraryEntryPoint>();

        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            DataType = dataType;
        }

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }

        /// <inheritdoc/>
        public IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                return new Collection<ValueTypePropertyInformation>
                {
                    new ValueTypePropertyInformation(
                        null,
                        DataType,
                        new Collection<PropertySymbol>
                        {
                            DefaultValuePropertySymbol
                        })
                };
            }
        }
    }
}
