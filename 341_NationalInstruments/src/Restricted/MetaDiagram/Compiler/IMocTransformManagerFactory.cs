using NationalInstruments.Dfir;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.MetaDiagram.Compiler
{
    /// <summary>
    /// Interface for a MocTransformManager factory.
    /// </summary>
    internal interface IMocTransformManagerFactory
    {
        /// <summary>
        /// The method to create an instance of the MocTransformManager.
        /// </summary>
        /// <param name="specAndQName">The spec and name to build MoC services for from the source model.</param>
        /// <param name="sourceDfir">The source dfir to be used for transforms.</param>
        /// <returns>The MocTransformManager.</returns>
        MocTransformManager Create(SpecAndQName specAndQName, DfirRoot sourceDfir);
    }
}
