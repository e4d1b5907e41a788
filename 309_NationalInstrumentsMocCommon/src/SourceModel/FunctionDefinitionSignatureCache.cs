/*
 * Keeps a cached copy of a function definition's signature data so the method type can be rebuilt
 * without reading the whole definition. The cached data is reentrancy, inline-into-caller,
 * act-as-primitive, declaring type, a ThrallMap, and one DataItemCacheInfo component per call
 * parameter. InitializeFromModelInternal copies the fields from a FunctionDefinition, and
 * CacheParameters replaces the cached data items inside a transaction. On model edits,
 * IsSignatureChange and the parameter filters decide which transactions alter the signature, and
 * HandleModelEdit mirrors property edits into the cached fields. CreateMethodType then builds a
 * ValriTor from the envoy under a model read lock, using those cached values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using CallDirection = NationalInstruments.SourceModel.ParameterCallDirection;
using static NationalInstruments.CommonModel.DynamicDispatchMethodTypeUtilities;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Cached information associated with a FunctionDefinitionEnvoy
    /// </summary>
    public class FunctionDefinitionSignatureCache : ThralledFunctionSignatureCache, IDataTypeReferenceOwner
    {
        /// <summary>
        /// Strongly typed property symbol for <see cref="Reentrancy"/>.
        /// </summary>
        public static readonly PropertySymbol ReentrancyPropertySymbol =
            ExposeStaticProperty<FunctionDefinitionSignatureCache>(
                nameof(Reentrancy),
                obj => obj.Reentrancy,
                (obj, value) => obj.Reentrancy = (FunctionReentrancy)value,
                PropertySerializers.CreateEnumSerializer<FunctionReentrancy>(),
                FunctionReentrancy.None);

        /// <summary>
        /// Name of the read/write property that controls function reentrancy.
        /// </summary>
        public const string ReentrancyPropertyName = "Reentrancy";

        /// <summary>
        /// Strongly typed property symbol for <see cref="InlineIntoCaller"/>.
        /// </summary>
        public static readonly PropertySymbol InlineIntoCallerPropertySymbol =
            ExposeStaticProperty<FunctionDefinitionSignatureCache>(
                nameof(InlineIntoCaller),
                obj => obj.InlineIntoCaller,
                (obj, value) => obj.InlineIntoCaller = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Strongly typed property symbol for <see cref="ActAsPrimitive"/>.
        /// </summary>
        public static readonly PropertySymbol ActAsPrimitivePropertySymbol =
            ExposeStaticProperty<FunctionDefinitionSignatureCache>(
                nameof(ActAsPrimitive),
                obj => obj.ActAsPrimitive,
                (obj, value) => obj.ActAsPrimitive = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Strongly typed property symbol for <see cref="DeclaringType"/>.
        /// </summary>
        public static readonly PropertySymbol DeclaringTypePropertySymbol =
            ExposeStaticProperty<FunctionDefinitionSignatureCache>(
                nameof(DeclaringType),
                obj => obj.DeclaringType,
                (obj, value) => obj.DeclaringType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer,
                ValriTor.Unset);

        /// <summary>
        /// The same name is used by XmlElementName and by the parser factory attribute, so
        /// persisted caches are written and read under one element name in the MocCommon namespace.
        /// </summary>
        private const string ElementName = "FunctionDefinitionSignatureCache";
        /// <summary>
        /// The cached parameters are the DataItemCacheInfo components currently attached to this
        /// cache, in component order; CachedParameters exposes exactly this sequence.
        /// </summary>
        protected internal IEnumerable<DataItemCacheInfo> CachedDataItems => Components.OfType<DataItemCacheInfo>();

        /// <inheritdoc/>
        public override IEnumerable<FunctionParameterCacheInfo> CachedParameters => CachedDataItems;

        /// <summary>
        /// Gets a value indicating whether this instance is associated with a reentrant Vi.
        /// </summary>
        public bool IsReentrant => Reentrancy != FunctionReentrancy.None;

        /// <summary>
        /// Gets or sets the reentrancy of the function.
        /// </summary>
        public FunctionReentrancy Reentrancy { get; protected set; }

        /// <summary>
        /// Gets or sets a value indicating whether the function should be inlined into the caller when compiled.
        /// Does not apply for shared clone functions.
        /// </summary>
        public bool InlineIntoCaller { get; set; }

        /// <summary>
        /// Gets the data type of the owning method
        /// </summary>
        public ValriTor DeclaringType { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether to act as a primitive in terms of the compilation process.
        /// </summary>
        public bool ActAsPrimitive { get; protected set; }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/MocCommon");

        /// <summary>
        /// Parser factory method
        /// </summary>
        /// <param name="elementCreateInfo">Parser creation info</param>
        /// <returns>new parsed object</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static FunctionDefinitionSignatureCache FunctionDefinitionSignatureCacheFactory(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so this factory is the public way to create an
            // instance during XML parsing.
            var sigCache = new FunctionDefinitionSignatureCache();
            // Initialize applies the parse information before the instance is handed back to the
            // parser.
            sigCache.Initialize(elementCreateInfo);
            return sigCache;
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            // The result yields every compatibility entry from the base class first, then adds the
            // MocCommon namespace at schema version zero.
            get
            {
                foreach (var info in base.ParsableNamespaceVersionCompatibility)
                {
                   yield return info;
                }

                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/MocCommon", NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected FunctionDefinitionSignatureCache()
        {
        }

        /// <inheritdoc/>
        protected override FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // Derived caches are created through the same XML factory, so they receive the same
            // initialization as parsed ones.
            return FunctionDefinitionSignatureCacheFactory(elementCreateInfo);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // When no envoy is associated, only the prefix is returned, followed by an empty name.
            return "FunctionDefinitionSignatureCache = " + ((AssociatedEnvoy == null) ? string.Empty : this.AssociatedEnvoy.Name.ToString());
        }

        /// <inheritdoc/>
        public override RecursionSupport Recursion
        {
            // Stateful reentrancy allows immediate recursion. Stateless reentrancy allows
            // immediate recursion when inlined into the caller, and general recursion otherwise.
            // Non-reentrant functions, and any other enum value, get no recursion support.
            get
            {
                if (Reentrancy == FunctionReentrancy.Stateful)
                {
                    return RecursionSupport.ImmediateRecursion;
                }
                else if (Reentrancy == FunctionReentrancy.Stateless)
                {
                    return InlineIntoCaller ? RecursionSupport.ImmediateRecursion : RecursionSupport.Recursion;
                }
                else
                {
                    return RecursionSupport.None;
                }
            }
        }

        /// <inheritdoc/>
        protected override void InitializeFromModelInternal(Element model)
        {
            // The model must be a FunctionDefinition; the cast throws for any other element type.
            var functionDefinition = (FunctionDefinition)model;
            DeclaringType = functionDefinition.DeclaringType;
            Reentrancy = functionDefinition.Reentrancy;
            InlineIntoCaller = functionDefinition.InlineIntoCaller;
            ActAsPrimitive = functionDefinition.ActAsPrimitive;
            // The ThrallMap is copied only when the definition has one, so a null map on the
            // definition leaves the cached map unchanged.
            if (functionDefinition.ThrallMap != null)
            {
                ThrallMap = functionDefinition.ThrallMap;
            }
            // The cached fields are assigned before the base initialization runs, so they are
            // already in place for whatever that step does.
            base.InitializeFromModelInternal(model);
        }

        /// <inheritdoc/>
        protected override void CacheParameters(ICacheableDiagramMethod functionSignature)
        {
            var functionVi = (FunctionDefinition)functionSignature;
            var parameters = functionVi.DataItems;

            // A transaction is started only when one is needed, so undoable may be null; this is
            // why the commit at the end is null-conditional.
            using (var undoable = this.TransactionManager.BeginTransactionIfNecessary("Updating Data Items in FunctionSignature Cache.", TransactionPurpose.ComponentManager))
            {
                // The list is snapshotted with ToList because removing components while
                // enumerating Components directly would change the sequence being walked.
                foreach (var dataItemObject in CachedDataItems.ToList())
                {
                    RemoveComponent(dataItemObject);
                }

                // The cache is rebuilt from scratch, with one DataItemCacheInfo per parameter data
                // item in the order the definition returns them.
                foreach (var parameter in functionVi.GetParameterDataItems())
                {
                    // Asserts that each parameter item returned is marked ForCall before it is
                    // cached.
                    Log.Assert(2800015289u, parameter.ForCall, "Should be ForCall");
                    var parameterInfo = new DataItemCacheInfo(parameter);
                    AddComponent(parameterInfo);
                }

                undoable?.Commit();
            }
        }

        /// <inheritdoc/>
        protected override bool IsSignatureChange(TransactionItem transaction)
        {
            // Any edit to a connector pane or one of its terminals is treated as a signature
            // change without further checks.
            if (transaction.TargetElement is ConnectorPaneTerminal)
            {
                return true;
            }

            if (transaction.TargetElement is ConnectorPane)
            {
                return true;
            }

            if (transaction.TargetElement is FunctionDefinition && IsSignatureChangeOnFunctionDefinition(transaction))
            {
                return true;
            }

            // A unit annotation edit counts only when the target exposes a numeric model that can
            // show unit annotations.
            var numericModel = transaction.TargetElement.QueryService<INumericModel>().FirstOrDefault();
            if (numericModel?.CanShowUnitAnnotation == true &&
                transaction.PropertyName == "UnitAnnotation")
            {
                return true;
            }
            // An owner transaction with a null old or new owner means the element was added or
            // removed. If it is a data item, it becomes a candidate that is judged by its call
            // direction at the end.
            var dataItem = transaction is OwnerComponentTransactionItem ownerTransaction && (ownerTransaction.OldOwner is null || ownerTransaction.NewOwner is null) ?
                transaction.TargetElement as IDataItem :
                null;
            // Changes to a data item's call direction, ForCall flag or call index always alter the
            // signature, whatever the item's current direction.
            if ((transaction.TargetElement is IDataItem)
                && (transaction.PropertyName == IDataItemExtensions.CallDirectionPropertyName ||
                    transaction.PropertyName == IDataItemExtensions.ForCallPropertyName ||
                    transaction.PropertyName == IDataItemExtensions.CallIndexPropertyName))
            {
                return true;
            }
            else if ((transaction.TargetElement is IDataItem)
                && (transaction.PropertyName == IDataItemExtensions.NamePropertyName
                    || transaction.PropertyName == IDataItemExtensions.DataTypePropertyName
                    || transaction.PropertyName == IDataItemExtensions.CallUsagePropertyName))
            {
                // Name, data type and call usage edits only matter for items that take part in the
                // call, so they become candidates instead of returning true immediately.
                dataItem = transaction.TargetElement as IDataItem;
            }
            // A candidate counts only if its call direction is not None. For example, adding a
            // data item whose direction is None is not a signature change.
            return dataItem is not null && dataItem.CallDirection != CallDirection.None;
        }

        private bool IsSignatureChangeOnFunctionDefinition(TransactionItem transaction)
        {
            // Only renames, declaring-type changes, inline-into-caller changes and ThrallMap
            // changes on the definition count; every other definition property, Reentrancy
            // included, returns false here.
            if (transaction.PropertyName == nameof(FunctionDefinition.Name))
            {
                return true;
            }

            if (transaction.PropertyName == nameof(DeclaringType))
            {
                // If the transaction does not carry a typed ValriTor value, the new type cannot be
                // compared, so the change is assumed to alter the signature.
                if (transaction is not TypedPropertyTransactionItem<ValriTor> typedTransaction)
                {
                    return true;
                }

                // A typed declaring-type edit counts only when the new value differs from the
                // declaring type of the current cached Signature.
                if (this.Signature.GetDeclaringType() != typedTransaction.NewValueAsType)
                {
                    return true;
                }
            }

            if (transaction.PropertyName == nameof(InlineIntoCaller))
            {
                return true;
            }

            if (transaction.PropertyName == "ThrallMap")
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc/>
        protected override bool IsParameterChangeMonitoredByCache(IDiagramParameter parameter, TransactionItem transaction)
        {
            // Only DataItem parameters that are ForCall and have a call direction other than None
            // are monitored; all others are ignored before the property name is checked.
            if (parameter is not DataItem dataItem || !dataItem.ForCall || dataItem.CallDirection == CallDirection.None)
            {
                return false;
            }

            return IsRelevantParameterPropertyChange(transaction);
        }

        /// <inheritdoc/>
        protected override bool IsRelevantParameterPropertyChange(TransactionItem transaction)
        {
            // Non-property transactions, such as ownership changes, are never relevant here.
            if (transaction is not PropertyTransactionItem propertyTransaction)
            {
                return false;
            }

            var propertyName = propertyTransaction.PropertyName;
            // The match is exact on the property name string; any property not listed falls
            // through to false.
            return propertyName switch
            {
                // Standard property names
                Element.ElementPropertyName => true,
                nameof(IDataItem.Name) => true,
                nameof(IDataItem.DataType) => true,
                nameof(IDataItem.CallUsage) => true,
                nameof(IDataItem.CallDirection) => true,
                nameof(DataItem.PreferredDirection) => true,
                IDataItemExtensions.ForCallPropertyName => true,
                IDataItemExtensions.DefaultValuePropertyName => true,
                IDataItemExtensions.DefaultTerminalDirectionPropertyName => true,
                IDataItemExtensions.IsLatchedPropertyName => true,
                "CallIndex" => true,
                // Otherwise
                _ => false,
            };
        }

        /// <inheritdoc/>
        protected override ValriTor CreateMethodType(Envoy envoy, TransactionEventArgs transactionArgs)
        {
            // The whole type is built while holding the model read lock, so the envoy and cached
            // state are read consistently.
            using (AcquireModelReadLock())
            {
                // The builder is created from the envoy, then any dynamic dispatch that is illegal
                // for the cached DeclaringType is coerced on it before other settings are applied.
                var builder = CreateFunctionBuilder(envoy);
                CheckAndCoerceIllegalDynamicDispatch(builder, DeclaringType);

                AddParameterCallIndexAttributeIfNeeded(builder);

                // IsStatic is read from the builder after the coercion step, so a builder that is
                // no longer a dynamic dispatch method is marked static.
                builder.IsStatic = !builder.IsDynamicDispatchMethod();
                builder.InlineIntoCaller = InlineIntoCaller;

                // The ThrallMap attribute is added only when a map is cached.
                if (ThrallMap != null)
                {
                    ThrallMapHelper.AddThrallMapAttribute(builder, ThrallMap);
                }

                // A declaring type is attached only when DeclaringType is a class; otherwise the
                // builder keeps no declaring type.
                if (DeclaringType.IsClass())
                {
                    builder.SetDeclaringType(DeclaringType);
                }
                return builder.CreateType();
            }
        }

        private void AddParameterCallIndexAttributeIfNeeded(NIFunctionBuilder functionBuilder)
        {
            // If any parameter has been dropped onto the function, then we need to store the call indices
            // to maintain their value when loading. By storing the call indices we make the parameter count,
            // and direction immutable, so we would break forward compatibility. To avoid that, we only add
            // this attribute as a last resort.
            if (CachedParameters.Any(p => p.SideIndex == SideIndex.Invalid))
            {
                // Call indices are collected only when at least one cached parameter has an
                // invalid side index.
                var callIndices = new List<int>();
                // Builder parameters and cached data items are paired by position. For example,
                // with three builder parameters, the call indices of the first three cached items
                // are recorded in that order.
                for (int i = 0; i < functionBuilder.ParameterBuilders.Count(); i++)
                {
                    var parameterInfo = CachedDataItems.ElementAt(i);
                    callIndices.Add(parameterInfo.CallIndex);
                }

                ParameterCallIndex.AddParameterCallIndexAttribute(functionBuilder, callIndices);
            }
        }

        /// <inheritdoc/>
        protected override void UpdateFieldsWithNewSignature(ValriTor newSignature)
        {
            // Only the declaring type is refreshed from the new signature; reentrancy and the
            // other flags keep their cached values.
            DeclaringType = newSignature.GetDeclaringType();
        }

        /// <inheritdoc/>
        protected override void HandleModelEdit(ModelEditsContext context, TransactionItem transactionItem)
        {
            // The base handling runs first; the cache's own fields are then updated only for
            // property transactions.
            base.HandleModelEdit(context, transactionItem);

            if (transactionItem is not PropertyTransactionItem propertyTransaction)
                 return;

            HandleReentrancyChange(context, propertyTransaction);
            HandleFunctionSignaturePropertyChanges(propertyTransaction);
        }

        private void HandleReentrancyChange(ModelEditsContext context, PropertyTransactionItem propertyTransaction)
        {
            // Only Reentrancy edits on a cacheable diagram method are mirrored, and each one is
            // reported to the context as an exported property change.
            if (propertyTransaction.TargetElement is ICacheableDiagramMethod &&
                propertyTransaction.PropertyName == ReentrancyPropertyName)
            {
                // For Edited and Undone states the transaction's new value is stored; for Redone
                // the old value is stored; any other state leaves the field untouched.
                if (propertyTransaction.State == TransactionState.Edited ||
                    propertyTransaction.State == TransactionState.Undone)
                {
                    Reentrancy = (FunctionReentrancy)propertyTransaction.NewValue;
                    context.AddExportedPropertyChange(ReentrancyPropertyName);
                }
                else if (propertyTransaction.State == TransactionState.Redone)
                {
                    Reentrancy = (FunctionReentrancy)propertyTransaction.OldValue;
                    context.AddExportedPropertyChange(ReentrancyPropertyName);
                }
            }
        }

        private void HandleFunctionSignaturePropertyChanges(PropertyTransactionItem propertyTransaction)
        {
            // Each of the three properties is matched by its property symbol's name, and the same
            // state-to-value choice as for reentrancy is applied to it.
            if (propertyTransaction.TargetElement is ICacheableDiagramMethod)
            {
                if (propertyTransaction.PropertyName == InlineIntoCallerPropertySymbol.Name)
                {
                    if (propertyTransaction.State == TransactionState.Edited ||
                        propertyTransaction.State == TransactionState.Undone)
                    {
                        InlineIntoCaller = (bool)propertyTransaction.NewValue;
                    }
                    else if (propertyTransaction.State == TransactionState.Redone)
                    {
                        InlineIntoCaller = (bool)propertyTransaction.OldValue;
                    }
                }

                if (propertyTransaction.PropertyName == ActAsPrimitivePropertySymbol.Name)
                {
                    if (propertyTransaction.State == TransactionState.Edited ||
                        propertyTransaction.State == TransactionState.Undone)
                    {
                        ActAsPrimitive = (bool)propertyTransaction.NewValue;
                    }
                    else if (propertyTransaction.State == TransactionState.Redone)
                    {
                        ActAsPrimitive = (bool)propertyTransaction.OldValue;
                    }
                }

                if (propertyTransaction.PropertyName == DeclaringTypePropertySymbol.Name)
                {
                    if (propertyTransaction.State == TransactionState.Edited ||
                        propertyTransaction.State == TransactionState.Undone)
                    {
                        DeclaringType = (ValriTor)propertyTransaction.NewValue;
                    }
                    else if (propertyTransaction.State == TransactionState.Redone)
                    {
                        DeclaringType = (ValriTor)propertyTransaction.OldValue;
                    }
                }
            }
        }

        /// <summary>
        /// Set the owned primary symbol to the specified type.
        /// </summary>
        /// <param name="dataType">Type to set primary symbol to.</param>
        /// <param name="symbol">Symbol whose type is being set.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Whichever symbol is passed, the value written is DeclaringType, the only data type
            // this cache owns.
            this.DeclaringType = dataType;
        }

        /// <summary>
        /// Get the owned primary symbol to the specified type.
        /// </summary>
        /// <param name="symbol">Symbol whose type is being queried.</param>
        /// <returns>Type of the symbol queried.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // Whichever symbol is queried, DeclaringType is returned.
            return this.DeclaringType;
        }
    }
}
