using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Disables all <see cref="AdaptToDiagramType"/> data items in the model.
    /// </summary>
    /// <seealso cref="NationalInstruments.Dfir.IDfirTransform" />
    internal sealed class DisableAdaptToDiagramTypeTransform : IDfirTransform
    {
        /// <summary>
        /// Executes the transform on the provided dataflow graph.
        /// </summary>
        /// <param name="dfirRoot">Dataflow graph on which transform should be performed.</param>
        /// <param name="cancellationToken">Provides ability to abort the transform operation.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Loop over all Dfir Datatypes and disable any 'AdaptToDiagramType' datatypes.
            foreach (var dataitem in dfirRoot.DataItems.Where(n => n.AdaptToDiagramType))
            {
                // Registered with the sanity check before the flag is cleared.
                SanityCheckTypeDefinitionDependenciesTransform.Ignore(dataitem);
                dataitem.AdaptToDiagramType = false;
            }
        }
    }
}
