using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Interface for the component IR builder.
    /// </summary>
    public interface IComponentIRBuilder
    {
        /// <summary>
        /// The component runtime type.
        /// </summary>
        DfirRootRuntimeType RuntimeType { get; }

        /// <summary>
        /// Builds the IR given an initial IR specification file.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <param name="prebuildFunctor">The optional prebuild function.</param>
        /// <returns>The built IR block diagram object.</returns>
        DfirRoot Build(Envoy componentEnvoy, Action<DfirRoot> prebuildFunctor);
    }
}
