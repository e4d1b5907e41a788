using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using PFTypes = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Model for a dependency on a type definition.
    /// A symbol dependency linked by data type, which sets the value of the symbol(all shared input has the same value)
    /// </summary>
    internal class TypedefSymbolDependency : Content, IDataTypeReferenceOwner, IDependencyTargetExportChanged, ISymbolDependency, IQualifiedSource
    {
        #region Constructor

        /// <summary>
        /// Used when the element is built around a known symbol; the data type keeps its default
        /// until DataType is set.
        /// </summary>
        public TypedefSymbolDependency(DynamicPropertySymbol<ValriTor> symbol)
        {
            _symbol = symbol;
        }

        #endregion

        #region Persistence

        // The XmlElementName property identifies the XML element that will parse the corresponding model element. This
        // property must return the same element used in the XmlParserFactoryMethodAttribute for the create method of the
        // class.
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, SystemModelConstants.NamespaceUri);
            }
        }

        // The create method is automatically used to create the model element when loading model items that are child
        // elements of the model element that retrieves the factory through the Owner.XmlParserFactoryProvider. Be sure
        // you register your model objects with the system model panel if you want to use them in the system panel.
        [XmlParserFactoryMethodAttribute(ElementName, SystemModelConstants.NamespaceUri)]
        public static TypedefSymbolDependency Create(IElementCreateInfo elementCreateInfo)
        {
            var typedefSymbolDependency = new TypedefSymbolDependency();
            typedefSymbolDependency.Init(elementCreateInfo);
            return typedefSymbolDependency;
        }
        #endregion

        #region Model Hierarchy

        private IOwnerComponentCollection _components;

        // The Create method most typically used for creating a model element from an XML body uses this constructor.
        // After the create methods has been invoked, Init(elementCreateInfo) must be invoked, which will treat this
        // value as unitialized and assign a new value.
        private TypedefSymbolDependency()
        {
            // Void is the starting value so the first real type set by load or by DataType counts
            // as a change in UpdateDataType.
            _dataType = PFTypes.Void;
        }

        // The Components property must return all the child items of the model element.
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }

        // We need a property value for loading, but don't want to cause symbol changes, etc on load so we'll use this prop
        private ValriTor DataTypeForLoad
        {
            // Loading goes through UpdateDataType with both flags off, so a parsed type does not
            // rebuild type definition dependencies or push a value into the owner's symbol.
            set { UpdateDataType(value, false, false); }
        }

        #endregion

        #region DataType property

        private ValriTor _dataType;

        public ValriTor DataType
        {
            get { return _dataType; }
            // A public set rebuilds dependencies and notifies, so the owner's value for _symbol
            // follows the new type.
            set { UpdateDataType(value, true, true); }
        }

        // Uses _symbol to calls OnDataTypeChanged, factored out to prevent recursive calls to shared input validation.
        private void SetDataType(ValriTor value, bool notify)
        {
            // The undo action enlisted in UpdateDataType calls this with notify false, so undo
            // restores the field without writing back into the owner.
            _dataType = value;
            if (notify)
            {
                OnDataTypeChanged(value);
            }
        }

        private void OnDataTypeChanged(ValriTor newValue)
        {
            // The owner is expected to be ISystemModelContent; any other owner makes self null and
            // the IsRooted call below.
            var self = Owner as ISystemModelContent;
            if (!self.IsRooted())
                return;
            var facade = self.FindSystemModelFacade();
            if (facade == null)
                return;
            ValriTor value;

            // The value is only written when the owner already holds one for _symbol and it
            // differs, so an owner without the symbol is left alone.
            if (self.TryGetValue(_symbol, out value) && (value != newValue))
                facade.SetValueUnsafe(self, _symbol, newValue);
        }

        private void UpdateDataType(ValriTor value, bool updateDependencies, bool notify)
        {
            // An equal type is a no-op, so setting the same type twice enlists no transaction item
            // and sends no notification.
            if (_dataType.Equals(value))
                return;

            // With no earlier real type, the previous type is the new one, so undo never lands on
            // Unset or Void.
            if (_dataType.IsUnset() || _dataType.IsVoid())
                DataTypeFromPreviousUpdate = value;
            else
                DataTypeFromPreviousUpdate = _dataType;

            if (updateDependencies)
            {
                // if we are creating a new dependency need to set up the dependencies
                TypeDefinitionSupport.SetTypeDefinitionDependencies(value, this);
            }

            SetDataType(value, notify);

            // Enlisted after the field changes, so the undo pair is the recorded previous type and
            // the new current type.
            TransactionRecruiter.EnlistPropertyItem(
                this,
                "DataType",
                DataTypeFromPreviousUpdate,
                _dataType,
                (p, _) => SetDataType(p, false),
                TransactionHints.Semantic);
        }

        #endregion

        #region DynamicPropertySymbol property
        private DynamicPropertySymbol<ValriTor> _symbol;

        public DynamicPropertySymbol Symbol
        {
            get { return _symbol; }
        }
        #endregion

        #region Dependencies

        private DependencyCollection _dependencies;

        private ValriTor _dataTypeFromPreviousUpdate;

        public DependencyCollection Dependencies
        {
            get
            {
                // Built lazily on first use from the current type definition targets; the static
                // setter lets the collection replace this field itself.
                return _dependencies ?? (_dependencies = DependencyCollection.Create(this,
                    _setDependencyCollection,
                    TypeDefinitionSupport.GetTypeDefinitionTargets(this))
                );
            }
        }

        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection
            = (s, d) => { ((TypedefSymbolDependency)s)._dependencies = d; };

        private ValriTor DataTypeFromPreviousUpdate
        {
            get { return _dataTypeFromPreviousUpdate; }
            set
            {
                // Enlisting only on change keeps unchanged updates out of the transaction.
                if (!_dataTypeFromPreviousUpdate.Equals(value))
                {
                    var previous = _dataTypeFromPreviousUpdate;
                    _dataTypeFromPreviousUpdate = value;
                    TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "DataTypeFromPreviousUpdate", // just to avoid loosing it if we have an intermediate Unset_t
                        previous,
                    _dataTypeFromPreviousUpdate,
                    (p, _) => _dataTypeFromPreviousUpdate = p,
                    TransactionHints.Semantic);
                }
            }
        }
        #endregion        

        #region TypeDef support
        /// <summary>Part of IDataTypeReferenceOwner interface
        /// Used by the IElement.BuildTypeDependencies method to create dependencies for every property this element
        /// owns that returns the IDataTypeReferenceOwner.
        /// </summary>
        public void SetOwnedDataType(ValriTor dataType, DynamicProperties.PropertySymbol symbol)
        {
            DataType = dataType;
        }

        /// <summary>
        /// Part of IDataTypeReferenceOwner interface.
        /// Used by the IElement.BuildTypeDependencies method to create dependencies for every property this element
        /// owns that returns the IDataTypeReferenceOwner.
        /// </summary>
        public ValriTor GetOwnedDataType(DynamicProperties.PropertySymbol symbol)
        {
            return DataType;
        }
        #endregion

        #region Persistence
        /// <summary>
        /// The xml element for this model item.
        /// </summary>
        private const string ElementName = "TypeDependency";
        #endregion

        /// <summary>Part of IDependencyTargetExportChanged interface.
        /// Updates the valid target collection of this instance whenever a type definition exports change
        /// </summary>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Ignored when either side is not rooted, when a property change does not touch the
            // cache signature, or when the target is being unresolved.
            if (!Rooted || !envoy.Rooted
                || (data.IsForPropertyChange && !data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
                || data.IsForUnresolve)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Prevent us from breaking while unloading: the type def may not be fully resolved yet. In that case, we
            // need to defer the data item update and actually update it after all the exports are resolved.
            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                // if we queued the update of InputInstances dependencies for later, make sure a revalidation is queued
                // as well
                if (data.IsForPropertyChange && data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
                {
                    // A transaction opens only if none is active; txn is null inside an existing
                    // one, which then carries the enlisted analysis.
                    using (var txn = TransactionManager.BeginTransactionIfNecessary(
                        "Trigger semantic analysis", TransactionPurpose.Important))
                    {
                        TransactionRecruiter.EnlistToTriggerSemanticAnalysis(Owner, "Trigger semantic analysis");

                        if (txn != null)
                        {
                            txn.Commit();
                        }
                    }
                }

                return AsyncHelpers.CompletedTask;
            }

            this.TransactUpdateFromDependency(
                envoy,
                data,
                "Updating DataItem from TypeDefinition",
                () =>
                    {
                        // Rootedness is checked again because the update runs later than the test
                        // at the top.
                        if (!Rooted || !envoy.Rooted)
                            return;

                        Action updateFromValue = () =>
                        {
                            if (Rooted && envoy.Rooted)
                            {
                                // Only full export changes or changes to the type definition's
                                // data type or cache signature refresh DataType.
                                if (!data.IsForPropertyChange
                                    || (data.HasChangedProperty("TypeDefinitionDataType"))
                                    || data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
                                {
                                    // Passes notify true but updateDependencies false, so the
                                    // owner's value follows without rebuilding dependencies.
                                    TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(envoy, this, DataType, data, t => UpdateDataType(t, false, true));
                                }
                            }
                        };

                        // set the value now so it is available to be referenced as it currently is
                        updateFromValue();
                        
                        // finally update value from the symbol after any allowable text changes are applied
                        TransactionManager.AttachAnonymousPostTransactionSideEffect(this, updateFromValue);

                        if (data.HasChangedProperty("TypeDefinitionDefaultDefaultValue"))
                        {
                            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(Owner, "Default Value");
                        }
                    });

            return AsyncHelpers.CompletedTask;
        }
 
        #region Restricted Static PropertySymbols
        /// <summary>
        /// This indirection is logically an add on to the set of symbols referenced by the static constructor.
        /// All element specific symbols must be knwon to avoid or address cyclic references to types in static 
        /// fields (where one field is referenced by another in a field initializer) and for internal tooling support 
        /// that works against the symbols
        /// </summary>

        public static readonly PropertySymbol DataTypePropertySymbol =
            ExposeStaticProperty<TypedefSymbolDependency>(
                "DataType",
                owner => owner.DataType,
                (owner, value) => { owner.DataTypeForLoad = (ValriTor)value; },
                PropertySerializers.DataTypeSerializer,
                ValriTor.Unset);

        /// <summary>
        /// Persisted as the symbol's fully qualified name and resolved through the shared symbol
        /// registry on load.
        /// </summary>
        public static readonly PropertySymbol SymbolPropertySymbol =
            ExposeStaticProperty<TypedefSymbolDependency>(
                "DynamicPropertySymbol",
                obj => obj.Symbol,
                (obj, value) => obj._symbol = (DynamicPropertySymbol<ValriTor>)value,
                SymbolPropertyNameSerializer.Instance,
                string.Empty);

        class SymbolPropertyNameSerializer : BaseSystemModelPropertySerializer
        {
            private static SymbolPropertyNameSerializer _instance;

            public static SymbolPropertyNameSerializer Instance
            {
                get
                {
                    // Lazy creation without a lock; two threads could each build an instance,
                    // which only matters if identity is compared.
                    return _instance ?? (_instance = new SymbolPropertyNameSerializer());
                }
            }

            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                generator.WriteValue(((DynamicPropertySymbol)value).FullyQualifiedName.ToString());
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                DynamicPropertySymbol propertySymbol;
                if (parser.Host.GetSharedExportedValue<IDynamicPropertySymbolRegistry>()
                    .TryGetSymbol(XName.Get(parser.PropertyValue), out propertySymbol))
                {
                    value = propertySymbol;
                    return true;
                }

                // An unknown symbol name fails the parse, leaving value null.
                return false;
            }
        }
        #endregion   
    }
}
