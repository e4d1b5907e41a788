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
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Dependency to a TypeDef.
    /// </summary>
    internal class TypedefSymbolDependency : Content, IDataTypeReferenceOwner, IDependencyTargetExportChanged, ISymbolDependency, IQualifiedSource
    {
        /// <summary>
        /// Name of the xml element
        /// </summary>
        private const string ElementName = "TypeDependency";

        /// <summary>
        /// Field for <see cref="DataType"/>.
        /// </summary>
        private ValriTor _dataType;

        /// <summary>
        /// Field for <see cref="DataTypeFromPreviousUpdate"/>.
        /// </summary>
        ValriTor _dataTypeFromPreviousUpdate;

        /// <summary>
        /// Field for <see cref="Components"/>.
        /// </summary>
        private IOwnerComponentCollection _components;

        /// <summary>
        /// Field for <see cref="Dependencies"/>.
        /// </summary>
        private DependencyCollection _dependencies;

        /// <summary>
        /// Field for the symbol this dependency is bound to.
        /// </summary>
        private DynamicPropertySymbol<ValriTor> _symbol;

        #region Construction

        /// <summary>
        /// Constructor for the serialization framework
        /// </summary>
        private TypedefSymbolDependency()
        {
            // Starting at Void makes the first loaded type count as the initial value.
            // UpdateDataType then records that type as its own previous value.
            _dataType = PFTypes.Void;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TypedefSymbolDependency(DynamicPropertySymbol<ValriTor> symbol)
        {
            _symbol = symbol;
        }

        /// <summary>
        /// Symbol for dependency element
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<TypedefSymbolDependency>(
            name: "DataType",
            getter: owner => owner.DataType,
            setter: (owner, value) => owner.DataTypeForLoad = (ValriTor)value,
            serializer: PropertySerializers.DataTypeSerializer,
            defaultValue: ValriTor.Unset);

        /// <summary>
        /// Symbol for symbol element
        /// </summary>
        public static readonly PropertySymbol SymbolPropertySymbol = Element.ExposeStaticProperty<TypedefSymbolDependency>(
            name: "DynamicPropertySymbol",
            getter: obj => obj.Symbol,
            setter: (obj, value) => obj._symbol = (DynamicPropertySymbol<ValriTor>)value,
            serializer: SymbolPropertyNameSerializer.Instance,
            defaultValue: string.Empty);

        #endregion

        #region Properties

        /// <summary>
        /// Gets the symbol this item depends on.
        /// </summary>
        public DynamicPropertySymbol Symbol => _symbol;

        /// <summary>
        /// Gets or sets the type of data contained in this reference.
        /// Will never be set to ValriTor.Unset.
        /// </summary>
        public ValriTor DataType
        {
            get { return _dataType; }
            set { UpdateDataType(value, updateDependencies: true, notify: true); }
        }

        /// <summary>
        /// Equal values are a no-op. When the current type is Unset or Void, the previous value
        /// becomes the new value itself, so the first assignment has no distinct previous type.
        /// </summary>
        private void UpdateDataType(ValriTor value, bool updateDependencies, bool notify)
        {
            if (!_dataType.Equals(value))
            {
                if (_dataType.IsUnset() || _dataType.IsVoid())
                {
                    DataTypeFromPreviousUpdate = value;
                }
                else
                {
                    DataTypeFromPreviousUpdate = _dataType;
                }

                if (updateDependencies)
                {
                    TypeDefinitionSupport.SetTypeDefinitionDependencies(value,  this);
                }

                SetDataType(value, notify);
                // Undo and redo restore through SetDataType without notifying the owner and
                // without rewriting dependencies. The old value recorded is
                // DataTypeFromPreviousUpdate.
                TransactionRecruiter.EnlistPropertyItem(this, "DataType", DataTypeFromPreviousUpdate, _dataType,
                                        (p, _) => SetDataType(p, false), TransactionHints.Semantic);
            }
        }

        private void SetDataType(ValriTor value, bool notify)
        {
            _dataType = value;
            if (notify)
            {
                OnDataTypeChanged(value);
            }
        }

        /// <summary>
        /// Pushes the type into the owner's symbol value. Skips when the owner is not rooted or has
        /// no system model facade.
        /// </summary>
        private void OnDataTypeChanged(ValriTor newValue)
        {
            var element = Owner as ISystemModelContent;
            if (!element.IsRooted())
            {
                return;
            }
            var systemModelFacade = element.FindSystemModelFacade();
            if(systemModelFacade == null)
            {
                return;
            }

            ValriTor value;
            // Writes only when the owner already has a value for the symbol and that value
            // differs.
            if (element.TryGetValue(_symbol, out value) && value != newValue)
            {
                systemModelFacade.SetValueUnsafe(element, _symbol, newValue);
            }
        }
        #endregion

        #region IDependencyTargetExportChanged Members

        /// <summary>
        /// Called when the resolution of a dependent item has changed.
        /// </summary>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            //When type def changes, in revision, it only changes the cache signature.
            //we don't want this to trigger updating the DataType
            if (!Rooted || !envoy.Rooted ||
                (data.IsForPropertyChange && !data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName)) ||
                data.IsForUnresolve)
            {
                // Ignored when either side is unrooted, when the target is unresolving, or when a
                // property change does not touch the cache signature.
                return AsyncHelpers.CompletedTask;
            }

            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                //it's necessary to trigger analysis here
                if (data.IsForPropertyChange && data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
                {
                    // A deferred cache signature change still triggers analysis. The transaction
                    // may be null, and it is committed only when this call opened it.
                    using (var transaction = TransactionManager.BeginTransactionIfNecessary("Trigger semantic analysis", TransactionPurpose.User))
                    {
                        TransactionRecruiter.EnlistToTriggerSemanticAnalysis(Owner, "Trigger semantic analysis");
                        transaction?.Commit();
                    }
                }
                return AsyncHelpers.CompletedTask;
            }
            DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(this, envoy, data,
                "Updating DataItem from TypeDefinition", () =>
                {
                    //This has to be inside the TransactUpdateFromDependency because it will be affected
                    //by Undo/Redo.
                    //Also, still need to check "Rooted", because there are some phases in which it's not Rooted (loading etc.)
                    if (!Rooted || !envoy.Rooted)
                    {
                        return;
                    }

                    // Rooted is checked again because this action also runs after the transaction
                    // as a side effect.
                    Action updateAction = () =>
                    {
                        // If in the mean time that rehome transaction happened, return
                        if (!Rooted || !envoy.Rooted)
                        {
                            return;
                        }

                        // either all props changed or the grouped type def changed
                        if (!data.IsForPropertyChange ||
                            data.HasChangedProperty("TypeDefinitionDataType") ||
                            data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
                        {
                            // Dependencies are not rewritten here, but the owner is notified so
                            // its symbol value follows the definition.
                            TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(
                                envoy, this, DataType, data,
                                t =>  UpdateDataType(t, updateDependencies: false, notify: true));

                        }
                    };

                    // Runs now and once more after the transaction completes.
                    updateAction();
                    TransactionManager.AttachAnonymousPostTransactionSideEffect(this, updateAction);

                    //analysis for def value change - if the consolidated default value changes, the owning block
                    // should update the blockdiagram string. the only way that the cons default value can change is if the 
                    // default value of _this_ changes because we just made this data member static as well so there is no dynamism impacting the
                    // consolidated value besides the value in our td.
                    if (data.HasChangedProperty("TypeDefinitionDefaultDefaultValue"))
                    {
                        TransactionRecruiter.EnlistToTriggerSemanticAnalysis(Owner, "Default Value");
                    }
                });

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets the dependencies.
        /// </summary>
        public DependencyCollection Dependencies
        {
            get
            {
                // Created lazily from the type definition targets. _setDependencyCollection can
                // later replace it.
                if (_dependencies == null)
                {
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection,
                        TypeDefinitionSupport.GetTypeDefinitionTargets(this));
                }
                return _dependencies;
            }
        }
        #endregion

        #region XML Serialization

        /// <summary>
        /// Gets the XML element name for this item.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, SystemModelConstants.NamespaceUri);
            }
        }

        #endregion

        /// <summary>
        /// A factory method for instantiating the dependency from a serialized XML.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns>An initialized dependency.</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelConstants.NamespaceUri)]
        public static TypedefSymbolDependency Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new TypedefSymbolDependency();
            result.Init(elementCreateInfo);
            return result;
        }

        #region IDataReferenceOwner Members

        /// <summary>
        /// Gets the components node displayed in the Info window of the project explorer.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        #endregion

        /// <summary>
        /// Load path: records the type and enlists in the transaction, but does not rewrite
        /// dependencies and does not notify the owner.
        /// </summary>
        private ValriTor DataTypeForLoad
        {
            set
            {
                UpdateDataType(value, updateDependencies: false, notify: false);
            }
        }

        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection = (s, d) =>
            ((TypedefSymbolDependency)s)._dependencies = d;

        /// <summary>
        /// Tracked in the transaction so undo restores it together with DataType.
        /// </summary>
        private ValriTor DataTypeFromPreviousUpdate
        {
            get { return _dataTypeFromPreviousUpdate; }
            set
            {
                if (!_dataTypeFromPreviousUpdate.Equals(value))
                {
                    var oldValue = _dataTypeFromPreviousUpdate;
                    _dataTypeFromPreviousUpdate = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "DataTypeFromPreviousUpdate",
                        oldValue,
                        _dataTypeFromPreviousUpdate,
                        (p, _) => _dataTypeFromPreviousUpdate = p,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol) => DataType = dataType;

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol) => DataType;

        #region Xml SerializationMethods for custom serializers

        /// <summary>
        /// Serializes and deserializes data for an TypedefSymbolDependency instance that cannot be done reflectively.
        /// </summary>
        private class SymbolPropertyNameSerializer : BaseSystemModelPropertySerializer
        {
            private static SymbolPropertyNameSerializer _instance;

            public static SymbolPropertyNameSerializer Instance => _instance ?? (_instance = new SymbolPropertyNameSerializer());

            #region IElementPropertySerializer Members

            /// <inheritdoc/>
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                // Written as the symbol's fully qualified name. TryParse looks it up in the
                // registry and fails with a null value when the name is unknown.
                generator.WriteValue(((DynamicPropertySymbol)value).FullyQualifiedName.ToString());
            }

            /// <inheritdoc/>
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                if (parser.Host.GetSharedExportedValue<IDynamicPropertySymbolRegistry>().TryGetSymbol(XName.Get(parser.PropertyValue), out DynamicPropertySymbol symbolResult))
                {
                    value = symbolResult;
                    return true;
                }
                return false;
            }

            #endregion
        }
        #endregion
    }
}
