using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Assigns <see cref="Clump"/>s to the nodes of a <see cref="DfirRoot"/>.
    /// </summary>
    public sealed class ClumperTransform : IDfirTransform
    {
        private ISetNodeClumpStart ClumpAssigner { get; set; }

        /// <summary>
        /// Constructor for the <see cref="ClumperTransform"/>.
        /// </summary>
        /// <param name="clumpAssigner">The <see cref="ISetNodeClumpStart"/> instance that allows for additional node-specific clumping rules to be respected.</param>
        public ClumperTransform(ISetNodeClumpStart clumpAssigner)
        {
            Verifier.VerifyArgumentIsNotNull(clumpAssigner, nameof(clumpAssigner));
            ClumpAssigner = clumpAssigner;
            Clumper = new Clumper();
        }

        /// <summary>
        /// The Clumper that is assigning Clumps to nodes.
        /// </summary>
        internal Clumper Clumper { get; set; }

        #region IDfirTransform interface implementation
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));

            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // Clumping must run before the clump list is read, since the attribute stores a
            // snapshot of Clumper.DiagramClumps taken right after it.
            Clumper.Clump(dfirRoot, ClumpAssigner);

            SparseAttributeToken<List<Clump>> clumpsToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<List<Clump>>(Clumper.DiagramClumpsAttributeName);
            // ToList copies the clumps, so later changes to Clumper.DiagramClumps do not alter the
            // list stored on the root.
            dfirRoot.SetAttribute(clumpsToken, Clumper.DiagramClumps.ToList());
            // This runs after the snapshot is stored, so the stored list keeps the order the
            // clumper produced rather than execution order.
            Clumper.SetClumpsToExecutionOrder();
        }

        #endregion
    }
}
