/*
 * Drives a panel's clipboard conversion helper with three shapes of data: a file drop from outside
 * the product, a file name in the files-pane format, and data of other formats. Each case checks
 * whether the helper handles the data, the error it reports, and the merge script it stores on the
 * data object in the panel's format. CreateProject makes a project holding a panel and, when
 * asked, one more named file, with a host whose only parser factory is ImageElementFactory, so the
 * scripts ImageHelper writes can be parsed back. Copy-paste conversion is checked last, where the
 * helper returns the script instead of storing it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;
using DataObject = NationalInstruments.Core.DataObject;
using DataFormats = NationalInstruments.Core.DataFormats;

namespace NationalInstruments.PanelCommon.Tests
{
    // Files dropped or pasted on a panel, as a panel's edit control converts them (PanelConvertClipboardDataHelper): a
    // file of the files pane becomes its palette script, files from outside the product the elements of their palette
    // scripts, and what can't be converted gives the message the drop shows.
    public class PanelClipboardConversionTests
    {
        /// <summary>
        /// The format the helper stores its merge script under; the drag-drop tests read their
        /// results back from it.
        /// </summary>
        private const string PanelFormat = "NI_TestPanel";

        // A panel's helper as a panel kind makes it: its clipboard format, the images it takes and the palette script of
        // an image (a test control stands for the image's element).
        private sealed class ImageHelper : PanelConvertClipboardDataHelper
        {
            /// <summary>
            /// externalFiles decides whether drops from outside the product are taken; the third
            /// error case shows such a drop refused when it is false.
            /// </summary>
            public ImageHelper(bool externalFiles)
            {
                PanelClipboardDataFormat = PanelFormat;
                IsExternalFileDragSupported = externalFiles;
            }

            /// <summary>
            /// Only .png is supported; the first test shows the match ignores case (B.PNG is
            /// taken), and files with another extension or none are skipped.
            /// </summary>
            public override IEnumerable<string> SupportedFileFormats => new[] { ".png" };

            /// <summary>
            /// Every supported file yields the same one-element script, whatever its path, so
            /// counting elements in the result counts the converted files.
            /// </summary>
            public override string GetUsablePaletteStringForFileType(ICompositionHost host, string fileExtension, string resourcePath)
            {
                var builder = new MergeScriptBuilder(host);
                builder.AddElement(new MergeElementInfo(new PanelTestControl()));
                return builder.ToString();
            }
        }

        // The factory of the image's element, which the host parses the palette scripts with.
        public static class ImageElementFactory
        {
            [XmlParserFactoryMethod("PanelTestControl", PanelTestDefinition.Namespace)]
            public static Element Create(IElementCreateInfo info) => new PanelTestControl();
        }

        /// <summary>
        /// Both envoys are added in one top-level transaction; the extra one, when named, is the
        /// file the files-pane cases find by name.
        /// </summary>
        private static (ICompositionHost host, Envoy panel) CreateProject(string fileName = null)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ImageElementFactory)));
            var project = new Project(host, null, null);
            var panel = new EmbeddedDefinitionReference();
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                panel.Name = new QualifiedName("Panel.gvi");
                project.AddEnvoy(panel);
                if (fileName != null)
                {
                    var file = new EmbeddedDefinitionReference();
                    file.Name = new QualifiedName(fileName);
                    project.AddEnvoy(file);
                }
            });
            // The host is returned as well, for the copy-paste test, which converts against the
            // host instead of the panel.
            return (host, panel);
        }

        /// <summary>
        /// Wraps file names in the standard file-drop format, the shape of a drag from outside the
        /// product.
        /// </summary>
        private static DataObject FilesFromOutside(params string[] files) => new DataObject(DataFormats.FileDrop, files);

        [Fact]
        public void FilesDroppedFromOutsideTheProductBecomeTheElementsOfTheSupportedOnesInThePanelsFormat()
        {
            var (_, panel) = CreateProject();
            // Of the four names, a.png and B.PNG are supported, so the script holds two elements.
            var data = FilesFromOutside("a.png", "notes.txt", "B.PNG", "noextension");

            var result = new ImageHelper(true).TryConvertDataObjectForDragDropCore(panel, data);

            Assert.True(result.Handled);
            Assert.Null(result.Error);
            var script = MergeScript.FromString((string)data.GetData(PanelFormat), null);
            Assert.Equal(2, script.Root.Elements().Count());
        }

        [Fact]
        public void AFileOfTheFilesPaneIsResolvedInTheProjectAndGivesItsPaletteScript()
        {
            var (_, panel) = CreateProject("logo.png");
            // The data holds only a file name in the files-pane format; with outside drops off,
            // the helper finds logo.png among the project's envoys.
            var data = new DataObject(NationalInstruments.Design.ExternalFileMergeScriptDataService.ClipboardDataFormat, "logo.png");

            var result = new ImageHelper(false).TryConvertDataObjectForDragDropCore(panel, data);

            Assert.True(result.Handled);
            Assert.Null(result.Error);
            Assert.Single(MergeScript.FromString((string)data.GetData(PanelFormat), null).Root.Elements());
        }

        [Fact]
        public void WhatCantBeConvertedGivesTheMessageOfItsKindAndAddsNoPanelData()
        {
            var (_, panel) = CreateProject("logo.bmp");
            // A files-pane .bmp is unsupported, and an empty project item list gives the
            // multiple-items message. An outside drop with outside drops off has nothing
            // convertible, and text data with them on is unsupported.
            var cases = new (DataObject data, bool externalFiles, string error)[]
            {
                (new DataObject(NationalInstruments.Design.ExternalFileMergeScriptDataService.ClipboardDataFormat, "logo.bmp"), false, LocalizedStrings.ClipboardConversionError_FileNotSupported),
                (new DataObject("ProjectItemList", new object[0]), false, LocalizedStrings.ClipboardConversionError_MultipleProjectItems),
                (FilesFromOutside("a.png"), false, LocalizedStrings.ClipboardConversionError_NoConvertibleData),
                (new DataObject("Text", "a.png"), true, LocalizedStrings.ClipboardConversionError_FileNotSupported),
            };

            foreach (var (data, externalFiles, error) in cases)
            {
                var helper = new ImageHelper(externalFiles);
                var result = helper.TryConvertDataObjectForDragDropCore(panel, data);

                // Guards the comparison: a missing localized message would let a null error match
                // a null result.
                Assert.False(string.IsNullOrEmpty(error));
                Assert.Equal(error, result.Error);
                // A refused conversion leaves no data in the panel's format.
                Assert.False(data.GetDataPresent(PanelFormat));
            }
        }

        [Fact]
        public void PastingFilesGivesTheirElementsScriptUnlessTheDataIsAPanelsOwnOrHoldsNoFiles()
        {
            var (host, _) = CreateProject();
            var helper = new ImageHelper(true);

            // Both files are supported, so the returned script holds two elements and no error.
            var pasted = helper.TryConvertClipboardDataForCopyPaste(host, FilesFromOutside("a.png", "b.png"));

            Assert.Equal(2, pasted.MergeScript.Root.Elements().Count());
            Assert.Null(pasted.ErrorMessage);
            var panelData = FilesFromOutside("a.png");
            panelData.SetData(PanelFormat, "<MergeScript />");
            // Data that already holds the panel's own format gives null, and so does data whose
            // only file is unsupported.
            Assert.Null(helper.TryConvertClipboardDataForCopyPaste(host, panelData));
            Assert.Null(helper.TryConvertClipboardDataForCopyPaste(host, FilesFromOutside("notes.txt")));
        }
    }
}
