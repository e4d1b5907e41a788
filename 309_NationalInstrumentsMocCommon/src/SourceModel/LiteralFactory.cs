using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Factory responsible for creating supported <see cref="Literal"/>s.
    /// </summary>
    public abstract class LiteralFactory : ILiteralFactory
    {
        private Dictionary<LiteralConstantType, LiteralConstantCreationInfo> _literalConstantToLiteralCreatorInfos;
        private Dictionary<BuiltInLiteral, LiteralCreationInfo> _builtInToLiteralCreatorInfos;
        private List<PredicateLiteralCreationInfo> _predicateToLiteralCreatorInfos;

        /// <inheritdoc />
        public virtual bool CanCreateLiteral(ICreateLiteralContext context)
        {
            return GetLiteralCreatorInfo(context) != null;
        }

        /// <inheritdoc />
        public virtual bool TryGetLiteralConstantValue(ICreateLiteralContext context, out object value)
        {
            var constantInfo = GetLiteralCreatorInfo(context) as LiteralConstantCreationInfo;
            // Only constant entries carry a value; built-in or predicate matches report false with
            // a null value.
            value = constantInfo?.Value;
            return constantInfo != null;
        }

        /// <inheritdoc />
        public virtual Literal CreateFixedConstantLiteral(ICreateLiteralContext context)
        {
            var fixedConstantInfo = GetFixedConstantLiteralCreatorInfo(context);
            return fixedConstantInfo?.CreateLiteral(context);
        }

        /// <inheritdoc />
        public virtual Literal CreateLiteral(ICreateLiteralContext context)
        {
            var info = GetLiteralCreatorInfo(context);
            return info?.CreateLiteral(context);
        }

        /// <inheritdoc />
        public virtual Task<Literal> CreateLiteralAsync(ICreateLiteralContext context)
        {
            // The base implementation has no asynchronous path and always yields null; subclasses
            // override to support it.
            return Task.FromResult<Literal>(null);
        }

        /// <inheritdoc />
        public virtual void OnAnyLiteralCreated(ICreateLiteralContext context, Literal literalModel)
        {
        }

        /// <summary>
        /// Store meta-data about a specific built-in <see cref="Literal"/> and the <see cref="LiteralCreator"/>
        /// needed to create it.
        /// </summary>
        /// <param name="builtInLiteral">Built-in representing the literal kind.</param>
        /// <param name="defaultType">Default <see cref="ValriTor"/> to use if the creation context's type is unset.</param>
        /// <param name="literalCreator">Literal creation function.</param>
        protected void AddBuiltIn(BuiltInLiteral builtInLiteral, ValriTor defaultType, LiteralCreator literalCreator)
        {
            var literalCreationInfo = new BuiltInLiteralCreationInfo(defaultType, literalCreator);
            // Collections are created lazily, so each lookup must tolerate a null collection when
            // nothing of that kind was registered.
            if (_builtInToLiteralCreatorInfos == null)
            {
                _builtInToLiteralCreatorInfos = new Dictionary<BuiltInLiteral, LiteralCreationInfo>();
            }

            // Dictionary.Add throws if the same built-in kind is registered twice.
            _builtInToLiteralCreatorInfos.Add(builtInLiteral, literalCreationInfo);
        }

        /// <summary>
        /// Store meta-data about a specific Literal Constant and the value needed to specify it.
        /// </summary>
        /// <param name="literalConstantType">The Literal Constant Type.</param>
        /// <param name="facadeName">Facade name of the <see cref="Literal"/> to create for this type,
        /// or <c>null</c> if creating a <see cref="Literal"/> without a facade.</param>
        /// <param name="type">Type to use for the <see cref="Literal"/>. Can be <c>null</c> if
        /// <paramref name="modelFacadeCreator"/> is <c>null</c>.</param>
        /// <param name="value">Value to assign to the literal. May be <c>null</c>.</param>
        protected void AddLiteralConstant(LiteralConstantType literalConstantType, string facadeName, ValriTor type, object value)
        {
            // Uses FixedConstantFacade.Create as the facade creator.
            AddLiteralConstant(literalConstantType, facadeName, type, value, FixedConstantFacade.Create);
        }

        /// <summary>
        /// Store meta-data about a specific constant <see cref="Literal"/> and the value needed to specify it.
        /// </summary>
        /// <param name="literalConstantType">The Literal Constant Type.</param>
        /// <param name="facadeName">Facade name of the <see cref="Literal"/> to create for this type,
        /// or <c>null</c> if creating a <see cref="Literal"/> without a facade.</param>
        /// <param name="type">Type to use for the <see cref="Literal"/>. Can be <c>null</c> if
        /// <paramref name="modelFacadeCreator"/> is <c>null</c>.</param>
        /// <param name="value">Value to assign to the literal. May be <c>null</c>.</param>
        /// <param name="modelFacadeCreator">Optional <see cref="Literal"/> facade creator
        /// to call if the type has a <see cref="NamedZeroExtendable"/> data value.
        /// Can be <c>null</c>.</param>
        protected void AddLiteralConstant(LiteralConstantType literalConstantType, string facadeName, ValriTor type, object value,
            Func<IElementCreateInfo, ModelFacade> modelFacadeCreator)
        {
            var literalCreationInfo = new LiteralConstantCreationInfo(facadeName, type, value, modelFacadeCreator);
            if (_literalConstantToLiteralCreatorInfos == null)
            {
                _literalConstantToLiteralCreatorInfos = new Dictionary<LiteralConstantType, LiteralConstantCreationInfo>();
            }
            // Registering the same constant type twice throws, since Dictionary.Add rejects
            // duplicate keys.
            _literalConstantToLiteralCreatorInfos.Add(literalConstantType, literalCreationInfo);
        }

        /// <summary>
        /// Store meta-data about a predicate-based <see cref="Literal"/> and the <see cref="LiteralCreator"/>
        /// needed to create it.
        /// </summary>
        /// <param name="predicate">Predicate used to determine if this information applies to a
        /// specific <see cref="ICreateLiteralContext"/>.</param>
        /// <param name="literalCreator">Literal creation function.</param>
        protected void AddPredicate(Predicate<ICreateLiteralContext> predicate, LiteralCreator literalCreator)
        {
            var literalCreationInfo = new PredicateLiteralCreationInfo(predicate, literalCreator);
            if (_predicateToLiteralCreatorInfos == null)
            {
                _predicateToLiteralCreatorInfos = new List<PredicateLiteralCreationInfo>();
            }

            _predicateToLiteralCreatorInfos.Add(literalCreationInfo);
        }

        private LiteralCreationInfoBase GetFixedConstantLiteralCreatorInfo(ICreateLiteralContext context)
        {
            // Matching is by stored value using object.Equals, not by key; with several constants
            // sharing an equal value, the first one the dictionary enumerates is returned.
            if (context.Value != null && _literalConstantToLiteralCreatorInfos != null)
            {
                foreach (var current in _literalConstantToLiteralCreatorInfos.Values)
                {
                    if (Equals(current.Value, context.Value))
                    {
                        return current;
                    }
                }
            }

            return null;
        }

        private LiteralCreationInfoBase GetLiteralCreatorInfo(ICreateLiteralContext context)
        {
            if (context.LiteralConstantType.HasValue && _literalConstantToLiteralCreatorInfos != null)
            {
                if (_literalConstantToLiteralCreatorInfos.TryGetValue(context.LiteralConstantType.Value, out var literalCreationInfo))
                {
                    return literalCreationInfo;
                }

                return null;
            }

            // A context with a built-in kind but no registered built-in stops here with null, so
            // predicates are consulted only when neither key is present.
            if (context.BuiltInLiteral.HasValue && _builtInToLiteralCreatorInfos != null)
            {
                if (_builtInToLiteralCreatorInfos.TryGetValue(context.BuiltInLiteral.Value, out var literalCreationInfo))
                {
                    return literalCreationInfo;
                }

                return null;
            }

            if (_predicateToLiteralCreatorInfos != null)
            {
                // Predicates are tried in registration order and the first that returns true wins,
                // so register narrower predicates before broader ones.
                return _predicateToLiteralCreatorInfos.FirstOrDefault(info => info.AppliesToType(context));
            }

            return null;
        }

        private static string GetRefnumName(ICreateLiteralContext context)
        {
            string namespaceName = RefnumAttributes.GetRefnumUdrNamespace(context.Type);
            string className = RefnumAttributes.GetRefnumUdrClass(context.Type);
            return GetRefnumName(namespaceName, className);
        }

        private static string GetRefnumName(string namespaceName, string className)
        {
            // For example, namespace "A" and class "B" give "A.B"; a null part becomes an empty
            // string in the concatenation.
            return namespaceName + "." + className;
        }

        private abstract class LiteralCreationInfoBase
        {
            protected abstract Literal CreateLiteralCore(ICreateLiteralContext context);

            public Literal CreateLiteral(ICreateLiteralContext context)
            {
                // Core creation, then type and value setup, then the builder notification; the
                // hook sees the fully configured literal.
                var literal = CreateLiteralCore(context);
                ConfigureLiteral(context, literal);
                // The notification is skipped when the context carries no scoped builder, and it
                // also runs when creation returned null.
                context.ScopedLiteralBuilder?.OnAnyLiteralCreated(context, literal);
                return literal;
            }

            protected virtual void ConfigureLiteral(ICreateLiteralContext context, Literal literal)
            {
                if (literal == null)
                {
                    return;
                }

                var dataType = GetDataType(context);
                literal.DataType = dataType;

                // A non-null context value always ends configuration here: kept as-is when the
                // type was derived from it, otherwise converted to the data type, falling back to
                // that type's default.
                if (context.Value != null)
                {
                    if (context.TypeDerivedFromValue)
                    {
                        literal.Data = context.Value;
                    }
                    else
                    {
                        literal.Data = DataServices.TryConvertDataOrDefaultValue(context.Value, dataType);
                    }

                    return;
                }

                // Reached only when context.Value is null, so this tests whether null is itself a
                // valid value for the data type before falling back to a default.
                if (DataServices.CanHaveValues(dataType) && DataServices.IsValueForValriTor(context.Value, dataType))
                {
                    literal.Data = context.Value;
                    return;
                }

                // May leave Data null when the type has no default value.
                literal.Data = dataType.CreateDefaultValueOrNullIfNone();
            }

            protected virtual ValriTor GetDataType(ICreateLiteralContext context)
            {
                return context.Type;
            }
        }

        private class LiteralCreationInfo : LiteralCreationInfoBase
        {
            private readonly LiteralCreator _literalCreator;

            public LiteralCreationInfo(LiteralCreator literalCreator)
            {
                _literalCreator = literalCreator;
            }

            protected override Literal CreateLiteralCore(ICreateLiteralContext context)
            {
                return _literalCreator(context);
            }
        }

        private sealed class BuiltInLiteralCreationInfo : LiteralCreationInfo
        {
            private readonly ValriTor _defaultType;

            public BuiltInLiteralCreationInfo(ValriTor defaultType, LiteralCreator literalCreator) : base(literalCreator)
            {
                _defaultType = defaultType;
            }

            protected override ValriTor GetDataType(ICreateLiteralContext context)
            {
                // The default type applies only when the context type is unset; for example, an
                // unset context with a default numeric type yields that numeric type.
                return context.Type.IsUnset() ? _defaultType : context.Type;
            }

            protected override Literal CreateLiteralCore(ICreateLiteralContext context)
            {
                var type = GetDataType(context);
                // Rebuilt context so the creator delegate sees the resolved type, keeping the
                // original value.
                var newContext = context.CreateContext(type, context.Value);
                return base.CreateLiteralCore(newContext);
            }
        }

        private sealed class PredicateLiteralCreationInfo : LiteralCreationInfo
        {
            private readonly Predicate<ICreateLiteralContext> _predicate;

            public PredicateLiteralCreationInfo(Predicate<ICreateLiteralContext> predicate,
                LiteralCreator literalCreator) : base(literalCreator)
            {
                _predicate = predicate;
            }

            public bool AppliesToType(ICreateLiteralContext context)
            {
                return _predicate(context);
            }
        }

        private sealed class LiteralConstantCreationInfo : LiteralCreationInfoBase
        {
            private readonly string _facadeName;
            private readonly ValriTor _type;
            private readonly object _value;
            private readonly Func<IElementCreateInfo, ModelFacade> _modelFacadeCreator;

            public LiteralConstantCreationInfo(string facadeName, ValriTor type, object value, Func<IElementCreateInfo, ModelFacade> modelFacadeCreator)
            {
                _facadeName = facadeName;
                _type = type;
                _value = value;
                _modelFacadeCreator = modelFacadeCreator;
            }

            public object Value => _value;

            protected override Literal CreateLiteralCore(ICreateLiteralContext context)
            {
                // The registered type and value replace the caller's, and creation is delegated to
                // the scoped builder, so ScopedLiteralBuilder must be non-null for constant
                // entries.
                var newContext = context.CreateContext(_type, _value);
                return context.ScopedLiteralBuilder.CreateLiteral(newContext);
            }

            /// <summary>
            /// This replaces the base configuration entirely: data type and value are left to
            /// whatever the scoped builder produced, and only the facade is attached.
            /// </summary>
            protected override void ConfigureLiteral(ICreateLiteralContext context, Literal literal)
            {
                // No facade is attached when either the facade name or the creator is null. The
                // literal is used without a null check, so a builder that returns no literal throws here.
                if (_facadeName == null || _modelFacadeCreator == null)
                {
                    return;
                }

                var terminalFacade = _modelFacadeCreator(ElementCreateInfo.ForNew);
                literal.AddLiteralFacade(terminalFacade);
                terminalFacade.Facade = _facadeName;
            }
        }
    }
}
