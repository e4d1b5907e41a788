/*
 * Creates a VirtualInstrument and a new scratch source file. It then adds the VI to the file as a
 * definition, inside a transaction that is committed at once, and returns the VI. The file is not
 * returned, and the caller gets the VI only after it has been added to the file.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Helper for creating scratch VIs
    /// </summary>
    public static class ScratchVIHelper
    {
        /// <summary>
        /// Creates a VI inside a new scratch source file
        /// </summary>
        /// <returns>scratch VI definition</returns>
        public static VirtualInstrument CreateScratchVI(ICompositionHost host)
        {
            ElementCreateInfo elementCreateInfo = new ElementCreateInfo(host);
            SourceFile scratchFile = SourceFile.CreateScratchSourceFile(host);
            // The VI is created before any transaction is open; only adding it to the file goes
            // through the file's transaction manager.
            VirtualInstrument scratchVI = VirtualInstrument.Create(elementCreateInfo);

            // The transaction is opened with the Force purpose, and the using block disposes it
            // after the commit.
            using (IActiveTransaction setupVIForSaveTransaction = scratchFile.TransactionManager.BeginTransaction("Setup VI for save", TransactionPurpose.Force))
            {
                scratchFile.AddDefinition(scratchVI);
                setupVIForSaveTransaction.Commit();
            }

            return scratchVI;
        }
    }
}
