/*
 * Builds a VI, sets it reentrant inside a top-level user transaction, writes its source file to
 * memory with the universal generator and parses that stream into a fresh source file. The round
 * trip holds only if the generator writes the reentrancy and the parser restores it on the loaded
 * definition.
 */
using System.IO;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The register event callback's new callback VI is made reentrant (FunctionReentrancy.Reentrant); the VI's reentrancy is
    /// saved by name, so the callback VI reads back as reentrant.
    /// </summary>
    public class ReentrancyPersistenceTests
    {
        [Fact]
        public void AReentrantCallbackVIIsSavedAndReadBackReentrant()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost();
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            file.TransactionManager.TransactTopLevel("Reentrant", TransactionPurpose.User, () => vi.Reentrancy = FunctionReentrancy.Reentrant);
            Assert.True(vi.IsReentrant);

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // Rewind the stream, because writing left its position at the end of the written
            // content.
            stream.Position = 0;
            var loaded = new SourceFile(host, null);
            // Parsing runs with transaction recording off, so loading the file is not recorded as
            // an edit.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Callback.gvi", false).ParseSourceFile(loaded, out _);
            }

            // The loaded main definition must be a VI, and its reentrancy must still be Reentrant
            // after the round trip.
            Assert.Equal(FunctionReentrancy.Reentrant, Assert.IsType<VirtualInstrument>(loaded.MainDefinition).Reentrancy);
        }
    }
}
