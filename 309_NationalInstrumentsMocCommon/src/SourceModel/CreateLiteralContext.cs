using System;

using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides information for creating BuiltInElements from literals
    /// during the process of deserialization or creation of BDSourceViewWires.
    /// </summary>
    /// <remarks>
    /// A CreateLiteralContext may not be reused across calls to CreateLiteral or CreateConstant.
    /// </remarks>
    public partial class CreateLiteralContext : ServiceAggregator, ICreateLiteralContext
    {
        /// <summary>
        /// Creates a CreateLiteralContext for a built-in literal constant with no
        /// corresponding value, whose desired type will be inferred from its destination.
        /// </summary>
        /// <param name="builtInLiteral">The BuiltInLiteral identifying the kind of literal constant.</param>
        public CreateLiteralContext(BuiltInLiteral builtInLiteral) :
            this(null, null, ValriTor.Unset, null, builtInLiteral, null)
        {
        }

        /// <summary>
        /// Creates a CreateLiteralContext for a built-in literal constant with
        /// the specified value, whose desired type will be inferred from that value.
        /// </summary>
        /// <param name="builtInLiteral">The BuiltInLiteral identifying the kind of literal constant.</param>
        /// <param name="value">The value of the literal constant.</param>
        public CreateLiteralContext(BuiltInLiteral builtInLiteral, object value) :
            this(null, null, value.GetValriTor(), value, builtInLiteral, null)
        {
            // A read locked array view cannot have its type inferred, so callers must use an
            // overload that takes an explicit type.
            ThrowIfValueIsWrappedArray(value);
            TypeDerivedFromValue = true;
        }

        /// <summary>
        /// Creates a CreateLiteralContext for a built-in literal constant with
        /// the specified type.
        /// </summary>
        /// <param name="builtInLiteral">The BuiltInLiteral identifying the kind of literal constant.</param>
        /// <param name="type">The type of the literal constant.</param>
        public CreateLiteralContext(BuiltInLiteral builtInLiteral, ValriTor type) :
            this(null, null, type, null, builtInLiteral, null)
        {
            // Built-in literals take plain types only; a typedef anywhere inside the type,
            // including nested, is rejected.
            ThrowIfTypedef(type);

            // When the type has no default value, Value stays null.
            InitializeDefaultValue(type);
        }

        /// <summary>
        /// Creates a CreateLiteralContext for a built-in literal constant with
        /// the specified type and value.
        /// </summary>
        /// <remarks>
        /// If the value is of type <see cref="IReadLockedArrayView"/>, the data type must
        /// be specified.
        /// </remarks>
        /// <param name="builtInLiteral">The BuiltInLiteral identifying the kind of literal constant.</param>
        /// <param name="type">The desired type of the literal constant.</param>
        /// <param name="value">The value of the literal constant.</param>
        /// <exception cref="ArgumentException">When value is a <see cref="IReadLockedArrayView"/>
        /// but the specified data type is <see cref="ValriTor.Unset"/>.</exception>
        public CreateLiteralContext(BuiltInLiteral builtInLiteral, ValriTor type, object value) :
            this(null, null, type, value, builtInLiteral, null)
        {
            ThrowIfTypedef(type);
        }

        /// <summary>
        /// Initializes an instance of the CreateLiteralContext class with a type specified from a
        /// LiteralConstantType.
        /// </summary>
        /// <param name="literalConstantType">The type of the literal constant.</param>
        public CreateLiteralContext(LiteralConstantType literalConstantType)
        {
            // This constructor leaves Type unset and Value null; only LiteralConstantType is
            // recorded.
            LiteralConstantType = literalConstantType;
        }


        /// <summary>
        /// Initializes an instance of the CreateLiteralContext class with a type derived from
        /// a value specified.
        /// </summary>
        /// <remarks>
        /// If the value is of type <see cref="IReadLockedArrayView"/>, the data type must
        /// be specified.
        /// </remarks>
        /// <param name="value">The value of the literal constant.</param>
        /// <exception cref="ArgumentException">When value is a <see cref="IReadLockedArrayView"/>
        /// but the specified data type is <see cref="ValriTor.Unset"/>.</exception>
        public CreateLiteralContext(object value) :
            this(null, null, value.GetValriTor(), value, null, null)
        {
            ThrowIfValueIsWrappedArray(value);
            TypeDerivedFromValue = true;
        }

        /// <summary>
        /// Initializes an instance of the CreateLiteralContext class with an ValriTor.
        /// </summary>
        /// <remarks>
        /// For serialization purposes, default values are applied to type factory-based types.
        /// When there is no 'default' value for a type, the CreateLiteralContext is constructed with 
        /// a null value. Consuming code can indicate that they require a non-null value due to a missing
        /// default value by using the ThrowIfNoDefaultValue flag.
        /// </remarks>
        /// <param name="type">The ValriTor for which a literal and value will be created.</param>
        [Obsolete("Use the overload that takes an IQualifiedScope (8/12/2016)")]
        public CreateLiteralContext(ValriTor type) :
            this(null, null, type, null, null, null)
        {
            InitializeDefaultValue(type);
        }

        /// <summary>
        /// Initializes an instance of the CreateLiteralContext class with an ValriTor and value.
        /// </summary>
        /// <remarks>
        /// If the value is of type <see cref="IReadLockedArrayView"/>, the data type must
        /// be specified.
        /// </remarks>
        /// <param name="type">The ValriTor for which a literal and value will be created.</param>
        /// <param name="value">The value used when creating a literal and value.</param>
        /// <exception cref="ArgumentException">When value is a <see cref="IReadLockedArrayView"/>
        /// but the specified data type is <see cref="ValriTor.Unset"/>.</exception>
        [Obsolete("Use the overload that takes an IQualifiedScope (8/12/2016)")]
        public CreateLiteralContext(ValriTor type, object value) :
            this(null, null, type, value, null, null)
        {
        }

        /// <summary>
        /// Creates a CreateLiteralContext for a typedef literal constant, if type is a typedef.
        /// </summary>
        /// <param name="targetScope">The scope used for locating type names in the typedef type.</param>
        /// <param name="type">The type of the literal constant.</param>
        /// <remarks>
        /// Although this constructor will also create values for non-typedef types, doing so
        /// this way is prohibited by ThrowIfFacadedPropertyTypeWithoutClientSet. To create a value using a target
        /// scope without a typedef, use the constructor taking the qualified scope with a value.
        /// </remarks>
        /// <exception cref="ArgumentException">When targetScope is null and a typedef is specified.</exception>
        public CreateLiteralContext(IQualifiedScope targetScope, ValriTor type) :
            this(null, targetScope, type, null, null, null)
        {
            // A typedef needs a scope to resolve its type names, so a null scope is allowed only
            // for non-typedef types.
            ThrowIfTypedefAndTargetScopeIsNull(targetScope, type);

            InitializeDefaultValue(type);
        }
        
        /// <summary>
        /// Creates a CreateLiteralContext for a typedef literal constant, if type is a typedef.  If the type
        /// has any CoerceDataTypeTo or CoerceDataTypeFrom, those coercions are applied
        /// to the value when the literal is added.
        /// </summary>
        /// <param name="targetScope">The scope used for locating type names in the typedef type.</param>
        /// <param name="type">The type of the literal constant.</param>
        /// <param name="value">The value of the literal constant</param>
        /// <remarks>
        /// Although this constructor will also create values for non-typedef types, doing so
        /// this way is prohibited by ThrowIfFacadedPropertyTypeWithoutClientSet. If a value of an array type
        /// is passed, this is treated as an array of the specified element type.
        /// </remarks>
        /// <exception cref="ArgumentException">When targetScope is null and a typedef is specified.</exception>
        public CreateLiteralContext(IQualifiedScope targetScope, ValriTor type, object value) :
            this(null, targetScope, type, value, null, null)
        {
            ThrowIfTypedefAndTargetScopeIsNull(targetScope, type);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a fixed constant facade is applied to the created constant.
        /// </summary>
        public bool ApplyFixedConstantFacade { get; set; }

        /// <summary>
        /// Initializes every setting of the context; the public constructors and the Create*Context methods pass on
        /// to it. A value handed in as a read locked array view (or a provider of one) is stored unwrapped for the
        /// given type, as <see cref="GetUnwrappedValue"/> takes it.
        /// </summary>
        private CreateLiteralContext(IScopedLiteralBuilder scopedLiteralBuilder, IQualifiedScope targetScope, ValriTor type, object value,
            BuiltInLiteral? builtInLiteral, ICreateLiteralContext contextOwner)
        {
            ScopedLiteralBuilder = scopedLiteralBuilder;
            TargetScope = targetScope;
            Type = type;
            BuiltInLiteral = builtInLiteral;
            ContextOwner = contextOwner;
            if (value is IReadLockedArrayView arrayView)
            {
                Value = GetUnwrappedValue(arrayView, type);
            }
            else if (value is IReadLockedArrayViewProvider arrayViewProvider && !type.Equals(ValriTor.Unset))
            {
                using (var lockedView = arrayViewProvider.GetReadLockedDataView())
                {
                    Value = GetUnwrappedValue(lockedView, type);
                }
            }
            else
            {
                Value = value;
            }
        }

        /// <summary>
        /// An unwrapped single item is returned only for a one-dimensional view holding exactly one
        /// element whose runtime type matches the expected type. Any other view yields its whole
        /// backing array, and a null view yields null.
        /// </summary>
        private static object GetUnwrappedValue(IReadLockedArrayView arrayView, ValriTor expectedType)
        {
            if (arrayView == null)
                return null;

            // If an IReadLockedArrayVew is passed in as the value with an array type, then asume the element type of that array
            if (arrayView.ArrayRank == 1 && arrayView.Value.Length == 1 && arrayView.ElementType == PFTypes.ValriTorToRuntimeType(expectedType))
                return NativeDataWrapperArrayHelper.UnwrapSingleItem(arrayView);
            else
                return arrayView.Value;
        }

        /// <summary>
        /// Gets the BuiltInLiteral directly on this CreateLiteralContext or,
        /// if this CreateLiteralContext has a ContextOwner and does not have
        /// its own specified literal, returns the BuiltInLiteral provided by the
        /// ContextOwner.
        /// </summary>
        public BuiltInLiteral? BuiltInLiteral
        {
            get { return _builtInLiteral ?? (ContextOwner as CreateLiteralContext)?.BuiltInLiteral; }
            private set { _builtInLiteral = value; }
        }

        private BuiltInLiteral? _builtInLiteral;

        /// <summary>
        /// Gets the CreateLiteralContext owning this one for returning
        /// certain specified BuiltInElements.
        /// </summary>
        public ICreateLiteralContext ContextOwner { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this CreateLiteralContext has
        /// a ContextOwner.  This is most useful because literal lookup for
        /// child CreateLiteralContexts can examine the ContextOwner to determine
        /// whether this CreateLiteralContext is in a parsing environment or not.
        /// </summary>
        public bool IsRoot => ContextOwner == null;

        /// <summary>
        /// Indicates which kind of constant should be produced instead of a BuiltIn literal.
        /// 
        /// This does not directly relate to a ConstantProviderFeatures since that is generic
        /// and provider-specific. However, BuiltIns and ConstantProviders need to agree on 
        /// the exact set of BuiltIns (by provider, naturally) so there's something in common.
        /// </summary>
        public LiteralConstantType? LiteralConstantType { get; private set; }

        /// <summary>
        /// Gets a value indicating the IScopedLiteralBuilder creating literals.
        /// This may be used to retain certain expansion parameters as they descend
        /// when parsing.
        /// </summary>
        public IScopedLiteralBuilder ScopedLiteralBuilder { get; private set; }
        private void ThrowIfTypedef(ValriTor type)
        {
            // IsOrContains checks nested element and field types too, so a cluster that holds a
            // typedef is also rejected.
            if (type.IsOrContains(t => t.IsTypedef()))
                throw new ArgumentException("Typedefs are not allowed when specifying a built in literal.");
        }

        private void ThrowIfTypedefAndTargetScopeIsNull(IQualifiedScope targetScope, ValriTor type)
        {
            if (type.IsOrContains(t => t.IsTypedef()) && targetScope == null)
                throw new ArgumentException("A target scope must be provided to create a literal from a typedef.");
        }

        private void ThrowIfValueIsWrappedArray(object value)
        {
            // The check is on the provider interface, so any value exposing a read locked array
            // view is refused, not just the view itself.
            if (value is IReadLockedArrayViewProvider)
                throw new ArgumentException("A data type must be provided for values that are read locked array views.");
        }

        private void InitializeDefaultValue(ValriTor type)
        {
            // An unset type has no default, so Value is left null and the type is expected to be
            // inferred later.
            if (!type.IsUnset())
            {
                Value = type.CreateDefaultValueOrNullIfNone();
            }
        }
        /// <summary>
        /// Gets the IQualifiedScope that identifies the file context owning the literal
        /// being parsed.
        /// </summary>
        public IQualifiedScope TargetScope { get; private set; }

        /// <summary>
        /// Gets the ValriTor of the value being parsed with this CreateLiteralContext.
        /// </summary>
        public ValriTor Type { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the Type being parsed
        /// has been derived from the given Value.  This is useful
        /// when determining whether to finish closing a ReadLockedArrayView
        /// or whether to leave it open to the owner.
        /// </summary>
        public bool TypeDerivedFromValue { get; private set; }

        /// <summary>
        /// If the value is of type <see cref="IReadLockedArrayView"/>, the data type must
        /// be specified.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Creates a built-in context from another context.
        /// </summary>
        /// <param name="builtInLiteral">The built in literal for this context.</param>
        /// <returns>The new built-in context.</returns>
        public ICreateLiteralContext CreateBuiltInContext(BuiltInLiteral builtInLiteral)
        {
            // The built-in child context carries over this context's builder, scope and type but
            // not its value, and it has no owner, so it counts as a root.
            return new CreateLiteralContext(ScopedLiteralBuilder, TargetScope, Type, null, builtInLiteral, null);
        }

        /// <summary>
        /// This method is designed for generating data literals in port unit tests where the
        /// target scope does not match the type.  It has no questions regarding how that data type should be
        /// presented, so it defaults to zero facade.
        /// </summary>
        /// <param name="type">The type of the literal constant.</param>
        /// <param name="value">The value of the literal constant.</param>
        /// <returns>The new context.</returns>
        public ICreateLiteralContext CreateContext(ValriTor type, object value)
        {
            // The new context has no ContextOwner, so it counts as a root even when created from a
            // child context.
            return new CreateLiteralContext(ScopedLiteralBuilder, TargetScope, type, value, null, null);
        }
        
        /// <summary>
        /// This method is designed for generating data literals created from other constants
        /// e.g. coerce literal replacement.  It has no questions regarding how that data type should be
        /// presented, so it defaults to zero facade.
        /// </summary>
        /// <param name="scopedLiteralBuilder">The literal building service for this scope.</param>
        /// <param name="childType">The type of the literal constant.</param>
        /// <param name="childValue">The value of the literal constant.</param>
        /// <returns>The new context.</returns>
        public ICreateLiteralContext CreateChildContext(IScopedLiteralBuilder scopedLiteralBuilder,
            ValriTor childType, object childValue)
        {
            // Passing this as the owner makes the new context a non-root, so literal lookup can
            // reach this context through ContextOwner.
            return new CreateLiteralContext(scopedLiteralBuilder, TargetScope, childType, childValue, null, this);
        }
        /// <summary>
        /// Allows the literal builder to initialize itself after the createLiteralContext is created.  By having this
        /// bind late, we allow createLiteralContext to remain immutable while adapting to legacy code that creates the
        /// literal context internally.
        /// </summary>
        public void InitializeScope(IScopedLiteralBuilder scopedLiteralBuilder)
        {
            // The builder can be set more than once; each call replaces the previous builder.
            ScopedLiteralBuilder = scopedLiteralBuilder;
        }
    }
}
