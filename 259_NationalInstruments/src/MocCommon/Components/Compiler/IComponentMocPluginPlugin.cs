using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Plugin that provides the compiler behavior for a component subtype.
    /// </summary>
    public interface IComponentMocPluginPlugin
    {
        /// <summary>
        /// Gets the identifier of the component subtype handled by this plugin.
        /// </summary>
        string ComponentSubtypeIdentifier { get; }

        /// <summary>
        /// Gets the component runtime type.
        /// </summary>
        DfirRootRuntimeType RuntimeType { get; }

        /// <summary>
        /// Creates the reflector for the given source.
        /// </summary>
        /// <param name="source">The compilable model.</param>
        /// <param name="reflectionCancellationToken">The reflection cancellation token.</param>
        /// <param name="buildSpecSource">The build spec source envoy.</param>
        /// <param name="specAndQName">The spec and qualified name.</param>
        /// <returns>The reflector.</returns>
        MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, SpecAndQName specAndQName);

        /// <summary>
        /// Creates the IR builder for the component.
        /// </summary>
        /// <returns>The IR builder.</returns>
        IComponentIRBuilder CreateIRBuilder();

        /// <summary>
        /// Gets the semantic transforms.
        /// </summary>
        /// <param name="buildSpec">The build spec.</param>
        /// <returns>The semantic transforms.</returns>
        IEnumerable<IDfirTransformBase> GetSemanticTransforms(BuildSpec buildSpec);

        /// <summary>
        /// Gets the lowering transforms.
        /// </summary>
        /// <param name="buildSpec">The build spec.</param>
        /// <returns>The lowering transforms.</returns>
        IEnumerable<IDfirTransformBase> GetLoweringTransforms(BuildSpec buildSpec);
    }
}
