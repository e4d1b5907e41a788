using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The panel's size commands in the edit control of a panel: a fixed panel shows its width (not its maximum width),
    // a flexible one its maximum width; a width set grows the panel's maximum width with it, and a read-only editor
    // disables the commands.
    public class PanelCommandsTests
    {
        [Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        // The panel edit control's own initialization registers WPF drag and drop, which Mono's stand-ins lack.
        private sealed class TestPanelEditControl : PanelDocumentEditControl
        {
            protected override void Initialize()
            {
            }
        }

        private static (ControlPanelModel panel, TestPanelEditControl editControl, DocumentEditSite site) CreatePanelEditor()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestFeatureSet)));
            var definition = ControlBuilderPanelDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, definition);
            var panel = definition.ControlPanel;
            file.TransactionManager.TransactTopLevel("Size", TransactionPurpose.User, () =>
            {
                panel.Width = 800;
                panel.MaxWidth = 1000;
            });
            var site = new DocumentEditSite(host);
            var editControl = new TestPanelEditControl();
            // The edit control is opened for the panel without marking its visual tree with the site (Mono's WPF
            // stand-ins can't); the commands find it as the content of the site's document editor.
            editControl.Initialize(new DocumentEditControlInfo<TestPanelEditControl>("Test.Panel", null, panel, "Panel", null, null, null), null);
            site.DocumentEditor = new DocumentEditor(null) { Content = editControl };
            return (panel, editControl, site);
        }

        private static ValueCommandParameter Parameter(DocumentEditSite site, object value = null)
        {
            var parameter = new ValueCommandParameter { Value = value };
            var selection = new SelectionCommandParameter();
            selection.Attach(null, site.Host, site);
            parameter.AttachService(selection);
            return parameter;
        }

        [Fact]
        public void AFixedPanelShowsAndSetsItsWidthAndAFlexibleOneItsMaximumWidth()
        {
            var (panel, editControl, site) = CreatePanelEditor();

            var width = Parameter(site);
            Assert.True(PanelCommands.WidthCommand.CanExecute(width, null));
            Assert.Equal(800f, width.Value);
            Assert.True(width.Visible);
            var maximumWidth = Parameter(site);
            PanelCommands.MaximumWidthCommand.CanExecute(maximumWidth, null);
            Assert.False(maximumWidth.Visible);

            // A width beyond the maximum width takes the maximum width with it, in one undoable change.
            PanelCommands.WidthCommand.Execute(Parameter(site, 1200f), null);
            Assert.Equal(1200f, panel.Width);
            Assert.Equal(1200f, panel.MaxWidth);
            panel.TransactionManager.Undo();
            Assert.Equal(800f, panel.Width);
            Assert.Equal(1000f, panel.MaxWidth);

            panel.TransactionManager.TransactTopLevel("Flexible", TransactionPurpose.User, () => panel.LayoutSystem = LayoutSystem.Flexible);
            width = Parameter(site);
            PanelCommands.WidthCommand.CanExecute(width, null);
            Assert.False(width.Visible);
            maximumWidth = Parameter(site);
            PanelCommands.MaximumWidthCommand.CanExecute(maximumWidth, null);
            Assert.True(maximumWidth.Visible);

            editControl.IsReadOnly = true;
            Assert.False(PanelCommands.HeightCommand.CanExecute(Parameter(site), null));
        }
    }
}
