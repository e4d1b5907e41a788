/*
 * Each test builds a PanelTestDefinition inside a SourceFile, makes its changes in top-level
 * transactions, checks the models, and then steps back with Undo. Two batch rules come in through
 * factories. One factory is exported for the test definition type and the other for SourceFile, so
 * the rule test can show which of them acts on the panel's edits. Saving is checked by writing a
 * file with the universal generator and parsing it into a fresh file under the same host. The last
 * test builds view models over controls in containers of two layouts to probe the designer's
 * movement behavior.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A plug-in's rule of the tests: a free text whose text changes is sized by hand from then on.</summary>
    public sealed class TextSizedByHandRule : BatchRule
    {
        /// <summary>
        /// The Model level is asked for on every transaction; the size-mode change made in Execute
        /// is then undone together with the text change that caused it, as the rule test checks
        /// after Undo.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context) => ModelBatchRuleExecuteLevels.Model;

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Only a change of the Text property of a TextModel switches the size mode; any other
            // property, or an element of another type, is left alone.
            if (item.TargetElement is TextModel text && item.PropertyName == nameof(TextModel.Text))
            {
                text.SizeMode = TextModelSizeMode.Manual;
            }
        }
    }

    /// <summary>
    /// Exported for PanelTestDefinition, the definition type every test here creates, so this rule
    /// takes part in its transactions.
    /// </summary>
    [ExportBatchRuleFactory(typeof(PanelTestDefinition))]
    public sealed class TextSizedByHandRuleFactory : BatchRuleFactory<TextSizedByHandRule>
    {
    }

    /// <summary>
    /// Exported for SourceFile rather than the test definition; the rule test puts this factory in
    /// its catalog and finds the alignment still Left, so this rule makes no change there.
    /// </summary>
    [ExportBatchRuleFactory(typeof(SourceFile))]
    public sealed class OtherDefinitionsRuleFactory : BatchRuleFactory<OtherDefinitionsRule>
    {
    }

    /// <summary>A rule exported for other definitions: it must not run on the tests' panel.</summary>
    public sealed class OtherDefinitionsRule : BatchRule
    {
        /// <summary>
        /// If Execute ran, every TextModel target of any item would be right-aligned, whatever
        /// property changed, so any run would show in the alignment.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context) => ModelBatchRuleExecuteLevels.Final;

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            if (item.TargetElement is TextModel text)
            {
                text.TextAlignment = SMTextAlignment.Right;
            }
        }
    }

    // The panel's element models: the array control (its element, dimensions and type), the free text, image and
    // shape decorations, each changed in undoable transactions and saved and read back under their XML names, and
    // the panel designer's movement rules for the controls of an absolute panel and of an array.
    public class PanelElementModelTests
    {
        /// <summary>
        /// With no host given, the host passed to SourceFile.Create stays null; only the save and
        /// rule tests pass one in.
        /// </summary>
        private static (SourceFile file, PanelTestDefinition definition) CreateFile(ICompositionHost host = null)
        {
            var definition = new PanelTestDefinition();
            return (SourceFile.Create(host, definition), definition);
        }

        /// <summary>
        /// Round-trips a file through XML: the universal generator writes it to memory, and the
        /// parser reads it into a new SourceFile under the same host.
        /// </summary>
        private static SourceFile SaveAndReadBack(ICompositionHost host, SourceFile file)
        {
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // Writing leaves the stream at its end, so it is rewound before parsing or the parser
            // would read from there.
            stream.Position = 0;
            var loaded = new SourceFile(host, null);
            // Recording is switched off while parsing, so loading leaves no undo steps in the new
            // file.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }
            return loaded;
        }

        [Fact]
        public void AnArraysDimensionsRetypeItsArrayAndItsElementIsReplacedInUndoableSteps()
        {
            var (file, definition) = CreateFile();
            var array = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
            var element = new PanelTestControl();
            // Assigning ArrayElement makes the array the element's owner, and the rank-1 type is
            // derived from Int32 as the element type.
            file.TransactionManager.TransactTopLevel("Array", TransactionPurpose.User, () =>
            {
                definition.AddComponent(array);
                array.ArrayElement = element;
                array.RepresentationType = array.CreateArrayTypeFromElementType(PFTypes.Int32);
            });
            Assert.Same(element, array.ArrayElement);
            Assert.Same(array, element.Owner);
            Assert.Equal(1, array.RepresentationType.GetRank());

            // A second dimension keeps the element type; an array type of another rank sets the dimensions.
            file.TransactionManager.TransactTopLevel("2D", TransactionPurpose.User, () => array.Dimensions = 2);
            Assert.Equal(2, array.RepresentationType.GetRank());
            Assert.True(array.RepresentationType.GetElementType().Equals(PFTypes.Int32));
            file.TransactionManager.TransactTopLevel("3D type", TransactionPurpose.User, () => array.RepresentationType = PFTypes.Double.MakeArray(3));
            Assert.Equal(3, array.Dimensions);
            // The failed assignment of 0 throws outside any transaction and adds no undo step, as
            // the three Undo calls below confirm.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => array.Dimensions = 0);

            // Another element takes the old one's place: the array holds one element only.
            var replacement = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Replace", TransactionPurpose.User, () => array.ArrayElement = replacement);
            Assert.Same(replacement, array.ArrayElement);
            // Replacing removes the old element rather than adding a second one beside it, and the
            // old element's owner is cleared.
            Assert.Single(array.Components);
            Assert.Null(element.Owner);

            // Three Undo calls walk back the three transactions in reverse: Replace restores the
            // first element, undoing "3D type" returns to 2 dimensions, and undoing "2D" returns
            // to 1 with a rank-1 type.
            file.TransactionManager.Undo();
            Assert.Same(element, array.ArrayElement);
            file.TransactionManager.Undo();
            Assert.Equal(2, array.Dimensions);
            file.TransactionManager.Undo();
            Assert.Equal(1, array.Dimensions);
            Assert.Equal(1, array.RepresentationType.GetRank());
        }

        [Fact]
        public void AnArraysElementTakesItsDefaultValueFromTheArraysDefaultElementValue()
        {
            var (file, definition) = CreateFile();
            var array = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
            var element = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Array", TransactionPurpose.User, () =>
            {
                definition.AddComponent(array);
                array.ArrayElement = element;
            });

            // The array hands out a default-value provider for its own element; setting the
            // provider's DefaultValue writes the array's DefaultElementValue, and CurrentValue
            // reads the same 5 back.
            var provider = array.GetDefaultValueProviderForChild(element);
            file.TransactionManager.TransactTopLevel("Default", TransactionPurpose.User, () => provider.DefaultValue = 5);
            Assert.Equal(5, array.DefaultElementValue);
            Assert.Equal(5, provider.CurrentValue);
            // A control that is not the array's element gets no provider.
            Assert.Null(array.GetDefaultValueProviderForChild(new PanelTestControl()));

            // Undo returns the default to null, since it was never set before this transaction.
            file.TransactionManager.Undo();
            Assert.Null(provider.DefaultValue);
        }

        [Fact]
        public void TextImageAndShapePropertiesAreUndoneTogether()
        {
            var (file, definition) = CreateFile();
            var text = TextModel.Create(ElementCreateInfo.ForNew);
            var image = ImageModel.Create(ElementCreateInfo.ForNew);
            var ellipse = EllipseModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(text);
                definition.AddComponent(image);
                definition.AddComponent(ellipse);
            });
            // The image source and the brush are kept in variables so the checks can compare the
            // instances held.
            var source = new SMEmbeddedImageSource("AAAA");
            var fill = new SMSolidColorBrush(SMColors.Black);
            // All five properties are set in one transaction, so a single Undo restores each
            // starting value: empty text, AutoWidthHeight, no image source, Fill stretch and no
            // fill.
            file.TransactionManager.TransactTopLevel("Set", TransactionPurpose.User, () =>
            {
                text.Text = "Hello";
                text.SizeMode = TextModelSizeMode.Manual;
                image.ImageSource = source;
                image.Stretch = SMStretch.Uniform;
                ellipse.Fill = fill;
            });
            Assert.Equal("Hello", text.Text);
            // Source returns the same instance that was set through ImageSource.
            Assert.Same(source, image.Source);
            Assert.Same(fill, ellipse.Fill);

            file.TransactionManager.Undo();
            Assert.Equal(string.Empty, text.Text);
            Assert.Equal(TextModelSizeMode.AutoWidthHeight, text.SizeMode);
            Assert.Null(image.ImageSource);
            Assert.Equal(SMStretch.Fill, image.Stretch);
            Assert.Null(ellipse.Fill);
        }

        [Fact]
        public void ArraysTextsAndShapesAreSavedUnderTheirXmlNamesAndReadBack()
        {
            // The catalog names the definition and the three element types saved here; the same
            // host is used again when reading the file back.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelTestDefinition),
                typeof(ArrayViewerModel), typeof(TextModel), typeof(EllipseModel)));
            var (file, definition) = CreateFile(host);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                var array = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
                definition.AddComponent(array);
                // Two dimensions with 3 rows and 4 columns; after reading back, the three values
                // are compared as the triple {2, 3, 4}.
                array.Dimensions = 2;
                array.Rows = 3;
                array.Columns = 4;
                array.Orientation = SMOrientation.Horizontal;
                // This TextModel belongs to the array rather than the definition, so after reading
                // back the title text is the only TextModel among the definition's Components and
                // Single() finds it.
                array.ArrayElement = TextModel.Create(ElementCreateInfo.ForNew);
                var text = TextModel.Create(ElementCreateInfo.ForNew);
                definition.AddComponent(text);
                text.Text = "Title";
                text.TextAlignment = SMTextAlignment.Center;
                definition.AddComponent(EllipseModel.Create(ElementCreateInfo.ForNew));
            });

            // The parsed file's MainDefinition is cast back to the test definition; it holds the
            // array, the text and the ellipse added above.
            var loaded = (PanelTestDefinition)SaveAndReadBack(host, file).MainDefinition;

            var arrayRead = loaded.Components.OfType<ArrayViewerModel>().Single();
            Assert.Equal(new[] { 2, 3, 4 }, new[] { arrayRead.Dimensions, arrayRead.Rows, arrayRead.Columns });
            Assert.Equal(SMOrientation.Horizontal, arrayRead.Orientation);
            Assert.IsAssignableFrom<TextModel>(arrayRead.ArrayElement);
            var textRead = loaded.Components.OfType<TextModel>().Single();
            Assert.Equal("Title", textRead.Text);
            Assert.Equal(SMTextAlignment.Center, textRead.TextAlignment);
            Assert.Single(loaded.Components.OfType<EllipseModel>());
        }

        [Fact]
        public void ARuleExportedForADefinitionTypeRunsOnItsDefinitionsTransactionsAndIsUndoneWithThem()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelTestDefinition),
                typeof(TextSizedByHandRuleFactory), typeof(OtherDefinitionsRuleFactory)));
            var (file, definition) = CreateFile(host);
            var text = TextModel.Create(ElementCreateInfo.ForNew);
            // Adding the text sets no Text property, so the rule leaves the size mode at
            // AutoWidthHeight.
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(text));
            Assert.Equal(TextModelSizeMode.AutoWidthHeight, text.SizeMode);

            // Setting Text in its own transaction makes the rule switch the size mode to Manual;
            // the alignment stays Left because the rule exported for SourceFile makes no change.
            file.TransactionManager.TransactTopLevel("Type", TransactionPurpose.User, () => text.Text = "Typed");
            Assert.Equal(TextModelSizeMode.Manual, text.SizeMode);
            Assert.Equal(SMTextAlignment.Left, text.TextAlignment);

            // One Undo reverts both the text and the size mode the rule changed in the same
            // transaction.
            file.TransactionManager.Undo();
            Assert.Equal(TextModelSizeMode.AutoWidthHeight, text.SizeMode);
        }

        [Fact]
        public void ThePanelDesignerMovesControlsByTheirLayoutsAndGivesNoMoveHandleToAnArraysElement()
        {
            var (file, definition) = CreateFile();
            // One container uses the absolute layout and the other FixedTestLayout, whose
            // controls, as the checks below show, get no movement support.
            var container = new LayoutTestContainer(PanelAbsoluteLayoutBehavior.Instance);
            var fixedContainer = new LayoutTestContainer(new FixedTestLayout());
            var control = new LayoutTestControl();
            var fixedControl = new LayoutTestControl();
            var array = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
            var element = new LayoutTestControl();
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(container);
                definition.AddComponent(fixedContainer);
                container.AddComponent(control);
                container.AddComponent(array);
                array.ArrayElement = element;
                fixedContainer.AddComponent(fixedControl);
            });
            var controlViewModel = new ViewElementViewModel(control);
            var elementViewModel = new ViewElementViewModel(element);
            var fixedViewModel = new ViewElementViewModel(fixedControl);

            // Built with true; the instance built without an argument gives no move handle even to
            // a single control, as the last check shows.
            var movement = new PanelDesignerMovementBehavior(true);
            // The array's element moves by the layout of the array's container.
            Assert.True(movement.IsKeyboardMovementSupported(new[] { controlViewModel, elementViewModel }));
            Assert.True(movement.IsMakeSpaceSupported(new[] { controlViewModel }));
            // A container whose layout offers no movement blocks the whole selection.
            Assert.False(movement.IsKeyboardMovementSupported(new[] { controlViewModel, fixedViewModel }));
            // Guidelines are refused for a control under the fixed layout as well.
            Assert.False(movement.AreGuideLinesSupported(new[] { fixedViewModel }));
            // An empty selection gets no keyboard movement.
            Assert.False(movement.IsKeyboardMovementSupported(new IViewModel[0]));

            // The move handle is offered for one control, not for an array's element or a selection of two.
            Assert.True(movement.IsMoveHandleSupported(new[] { controlViewModel }));
            Assert.False(movement.IsMoveHandleSupported(new[] { elementViewModel }));
            Assert.False(movement.IsMoveHandleSupported(new[] { controlViewModel, fixedViewModel }));
            Assert.False(new PanelDesignerMovementBehavior().IsMoveHandleSupported(new[] { controlViewModel }));
        }
    }
}
