using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Helper class to simplify VI creation for persistence
    /// </summary>
    public static class ScratchVIHelper
    {
        /// <summary>
        /// Helper method to create a temporary VI, suitable for custom property saving
        /// </summary>
        /// <param name="host">The composition host to bind the created elements to</param>
        /// <returns>A new virtual instrument object.</returns>
        public static VirtualInstrument CreateScratchVI(ICompositionHost host)
        {
            var elementCreateInfo = new ElementCreateInfo(host);

            var scratchSource = SourceFile.CreateScratchSourceFile(host);

            var vi = VirtualInstrument.Create(elementCreateInfo);
            // A RestoreState transaction adds the VI to the scratch file, so the returned VI
            // already belongs to a source file.
            using (var activeTransaction = scratchSource.TransactionManager.BeginTransaction(
                "Setup VI for save",
                TransactionPurpose.RestoreState))
            {
                scratchSource.AddDefinition(vi);

                // Without Commit, disposing the transaction leaves the definition unadded.
                activeTransaction.Commit();
            }

            return vi;
        }
    }
}
