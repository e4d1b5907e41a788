/*
 * Checks two X3 model rules. A polygroup the parser rejects must not stop the next polygroup in
 * the same stream from being read. A manually configured claim that carries no block must not
 * replace an auto-ID claim already held on that port.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using NationalInstruments.X3.Model.Block;
using Xunit;

namespace NationalInstruments.X3.Model.Tests
{
    /// <summary>
    /// A blocks file with a polygroup the parser rejects, and a manual claim that frees a port auto-ID holds.
    /// </summary>
    public class PolyGroupAndPortClaimTests
    {
        /// <summary>
        /// RunClassConstructor runs a type initializer at most once, so this does nothing more if
        /// ModelTests has already been touched.
        /// </summary>
        static PolyGroupAndPortClaimTests()
        {
            // The log starts once, in ModelTests' type initializer.
            RuntimeHelpers.RunClassConstructor(typeof(ModelTests).TypeHandle);
        }

        [Fact]
        public void APolyGroupAfterARejectedOneIsStillRead()
        {
            var parser = new BlockCollectionParserCore { EditorStringsModel = new EditorStringsModel() };
            var blocks = new List<BlockDefinition>();
            // There are two polygroups in one module. The first names a block family the parser
            // cannot use. The second names a real family and has one mode with a library
            // reference.
            var xml = "<Root><EditorDefinitions><PolyGroups ModuleName=\"LEGO\">" +
                "<PolyGroup Name=\"Old\" BlockFamily=\"NoSuchFamily\"><Block><Mode>Gone</Mode></Block></PolyGroup>" +
                "<PolyGroup Name=\"Math\" BlockFamily=\"DataOperations\"><Block><Mode>Add</Mode><Reference Type=\"VILib\" Name=\"Add.vix\" /></Block></PolyGroup>" +
                "</PolyGroups></EditorDefinitions></Root>";

            // Parsed definitions are appended to the blocks list passed in, and that list is what
            // the assertion inspects.
            parser.ParseEditorDefinitionsCore(new MemoryStream(Encoding.UTF8.GetBytes(xml)), "blocks.xml", new PolyGroupManager(), null, blocks, new List<HardwareDefinition>());

            // Only the second group's mode is expected. The rejected group adds no block, and its
            // failure does not end the reading of the groups after it.
            Assert.Equal(new[] { "Add" }, blocks.Select(b => b.Mode));
        }

        [Fact]
        public void AManualClaimWithoutABlockLeavesTheAutoIDClaim()
        {
            var model = new PortClaimerModel();
            // Imports are satisfied before Initialize, and the model is set up for the EV3 target
            // before any claim is added.
            model.OnImportsSatisfied();
            model.Initialize("EV3");
            // Port 1.1 first gets an auto-ID claim that holds a Touch block.
            model.AddPortClaim(new PortClaim("1.1", PortClaimerPortStatus.AutoIDConfigured, new BlockDefinition(null) { Mode = "Touch" }));

            // A manual claim on the same port with no block. The assertion below expects the
            // earlier auto-ID claim to remain.
            model.AddPortClaim(new PortClaim("1.1", PortClaimerPortStatus.ManuallyConfigured, null));

            Assert.Equal(PortClaimerPortStatus.AutoIDConfigured, model.GetPortClaim("1.1").PortStatus);
        }
    }
}
