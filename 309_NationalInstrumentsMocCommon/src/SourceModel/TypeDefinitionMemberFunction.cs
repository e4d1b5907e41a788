using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Core = NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents an element with the configuration information for a Type Definition member function.
    /// This includes selected method call information, invokeOperator mode information, and other configuration information.
    /// </summary>
    public sealed class TypeDefinitionMemberFunction : Content, IQualifiedSource, IDependencyTargetExportChanged, IDataTypeReferenceOwner
    {
        #region Fields

        private const string ElementName = "TypeDefinitionMemberFunction";

        private readonly DependencyCollection _dependencies;
        private OwnerComponentCollection _components;

        public const string AccessScopePropertyName = "AccessScope";
        private NIAccessScope _accessScope;
        private bool _mustOverride;
        private bool _overridesMustCallParent;
        private NIFieldAccessPolicies _propertyAccessorDirection;
        #endregion Fields

        #region Properties

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(TypeDefinitionMemberFunction.ElementName, "http://www.ni.com/PlatformFramework");

        #endregion Properties

        #region Constructors/Initializers

        private TypeDefinitionMemberFunction()
        {
            // The dependency list is fixed at construction and read-only, so MemberDependency can
            // always take the first entry and cast it without a check.
            _dependencies = DependencyCollection.CreateReadOnly(new IQualifiedDependency[] { new MemberFunctionDependency(this) });
        }

        /// <summary>
        /// The create method for parser and clone initialization.
        /// </summary>
        /// <param name="elementCreateInfo">The information to initialize the element.</param>
        /// <returns>The new TypeDefinitionMemberFunction instance.</returns>
        [XmlParserFactoryMethod(TypeDefinitionMemberFunction.ElementName, "http://www.ni.com/PlatformFramework")]
        public static TypeDefinitionMemberFunction Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction goes through this factory so the parser and cloning both run Initialize
            // before the element is used.
            var result = new TypeDefinitionMemberFunction();
            result.Initialize(elementCreateInfo);
            return result;
        }

        #endregion Constructors/Initializers

        /// <inheritdoc/>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            Icon iconForTarget = null;

            // To prevent additional serialization schema changes, we want to check if we have the selected method call target first.
            // If we have it and it is not, going to read it from the loaded gcm, we don not wan to regenerate the information.
            if (SelectedMethodCallTarget != null)
            {
                // When a method call target is selected, its icon is preferred over the cached
                // table, so an icon already loaded is not regenerated.
                iconForTarget = SelectedMethodCallTarget.IconModel;
            }
            else
            {
                // Try to get the icon from the Cache
                var iconTableCache = IconTable.GetIconTableCache(Owner);
                if (iconTableCache != null)
                {
                    // With no selected target the icon comes only from the owner's cache; if
                    // neither source has one, nothing is added to the generated table.
                    iconForTarget = iconTableCache.GetIcon(Target);
                }
            }

            // We want to save the icon for the target of this MemberFunction, if we have one.
            if (iconForTarget != null)
            {
                var iconTableToGenerate = IconTable.GetIconTableToGenerate(this, options);
                if (iconTableToGenerate != null)
                {
                    // The icon is keyed by Target, so a member function with an empty Target would
                    // register its icon under that empty name.
                    iconTableToGenerate.AddIcon(Target, iconForTarget);
                }
            }
            // Generation adds the icon as a side effect; the returned components are the same
            // lazily created collection exposed by Components.
            return Components;
        }

        /// <summary>
        /// Gets the TypeDefinition that owns this member function.
        /// </summary>
        public GTypeDefinition TypeDefinition => Definition as GTypeDefinition;

        /// <summary>
        /// Gets the Qualified Name of the target method.
        /// Potentially replaceable with <see cref="MemberDependency"/>.Target but leaving in tact to
        /// potentially lower risk for regression.
        /// </summary>
        public QualifiedName Target
        {
            get
            { 
                return MemberDependency.Target; 
            }
            set
            {
                MemberDependency.Target = value;
            }
        }

        /// <summary>
        /// Gets the method call target that is used to invoke the target of this member function.
        /// </summary>
        public IMethodCallTarget SelectedMethodCallTarget => MemberDependency.SelectedDependencyTargetExport as IMethodCallTarget;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Gets the MemberFunctionDependency for this member function.
        /// </summary>
        public MemberFunctionDependency MemberDependency => (MemberFunctionDependency)Dependencies.First(this);

        /// <summary>
        /// Gets or sets the access scope for this element.
        /// </summary>
        public NIAccessScope AccessScope
        {
            get => _accessScope;
            set
            {
                // Setting the same value returns early so no empty transaction item is enlisted.
                if (_accessScope == value)
                    return;

                // The old value is kept so the transaction can restore it on undo through the
                // setter lambda, which writes the field directly and skips this check.
                var oldValue = _accessScope;
                _accessScope = value;

                // Enlist a transaction item.
                TransactionRecruiter.EnlistPropertyItem(this, AccessScopePropertyName, oldValue, value, (d, _) => _accessScope = d, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets index hint for sorting the polymorphic interface members for a new definition
        /// The signature used to hint at the ordering of a member function in the definition.  Members not in
        /// the hints are appended in alphabetical order.
        /// </summary>
        private ValriTor HintSignature { get; set; }

        /// <summary>
        /// Gets the last known reference signature for this member function.
        /// If SelectedMethodCallTarget is null, we'll return the HintSignature.
        /// This member property will return the SelectedMethodCallTarget signature when possible.
        /// </summary>
        private ValriTor CurrentOrCachedSignature => SelectedMethodCallTarget?.Initialized == true ? SelectedMethodCallTarget.Signature : HintSignature;

        /// <summary>
        /// Gets a value indicating whether the function selected by this function should be inline into its caller.
        /// </summary>
        public bool InlineIntoCaller
        {
            get { return MemberDependency.SelectedTargetEnvoy?.GetFunctionDefinitionSignatureCache()?.InlineIntoCaller ?? false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the method must be overriden when invoked.
        /// </summary>
        public bool MustOverride
        {
            get => _mustOverride;
            set
            {
                if (value == _mustOverride)
                    return;

                // Same pattern as AccessScope: capture the old value, assign, then enlist so undo
                // and redo write the field directly.
                var oldValue = _mustOverride;
                _mustOverride = value;

                TransactionRecruiter.EnlistPropertyItem(this, nameof(MustOverride), oldValue, value, (d, _) => _mustOverride = d, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the override calls the parent before running.
        /// </summary>
        public bool OverridesMustCallParent
        {
            get => _overridesMustCallParent;
            set
            {
                if (value == _overridesMustCallParent)
                    return;

                // Same pattern as AccessScope: capture the old value, assign, then enlist so undo
                // and redo write the field directly.
                var oldValue = _overridesMustCallParent;
                _overridesMustCallParent = value;

                TransactionRecruiter.EnlistPropertyItem(this, nameof(OverridesMustCallParent), oldValue, value, (d, _) => _overridesMustCallParent = d, TransactionHints.Semantic);
            }
        }

        #region Overrides of Element

        /// <inheritdoc />
        protected override void OnDeleting()
        {
            // The dependency is told first so it can release its target while this element is
            // still attached to its owner.
            MemberDependency.OnDelete();

            base.OnDeleting();
        }
        #endregion Overrides of Element

        #region Private Methods

        /// <summary>
        /// Computes a list of parameters that matches the passed-in lambda, in terminal index order.
        /// </summary>
        private IReadOnlyList<ValriTor> GetParametersInSideIndexOrder(Func<ValriTor, bool> terminalSelectorPredicate)
        {
            // Uses the live signature when the target is initialized, otherwise the hint signature
            // saved from the library drag or the last resolve.
            var parameters = CurrentOrCachedSignature.GetParameters().Where(terminalSelectorPredicate);
            bool selectedMethodIsInitialized = SelectedMethodCallTarget?.Initialized == true;

            // Only an initialized target knows terminal side indexes; without one the parameters
            // keep their signature order.
            return selectedMethodIsInitialized
                ? parameters.OrderBy(param => SelectedMethodCallTarget.GetParameterSideIndex(param).Index).ToList()
                : parameters.ToList();
        }

        /// <summary>
        /// Computes a list of parameters marked as "output" in terminal index order.
        /// </summary>
        private IReadOnlyList<ValriTor> GetOutputsInSideIndexOrder()
        {
            var isOutput = new Func<ValriTor, bool>((p) => p.IsOutputOnlyParameter());
            return GetParametersInSideIndexOrder(isOutput);
        }

        /// <summary>
        /// Computes a list of parameters marked as "input" in terminal index order.
        /// </summary>
        private IReadOnlyList<ValriTor> GetInputsInSideIndexOrder()
        {
            var isInput = new Func<ValriTor, bool>((p) => p.IsInputOnlyParameter());
            return GetParametersInSideIndexOrder(isInput);
        }
        #endregion Private Methods

        /// <summary>
        /// Indicates if this envoy can have a selected specialization that's a member function
        /// </summary>
        /// <returns><value>true</value> if the envoy can be used as a selected specialization</returns>
        public static bool EnvoyIsMemberFunction(Envoy envoy)
        {
            // The null check comes first because the helper calls that follow dereference the
            // envoy.
            return envoy != null
                && TypeDefinitionHelpers.EnvoyAllowableAsTypeMember(envoy)
                && envoy.IsReferencedFileEnvoy()
                && envoy.ModelDefinitionType != GTypeControlDefinition.ModelDefinitionTypeBindingKeyword;
        }

        public ValriTor CalculateSpecialAccessorDataType()
        {
            // ElementAt(1) skips the instance parameter at index 0. A getter has outputs
            // (instance, value, error) and a setter has inputs (instance, value, error), so index
            // 1 is the value.
            switch (GetPropertyAccessorDirection())
            {
                case NIFieldAccessPolicies.Get:
                    // This relies on the direction being Get, which requires exactly 3 outputs, so
                    // index 1 exists.
                    return GetOutputsInSideIndexOrder().ElementAt(1).GetDataType();

                case NIFieldAccessPolicies.Set:
                    return GetInputsInSideIndexOrder().ElementAt(1).GetDataType();
            }

            return SolvaNia.Void;
        }

        /// <summary>
        /// Checks to see if the method signature is valid as property accessor
        /// </summary>
        /// <returns>The validity of the method signature as a property accessor.</returns>
        public MemberFunctionPropertyAccessorValidity CheckAccessorValidity()
        {
            // The order of checks sets which reason is reported: an unresolved signature, then the
            // instance terminals, then thralling, then the error terminals, then parameter counts.
            if (CurrentOrCachedSignature.IsUnset())
                return MemberFunctionPropertyAccessorValidity.PropertyAccessorUnresolved;

            var thralledType = CurrentOrCachedSignature.GetDeclaringType();

            // A failure here also guards TryGetInvalidAccessorThrallingReason, whose First() calls
            // would throw on an empty input or output list.
            if (!InputAndOutputParamatersBeginWithType(thralledType))
                return MemberFunctionPropertyAccessorValidity.PropertyAccessorBadThrallingOrder;

            if (TryGetInvalidAccessorThrallingReason(out var invalidAccessorReason))
                return invalidAccessorReason;

            if (!InputAndOutputParamatersEndWithType(SolvaNia.Error))
                return MemberFunctionPropertyAccessorValidity.PropertyAccessorBadErrorTerminal;

            return GetPropertyAccessorDirectionValidity();
        }

        // Return true if the first input parameter and the first output parameter have the same expected type.
        private bool InputAndOutputParamatersBeginWithType(ValriTor typeToCheck)
        {
            IReadOnlyList<ValriTor> inputParams = GetInputsInSideIndexOrder();
            IReadOnlyList<ValriTor> outputParams = GetOutputsInSideIndexOrder();

            var inputStartsWithExpectedType = ParameterAtIndexIsType(inputParams, 0, typeToCheck);
            var outputStartsWithExpectedType = ParameterAtIndexIsType(outputParams, 0, typeToCheck);

            // Use bitwise & to prevent short-circuiting. Otherwise, inputStartsWithExpectedType would always run before outputStartsWithExpectedType.
            return inputStartsWithExpectedType & outputStartsWithExpectedType;
        }

        // Return true if the last input parameter and the last output parameter have the same expected type.
        private bool InputAndOutputParamatersEndWithType(ValriTor typeToCheck)
        {
            IReadOnlyList<ValriTor> inputParams = GetInputsInSideIndexOrder();
            IReadOnlyList<ValriTor> outputParams = GetOutputsInSideIndexOrder();

            // For an empty list the index is -1, which ParameterAtIndexIsType reports as false.
            var inputStartsWithExpectedType = ParameterAtIndexIsType(inputParams, inputParams.Count - 1, typeToCheck);
            var outputStartsWithExpectedType = ParameterAtIndexIsType(outputParams, outputParams.Count - 1, typeToCheck);

            // Use bitwise & to prevent short-circuiting. Otherwise, inputStartsWithExpectedType would always run before outputStartsWithExpectedType.
            return inputStartsWithExpectedType & outputStartsWithExpectedType;
        }

        private bool TryGetInvalidAccessorThrallingReason(out MemberFunctionPropertyAccessorValidity accessorThrallingValidity)
        {
            // Safe only because InputAndOutputParamatersBeginWithType has already required at
            // least one input and one output.
            var inputType = GetInputsInSideIndexOrder().First();
            var outputType = GetOutputsInSideIndexOrder().First();

            bool accessorIsDynamicDispatch = inputType.IsDynamicDispatchInputParameter();

            // A dynamic dispatch input needs a dynamic dispatch output. Otherwise the thrall map
            // must link the output instance back to the input instance.
            if (accessorIsDynamicDispatch && !outputType.IsDynamicDispatchOutputParameter())
            {
                accessorThrallingValidity = MemberFunctionPropertyAccessorValidity.PropertyAccessorUnmatchedUnderspecifiedDynamicThrallingInstance;
                return true;
            }
            else if (!accessorIsDynamicDispatch && !ClassInstanceIsThralled(CurrentOrCachedSignature, inputType, outputType))
            {
                accessorThrallingValidity = MemberFunctionPropertyAccessorValidity.PropertyAccessorUnmatchedThrallingInstance;
                return true;
            }

            accessorThrallingValidity = MemberFunctionPropertyAccessorValidity.PropertyAccessorOk;
            return false;
        }

        private MemberFunctionPropertyAccessorValidity GetPropertyAccessorDirectionValidity()
        {
            if (GetPropertyAccessorDirection() == NIFieldAccessPolicies.Get)
                return MemberFunctionPropertyAccessorValidity.PropertyAccessorOkIsRead;

            if (GetPropertyAccessorDirection() == NIFieldAccessPolicies.Set)
                return MemberFunctionPropertyAccessorValidity.PropertyAccessorOkIsWrite;

            return MemberFunctionPropertyAccessorValidity.PropertyAccessorBadParameterCount;
        }
        internal NIFieldAccessPolicies GetPropertyAccessorDirection()
        {
            // An unset signature always resets the cached direction, so a later signature makes it
            // compute again.
            if (CurrentOrCachedSignature.IsUnset())
            {
                _propertyAccessorDirection = NIFieldAccessPolicies.None;
            }
            else if (_propertyAccessorDirection == NIFieldAccessPolicies.None)
            {
                // The direction is cached. None is also the "not computed" marker, so a signature
                // matching neither shape is recomputed on every call. OnExportsChangedAsync clears
                // the cache when the signature changes.
                _propertyAccessorDirection = ComputePropertyAccessorDirection();
            }

            return _propertyAccessorDirection;
        }

        private NIFieldAccessPolicies ComputePropertyAccessorDirection()
        {
            IReadOnlyList<ValriTor> inputParams = GetInputsInSideIndexOrder();
            IReadOnlyList<ValriTor> outputParams = GetOutputsInSideIndexOrder();

            var numInputParams = inputParams.Count;
            var numOutputParams = outputParams.Count;

            // Getter shape: inputs (instance, error) and outputs (instance, value, error). A
            // setter is the mirror with 3 inputs and 2 outputs.
            if (numInputParams == 2 && numOutputParams == 3)
                return NIFieldAccessPolicies.Get;
            
            if (numInputParams == 3 && numOutputParams == 2)
                return NIFieldAccessPolicies.Set;
            
            return NIFieldAccessPolicies.None;
        }

        /// <summary>
        /// Check an element of the passed-in parameter list to see if it has the exact data type as the expected type or does not exist in the list.
        /// </summary>
        private bool ParameterAtIndexIsType(IReadOnlyList<ValriTor> parameterList, int index, ValriTor expectedType)
        {
            // An index outside the list, including -1, counts as a mismatch, not a match.
            if (parameterList.Count > index)
            {
                ValriTor actualType = parameterList[index].GetDataType();
                // Besides exact equality, a typedef or user class with the same definition name as
                // the declaring type is accepted.
                return actualType.Equals(expectedType) || IsSameNamedTypedefAsDeclaringType(actualType, expectedType);
            }

            return false;
        }

        private bool IsSameNamedTypedefAsDeclaringType(ValriTor type, ValriTor declaringType)
        {
            return (type.IsTypedef() || PFTypes.IsUserDefinedClass(type)) && 
                    type.GetTypeDefinitionQualifiedName() == declaringType.GetTypeDefinitionQualifiedName();
        }

        private static bool ClassInstanceIsThralled(ValriTor signature, ValriTor instanceInParameter, ValriTor instanceOutParameter)
        {
            // Without a thrall map attribute the instance cannot be thralled, so the accessor is
            // rejected.
            if (!ThrallMapHelper.ContainsThrallMapAttribute(signature))
                return false;
            
            var thrallMap = ThrallMapHelper.GetThrallMapAttribute(signature);

            var inParameterName     = instanceInParameter.GetName();
            var outParameterName    = instanceOutParameter.GetName();

            // The map is keyed by output parameter name, and each value lists the input names that
            // the output is thralled to.
            return thrallMap.TryGetValue(outParameterName, out var maybeThrallingInstance) && maybeThrallingInstance.Contains(inParameterName);
        }

        #region IDependencyTargetExport implementation

        /// <inheritdoc />
        public DependencyCollection Dependencies => _dependencies;

        /// <inheritdoc />
        public System.Threading.Tasks.Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // The extra TransactUpdateFromDependency routine is intentionally performed before
            // TypeDefinition.OnExportsChangedAsync is called so the entire update from the dependency happens at once.
            // See DependencyTargetExportChangedHelpers.TransactUpdateFromDependency for details.
            if (!DependencyTargetExportChangedHelpers.ShouldProcessExportChange(this, envoy, data)
                || !StillResolvedToEnvoy(envoy, data)
                || DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }

            // This runs before the hint is overwritten below, because its change test compares the
            // old HintSignature with the new target signature.
            HandleExportsChangeForPropertyAccessor(envoy, data);

            var hintChangedModes = false;
            if (!data.IsForUnresolve && SelectedMethodCallTarget != null)
            {
                // Compare names before replacing the hint; a renamed signature forces the parent
                // type definition to update even when this is not a resolve.
                hintChangedModes = HintSignature.GetName() != SelectedMethodCallTarget.Signature.GetName();
                HintSignature = SelectedMethodCallTarget.Signature;
                // Clear the cached accessor direction so the next query computes it from the new
                // signature.
                _propertyAccessorDirection = NIFieldAccessPolicies.None;
            }

            return (data.IsForResolve || hintChangedModes) ? TypeDefinition.OnExportsChangedAsync(envoy, data) : NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        private void HandleExportsChangeForPropertyAccessor(Envoy envoy, ExportsChangedData data)
        {
            // A member counts as changed when the cached signature property changed, or, except
            // during unresolve, when the hint differs from the target's signature.
            var typeDefinitionMemberChanged = data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName) || (!data.IsForUnresolve && HintSignature != SelectedMethodCallTarget?.Signature);

            // If we are the property accessor of the parent type definition, we need to ask the parent to update us.
            if (Owner is TypeDefinitionMemberProperty owningProperty && (data.IsForResolve || typeDefinitionMemberChanged))
            {
                DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(this, envoy, data, TransactionManager, "Updating TypeDefinitionMemberProperty", true, () =>
                {
                    owningProperty.UpdateFieldTypeDependency();
                });

                // Data type listeners on the type definition are notified only on a real signature
                // change, not on a plain resolve.
                if (typeDefinitionMemberChanged)
                    TypeDefinition.EnlistDataTypePropertyChanged();
            }
        }

        /// <summary>
        ///  Returns true if we haven't switched to a different envoy that wasn't equally unresolved
        /// </summary>
        private bool StillResolvedToEnvoy(Envoy envoy, ExportsChangedData data)
        {
            // An unresolve is always processed. Otherwise the change applies only if the envoy is
            // still the selected target.
            return data.IsForUnresolve
                   || MemberDependency.SelectedTargetEnvoy == envoy
                ;
        }
        #endregion IDependencyTargetExport implementation

        #region Overrides of Content

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            return new Documentation(base.CreateDocumentation())
            {
                InstanceName = FunctionNameEncoding.Encode(Target),
                Name = LocalizedStrings.TypeDefinitionMemberFunction_TypeName
            };
        }
        #endregion Overrides of Content

        /// <see cref="IDataTypeReferenceOwner.SetOwnedDataType"/>
        /// This data type is kept because we don't have a target selected when dragging out of the libraries.
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Kept as the hint because no target exists yet when the function is dragged out of a
            // library; CurrentOrCachedSignature then reads it.
            HintSignature = dataType;
        }

        /// <see cref="IDataTypeReferenceOwner.GetOwnedDataType"/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // Right now we do not have a selection dialog for this member function, if we ever do, we should return that value here instead of the Hint.
            return HintSignature;
        }

        #region Properties
        /// <summary>
        /// DynamicProperty symbol for the target property.
        /// </summary>
        public static readonly PropertySymbol TargetPropertySymbol = ExposeStaticProperty<TypeDefinitionMemberFunction>(
            "Target",
            obj => obj.Target, 
            (obj, value) => obj.Target = (QualifiedName)value, 
            PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        /// <summary>
        /// DynamicProperty symbol for the MustOverride property.
        /// </summary>
        public static readonly PropertySymbol MustOverridePropertySymbol = ExposeStaticProperty<TypeDefinitionMemberFunction>(
            nameof(MustOverride),
            obj => obj.MustOverride,
            (obj, value) => obj.MustOverride = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// DynamicProperty symbol for the OverridesMustCallParent property.
        /// </summary>
        public static readonly PropertySymbol OverridesMustCallParentPropertySymbol = ExposeStaticProperty<TypeDefinitionMemberFunction>(
            nameof(OverridesMustCallParent),
            obj => obj.OverridesMustCallParent,
            (obj, value) => obj.OverridesMustCallParent = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// DynamicProperty symbol for the AccessScope property.
        /// </summary>
        public static readonly PropertySymbol AccessScopePropertySymbol = ExposeStaticProperty<TypeDefinitionMemberFunction>(
            nameof(AccessScope),
            obj => obj.AccessScope,
            (obj, value) => obj.AccessScope = (NIAccessScope)value,
            PropertySerializers.NIAccessScopeSerializer,
            default(NIAccessScope));

        /// <summary>
        /// DynamicProperty symbol for the HintSignature property.
        /// </summary>
        internal static readonly PropertySymbol HintSignaturePropertySymbol = ExposeStaticProperty<TypeDefinitionMemberFunction>(
            nameof(HintSignature),
            obj => obj.HintSignature,
            (obj, value) => obj.HintSignature = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);
        #endregion Properties
    }
}
