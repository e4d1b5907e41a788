using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MetaDiagram.Compiler
{
    /// <summary>
    /// Implementations build a MocReflector for one spec and qualified name, and can be cancelled
    /// through the token.
    /// </summary>
    internal interface IMocReflectorFactory
    {
        /// <summary>
        /// Constructs a <see cref="MocReflector"/> for the passed in source model.
        /// </summary>
        /// <param name="sourceModel">The source model to reflect on.</param>
        /// <param name="cancellationToken">A token used to cancel this process.</param>
        /// <param name="buildSpecSource">The envoy providing the build specs.</param>
        /// <param name="specAndQName">The spec and name to build MoC services for from the source model.</param>
        /// <returns>a MoC Compiler Reflector that provides type and Dependency information.</returns>
        MocReflector Create(IReflectableModel sourceModel, ReflectionCancellationToken cancellationToken, Envoy buildSpecSource, SpecAndQName specAndQName);
    }
}
