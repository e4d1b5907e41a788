/*
 * Describes one request to build a literal: its type and value, an optional built-in or constant
 * kind, the target scope and the scoped builder. The Create methods derive new contexts, and
 * CreateChildContext pairs a scoped builder with a child type and value for nested literals.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The context used when creating literals.
    /// </summary>
    public interface ICreateLiteralContext : IServiceAggregator, IQueryService
    {
        /// <summary>
        /// The only settable property of the context; the rest are read-only.
        /// </summary>
        bool ApplyFixedConstantFacade { get; set; }

        /// <summary>
        /// Nullable, so no value here means no built-in kind was given.
        /// </summary>
        BuiltInLiteral? BuiltInLiteral { get; }

        ICreateLiteralContext ContextOwner { get; }

        bool IsRoot { get; }

        LiteralConstantType? LiteralConstantType { get; }

        IScopedLiteralBuilder ScopedLiteralBuilder { get; }

        IQualifiedScope TargetScope { get; }

        ValriTor Type { get; }

        bool TypeDerivedFromValue { get; }

        object Value { get; }

        ICreateLiteralContext CreateBuiltInContext(BuiltInLiteral builtInLiteral);

        ICreateLiteralContext CreateContext(ValriTor type, object value);

        ICreateLiteralContext CreateChildContext(IScopedLiteralBuilder scopedLiteralBuilder, ValriTor childType, object childValue);

        void InitializeScope(IScopedLiteralBuilder scopedLiteralBuilder);
    }
}
