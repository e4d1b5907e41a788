using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;
using DataFormats = NationalInstruments.Core.DataFormats;

namespace NationalInstruments.PanelCommon.Tests
{
    // Files from outside the product pasted on a panel's designer: the designer's paste asks the panel's edit control,
    // which converts them through its clipboard helper into the elements of their palette scripts. (A drop takes the
    // same hook through the placement tool, whose drop position needs WPF's visuals, which Mono's stand-ins lack.)
    public class PanelPasteConversionTests
    {
        private const string PanelFormat = "NI_TestPanelPaste";

        // A panel's helper that takes images, each a test control.
        private sealed class ImageHelper : PanelConvertClipboardDataHelper
        {
            public ImageHelper()
            {
                PanelClipboardDataFormat = PanelFormat;
                IsExternalFileDragSupported = true;
            }

            public override IEnumerable<string> SupportedFileFormats => new[] { ".png" };

            public override string GetUsablePaletteStringForFileType(ICompositionHost host, string fileExtension, string resourcePath)
            {
                var builder = new MergeScriptBuilder(host);
                builder.AddElement(new MergeElementInfo(new PanelTestControl()));
                return builder.ToString();
            }
        }

        // The panel's edit control (its own initialization registers WPF drag and drop, which Mono's stand-ins lack);
        // without a helper of its own it keeps the panel's generic one.
        private sealed class ImagePanelEditControl : PanelDocumentEditControl
        {
            public bool TakesImages { get; set; } = true;

            protected override void Initialize()
            {
            }

            protected override PanelConvertClipboardDataHelper CreateConvertClipboardDataHelper() =>
                TakesImages ? new ImageHelper() : base.CreateConvertClipboardDataHelper();
        }

        private static (GuidelinePanelModel panel, DesignerEditControlViewModel designer) CreatePanelDesigner(bool takesImages = true)
        {
            PlatformClipboard.InternalOnly = true;
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelClipboardConversionTests.ImageElementFactory)));
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            var panel = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () => definition.AddComponent(panel));
            var editControl = new ImagePanelEditControl { TakesImages = takesImages };
            editControl.Initialize(new DocumentEditControlInfo<ImagePanelEditControl>("Test.Panel", null, panel, "Panel", null, null, null) { ClipboardDataFormat = PanelFormat }, null);
            return (panel, new DesignerEditControlViewModel(editControl) { Definition = definition });
        }

        [Fact]
        public void FilesFromOutsidePastedOnAPanelBecomeTheirPaletteElementsInOneTransaction()
        {
            var (panel, designer) = CreatePanelDesigner();
            var tool = new SelectionToolViewModel(designer);
            PlatformClipboard.SetData(DataFormats.FileDrop, new[] { "a.png", "notes.txt", "b.png" });
            var undoCount = panel.TransactionManager.UndoList.Count;

            Assert.True(tool.CanPaste());
            var pasted = tool.Paste();

            Assert.Equal(2, pasted.Count);
            Assert.All(pasted, element => Assert.IsType<PanelTestControl>(element));
            Assert.Equal(pasted, panel.Components.OfType<PanelTestControl>());
            Assert.Equal(undoCount + 1, panel.TransactionManager.UndoList.Count);
        }

        [Fact]
        public void APanelWithTheGenericHelperPastesItsOwnContentAndConvertsNoFiles()
        {
            var (panel, designer) = CreatePanelDesigner(takesImages: false);
            var tool = new SelectionToolViewModel(designer);
            PlatformClipboard.SetData(DataFormats.FileDrop, new[] { "a.png" });
            Assert.Empty(tool.Paste());

            var builder = new MergeScriptBuilder(panel.Host);
            builder.AddElement(new MergeElementInfo(new PanelTestControl()));
            PlatformClipboard.SetData(PanelFormat, builder.ToString());

            Assert.Single(tool.Paste());
            Assert.Single(panel.Components.OfType<PanelTestControl>());
        }
    }
}
