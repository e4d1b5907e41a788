using System;
using NationalInstruments.Annotations;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A literal builder scoped to one container; dispose it when the container is finished so
    /// nested builders do not outlive their parent.
    /// </summary>
    public interface IScopedLiteralBuilder : IReentrantLiteralBuilder, IDisposable
    {
        /// <summary>
        /// The current element being worked on
        /// </summary>
        [CanBeNull]
        Element Parent { get; }
        /// <summary>
        /// Returns a new instance of this builder. The LogicalModel property can be different.
        /// </summary>
        [NotNull]
        IScopedLiteralBuilder AddLiteralContainer([NotNull] Literal literalContainerModel);
    }
}
