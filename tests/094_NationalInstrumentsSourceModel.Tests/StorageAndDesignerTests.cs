/*
 * Tests three parts of the source model. The first is a zip-backed package of project files, built
 * in memory with SharpZipLib, opened through ZipStorageManager, read by name through a synchronous
 * callback, and copied to another stream. The second is the drag steps of
 * SizingRevertRecommitHelper, run inside an outer user transaction on a file whose setup history
 * has been discarded. The third is the palette controller, composed through a MEF TypeCatalog with
 * two exported loaders, and how it finds a palette base after that base is renamed.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Storage;
using Xunit;

namespace NationalInstruments.SourceModel.Tests
{
    // The single-file package: a project's source files kept as the entries of a zip held in memory, read
    // by name and carried whole to another storage. (Saving into it asks the application's feature set,
    // whose ribbon members Mono's WPF stand-ins can't load, so the package is made here with SharpZipLib.)
    public class ZipPackageTests
    {
        /// <summary>
        /// Takes alternating entry names and texts, so ("a", "x", "b", "y") makes two entries. An
        /// odd count would index past the end at i + 1.
        /// </summary>
        private static MemoryStream MakeZip(params string[] namesAndTexts)
        {
            var stream = new MemoryStream();
            // Because IsStreamOwner is false, disposing the ZipOutputStream still finishes the zip
            // without closing the MemoryStream that is returned.
            using (var zip = new ZipOutputStream(stream) { IsStreamOwner = false })
            {
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(namesAndTexts[i]));
                    byte[] bytes = Encoding.UTF8.GetBytes(namesAndTexts[i + 1]);
                    zip.Write(bytes, 0, bytes.Length);
                    zip.CloseEntry();
                }
            }
            // Rewinds so that whoever opens the zip reads it from its first byte.
            stream.Position = 0;
            return stream;
        }

        private static ZipStorageManager OpenPackage(Stream contents)
        {
            var package = new ZipStorageManager();
            package.SetZipStorage(contents);
            return package;
        }

        /// <summary>
        /// The callback only records the error and the text. The error is rethrown here on the
        /// caller's thread, so tests can use Assert.Throws. This relies on the callback having run
        /// by the time OpenReadStreamSynchronously returns.
        /// </summary>
        private static string Read(ZipStorageManager package, string name)
        {
            string text = null;
            Exception failure = null;
            package.OpenReadStreamSynchronously(name, (stream, error) =>
            {
                failure = error;
                if (stream != null)
                {
                    using (var reader = new StreamReader(stream))
                    {
                        text = reader.ReadToEnd();
                    }
                }
            });
            if (failure != null)
            {
                throw failure;
            }
            return text;
        }

        [Fact]
        public void TheFilesOfAPackageAreReadByNameAndSurviveCopyingThePackage()
        {
            var package = OpenPackage(MakeZip("Project.x3p", "<Project />", "Files/Main.gvi", "main"));

            // The order of Filenames isn't relied on, so the names are sorted before comparing.
            Assert.Equal(new[] { "Files/Main.gvi", "Project.x3p" }, package.Filenames.OrderBy(name => name));
            Assert.Equal("main", Read(package, "Files/Main.gvi"));
            // "main" is four UTF-8 bytes.
            Assert.Equal(4, package.GetFileSize("Files/Main.gvi"));
            // Asking for an entry the zip lacks must end in an IOException.
            Assert.Throws<IOException>(() => Read(package, "Files/Missing.gvi"));

            var copy = new MemoryStream();
            Assert.True(package.CopyZipToStream(copy));
            // The copy is written from the stream's current position, so it is rewound before
            // being reopened as a second package.
            copy.Position = 0;
            var reopened = OpenPackage(copy);
            Assert.Equal("<Project />", Read(reopened, "Project.x3p"));
        }

        [Fact]
        public void AStreamThatIsNoZipIsRefusedAndThePackageStaysUnopened()
        {
            var package = new ZipStorageManager();
            // Plain text isn't a zip, so SetZipStorage refuses it with an ArgumentException.
            Assert.Throws<ArgumentException>(() => package.SetZipStorage(new MemoryStream(Encoding.UTF8.GetBytes("not a zip"))));
            // ToList forces enumeration, in case Filenames is lazy and would otherwise throw only
            // when read.
            Assert.Throws<InvalidOperationException>(() => package.Filenames.ToList());
            Assert.Throws<InvalidOperationException>(() => Read(package, "Project.x3p"));
        }
    }

    // The designer's drag steps: each step of a move or resize is a transaction committed inside the
    // drag's transaction; the next step first takes the previous one back, so the drag ends as one
    // change.
    public class DragStepTests
    {
        private readonly SourceFile _file = new SourceFile();
        private readonly TestDefinition _definition = new TestDefinition();
        private readonly ITransactionManager _manager;
        private readonly TestElement _element = new TestElement { Value = "start" };

        /// <summary>
        /// Builds a namespace holding the definition and its one element inside a NonUser
        /// transaction.
        /// </summary>
        public DragStepTests()
        {
            _manager = _file.TransactionManager;
            using (var transaction = _manager.BeginTransaction("setup", TransactionPurpose.NonUser))
            {
                var ns = new Namespace { Name = new QualifiedName("Tests") };
                ns.Definitions.Add(_definition);
                _file.Namespaces.Add(ns);
                _definition.Children.Add(_element);
                transaction.Commit();
            }
            // Discards the setup transaction so it can't be undone. The drag test relies on this
            // when it expects no undoable transaction after a single undo.
            _manager.DiscardAllTransactions();
        }

        /// <summary>
        /// Each call sets the element to the given value in a nested transaction named "Dragging".
        /// The second delegate first reverts the previous step's committed transaction and hands it
        /// back. The returned completed transaction becomes `last` for the next step.
        /// </summary>
        private ICompletedTransaction Step(ICompletedTransaction last, string value)
        {
            return SizingRevertRecommitHelper.RevertRecommitAction(_manager, value, "Dragging",
                (data, delta, transaction) =>
                {
                    _element.Value = (string)data;
                    return true;
                },
                () =>
                {
                    // The first step of a drag has no earlier step to take back.
                    if (last != null)
                    {
                        last.RevertCommittedNestedTransaction();
                    }
                    return last;
                });
        }

        [Fact]
        public void TheStepsOfADragEndAsOneChangeThatOneUndoTakesBack()
        {
            using (var drag = _manager.BeginTransaction("Move", TransactionPurpose.User))
            {
                var last = Step(null, "step 1");
                Assert.Equal("step 1", _element.Value);
                // Step 2 reverts step 1, which puts the value back to "start", then sets "step 2".
                // So step 2's own change runs from "start" to "step 2".
                last = Step(last, "step 2");
                Assert.Equal("step 2", _element.Value);
                // That is why reverting only the last step returns to "start" rather than to "step
                // 1". Recommitting it puts "step 2" back before the drag commits.
                last.RevertCommittedNestedTransaction();
                Assert.Equal("start", _element.Value);
                last.RecommitCommittedNestedTransaction();
                drag.Commit();
            }
            Assert.Equal("step 2", _element.Value);

            // One undo goes back to "start" and leaves nothing else to undo, so the two steps were
            // recorded as a single user change.
            _manager.RollbackLastCommittedUserTransaction();
            Assert.Equal("start", _element.Value);
            Assert.False(_manager.HasUndoableTransactions);
        }
    }

    // The palette controller keeps each palette base under its name; a base given a new name answers
    // to it there.
    public class PaletteBaseTests
    {
        /// <summary>
        /// The metadata name is the key the controller uses for this loader's palette base.
        /// </summary>
        [Export(typeof(IDesignerPaletteLoader)), ExportMetadata("PaletteName", "Panel")]
        public class PanelLoader : IDesignerPaletteLoader
        {
            public Stream GetPaletteXMLStream()
            {
                return new MemoryStream(Encoding.UTF8.GetBytes("<PaletteControls />"));
            }
        }

        /// <summary>
        /// Reuses PanelLoader's palette XML but is exported under the name "Diagram".
        /// </summary>
        [Export(typeof(IDesignerPaletteLoader)), ExportMetadata("PaletteName", "Diagram")]
        public class DiagramLoader : PanelLoader
        {
        }

        [Fact]
        public void APaletteBaseGivenANewNameTakesItAndIsFoundUnderIt()
        {
            // The catalog lists CompositionHost itself beside the controller, the base and both
            // loaders.
            using (var host = CompositionHost.InitializeWithCatalog(new TypeCatalog(typeof(CompositionHost),
                typeof(DesignerPaletteController), typeof(DesignerPaletteBase), typeof(PanelLoader), typeof(DiagramLoader))))
            {
                var controller = host.CompositionContainer.GetExportedValue<DesignerPaletteController>();
                var paletteBase = controller.GetPaletteBase("Panel");
                paletteBase.PaletteBaseName = "Diagram";
                Assert.Equal("Diagram", paletteBase.PaletteBaseName);
                // After the rename, the controller returns the very same instance under "Diagram".
                Assert.Same(paletteBase, controller.GetPaletteBase("Diagram"));
            }
        }
    }
}
