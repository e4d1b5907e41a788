using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.MetaDiagram.Compiler
{
    /// <summary>
    /// Interface for a dfir generator that will take a model and generate the DfirRoot definition.
    /// </summary>
    internal interface IDfirGenerator
    {
        /// <summary>
        /// Generate the DfirRoot for a model using the provided spec.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to populate. This is expected to be either empty or be containing only items from previous Generate calls using the same spec.</param>
        /// <param name="sourceModel">The source model containing the items from which to populate <paramref name="dfirRoot"/>.</param>
        /// <param name="buildSpec">The build spec containing the build attributes to generate in the DfirRoot.</param>
        /// <param name="cancellationToken">A token used to cancel this process.</param>
        void Generate(DfirRoot dfirRoot, ICompilableModel sourceModel, BuildSpec buildSpec, CompileCancellationToken cancellationToken);
    }
}
