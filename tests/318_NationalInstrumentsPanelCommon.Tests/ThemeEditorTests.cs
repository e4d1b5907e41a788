/*
 * Covers opening a theme envoy through the document manager, and ThemeEditorViewModel over a
 * ThemeEditorDefinition built in memory. CreateTheme makes a theme set named Dark with one black
 * brush per key and adds it in a non-user top-level transaction. The tests of filtering, colour
 * edits and renames therefore start from known black brushes, and each change is taken back with
 * the definition's Undo.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ThemeEditor.Design;
using NationalInstruments.ThemeEditor.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The theme editor: a theme file opens in its document through the exported document type, and the editor's view
    // model lists the theme's colours, narrows them to the previewed control's colour groups and writes an edited
    // colour back into the theme, undoably.
    public class ThemeEditorTests
    {
        private static ThemeEditorDefinition CreateTheme(params string[] brushKeys)
        {
            var definition = ThemeEditorDefinition.Create(new ElementCreateInfo(null, true));
            // The definition is put in a source file with a fresh composition host; its
            // TransactionManager is then used to add the theme.
            SourceFile.Create(CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost))), definition);
            var theme = ThemeSet.Create(ElementCreateInfo.ForNew);
            theme.ThemeName = "Dark";
            foreach (var key in brushKeys)
            {
                var brush = ThemeBrush.Create(ElementCreateInfo.ForNew);
                brush.PropertyName = key;
                // Every brush starts black, so an edited brush can be told apart from the others.
                brush.Value = SMBrush.FromBrush(new SolidColorBrush(Colors.Black));
                theme.ThemeBrushes.Add(brush);
            }
            definition.TransactionManager.TransactTopLevel("Theme", TransactionPurpose.NonUser, () => definition.AddComponent(theme));
            return definition;
        }

        private static string[] Keys(ThemeEditorViewModel viewModel) => viewModel.VisibleColors.Select(item => item.ColorKey).ToArray();

        [Fact]
        public void AThemeFileIsOpenedInTheThemeEditorDocumentThroughItsDocumentType()
        {
            // The catalog exports only the host, the document and file type managers, and the
            // theme editor document type.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(FileTypeManager), typeof(ThemeEditorDocumentType)));
            var project = new Project(host, null, null);
            // The envoy's model definition type is the theme editor's type string, and its name
            // carries the .gtheme extension checked below.
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)ThemeEditorDefinition.ModelDefinitionTypeString, Name = new QualifiedName("Dark.gtheme") };
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => project.AddEnvoy(envoy));

            var document = host.GetSharedExportedValue<IDocumentManager>().BindDocument(envoy);

            Assert.True(Assert.IsType<ThemeEditorDocument>(document).ShowToolBar);
            Assert.Same(host, document.Host);
            Assert.Equal(".gtheme", host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoy).FileExtension);
        }

        [Fact]
        public void TheColoursListedAreThoseOfTheSelectedControlsGroupsOrKeysOrAllWithoutASelection()
        {
            var viewModel = new ThemeEditorViewModel(null, CreateTheme("background_dynamic", "border_dynamic", "border_pressed", "brush01", "indeterminateColor"));
            Assert.Equal(5, viewModel.VisibleColors.Count);

            // border matches border_dynamic and border_pressed, and indeterminateColor matches its
            // own key; background_dynamic and brush01 stay hidden.
            viewModel.Filter(new[] { "border", "indeterminateColor" });
            Assert.Equal(new[] { "border_dynamic", "border_pressed", "indeterminateColor" }, Keys(viewModel));

            // brush does not match brush01, so the list is empty.
            viewModel.Filter(new[] { "brush" });
            Assert.Empty(viewModel.VisibleColors);

            // A null filter shows all five again.
            viewModel.Filter(null);
            Assert.Equal(5, viewModel.VisibleColors.Count);
        }

        [Fact]
        public void AnEditedColourIsWrittenIntoItsThemeBrushAndUndoneWithTheTransaction()
        {
            var definition = CreateTheme("background_dynamic", "border_dynamic");
            var viewModel = new ThemeEditorViewModel(null, definition);
            var item = viewModel.Colors.Single(color => color.ColorKey == "border_dynamic");
            var red = Color.FromArgb(0xFF, 0xFF, 0, 0);

            // The new colour is set on the item, then BrushUpdated runs with the item itself as
            // its parameter to write the colour into the theme.
            item.ColorValue = new SolidColorBrush(red);
            item.BrushUpdated.Execute(item);

            var brushes = definition.Theme.ThemeBrushes;
            Assert.Equal(red, ((SolidColorBrush)brushes.Single(b => b.PropertyName == "border_dynamic").Value.ToBrush()).Color);
            // The other brush stays black: only the edited key changes.
            Assert.Equal(Colors.Black, ((SolidColorBrush)brushes.Single(b => b.PropertyName == "background_dynamic").Value.ToBrush()).Color);

            // A single undo restores black, so the write was one transaction on the definition.
            definition.TransactionManager.Undo();
            Assert.Equal(Colors.Black, ((SolidColorBrush)brushes.Single(b => b.PropertyName == "border_dynamic").Value.ToBrush()).Color);
        }

        [Fact]
        public void RenamingTheThemeRenamesItsThemeSet()
        {
            var definition = CreateTheme();
            var viewModel = new ThemeEditorViewModel(null, definition);

            // Setting ThemeName on the view model renames the theme set; after undo, Dark is read
            // back through the view model.
            viewModel.ThemeName = "Light";

            Assert.Equal("Light", definition.Theme.ThemeName);
            definition.TransactionManager.Undo();
            Assert.Equal("Dark", viewModel.ThemeName);
        }
    }
}
