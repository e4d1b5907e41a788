using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Tests.Comparison
{
    public class CompareViewDecoratorTests
    {
        [Fact]
        public void AnIconEditorShownInACompareViewStaysReadOnly()
        {
            // An icon editor over a definition that is no icon: it has no connector pane view model to decorate.
            // Its content is given, so it makes no list view of its own.
            var editControl = new IconAndConnectorPaneDocumentEditControl { Content = new object() };
            editControl.DataContext = new IconAndConnectorPaneDocumentEditViewModel { EditControl = editControl };
            editControl.Initialize(new DocumentEditControlInfo<IconAndConnectorPaneDocumentEditControl>("Test.Icon", null, new ComparedDefinition(), "Icon", null, null, null), null);

            new IconDocumentEditControlDecorator().Initialize(new CompareDocument(), editControl, CompareSide.Source);

            Assert.True(editControl.IsReadOnly);
        }
    }
}
