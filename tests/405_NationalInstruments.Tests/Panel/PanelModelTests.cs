/*
 * Defines three panel models and uses them to check panel elements across transactions,
 * persistence and web generation. TestVisualModel installs a batch rule that appends each
 * transaction's collapsed property changes to a list, so a test can read afterwards what the rules
 * saw. The two generable models get their HTML generator in different ways: one through a helper
 * property, the other through IHtmlGeneratorProvider. Most tests build a model in a file created
 * with a null host; only the save-and-read test builds a host, because parsing looks factories up
 * through it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>A drawn panel element of the tests; its rule records the net property changes of each transaction.</summary>
    public sealed class TestVisualModel : VisualModel
    {
        public override XName XmlElementName => XName.Get("TestVisual", TestDefinition.Namespace);

        /// <summary>
        /// The factory's element name matches XmlElementName, so a saved TestVisual element is
        /// parsed back through Create.
        /// </summary>
        [XmlParserFactoryMethod("TestVisual", TestDefinition.Namespace)]
        public static TestVisualModel Create(IElementCreateInfo info)
        {
            return new TestVisualModel();
        }

        /// <summary>
        /// Only ever appended to by the rule; a test clears it to ignore what earlier transactions
        /// recorded.
        /// </summary>
        public List<CollapsedPropertyExpressionTransactionItem> NetChanges { get; } = new List<CollapsedPropertyExpressionTransactionItem>();

        /// <summary>
        /// Adding the rule here ties it to this model instance, so NetChanges only collects this
        /// model's changes.
        /// </summary>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            rules.Add(new NetChangesRule(this));
        }

        private sealed class NetChangesRule : ModelBatchRule
        {
            private readonly TestVisualModel _model;

            public NetChangesRule(TestVisualModel model)
            {
                _model = model;
            }

            /// <summary>
            /// Each run appends the collapsed items of that transaction; several writes to one
            /// property collapse into one item holding the first old and last new value, as the net
            /// change test shows.
            /// </summary>
            public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
            {
                _model.NetChanges.AddRange(UIModel.CollapsedPropertyExpressionItems(items));
            }
        }
    }

    /// <summary>A part of a control of the tests (a plot, say), generated to HTML by the components' helper.</summary>
    public sealed class TestComponentModel : UIComponentModel, IHtmlGenerable
    {
        public override XName XmlElementName => XName.Get("TestComponent", TestDefinition.Namespace);

        /// <summary>
        /// Each instance holds its own helper, which supplies the JSON kind and HTML element name
        /// used in generation.
        /// </summary>
        public HtmlGenerationHelper2 HtmlGenerationHelper { get; } = new TestComponentHtmlGenerationHelper();

        private sealed class TestComponentHtmlGenerationHelper : UIComponentHtmlGenerationHelper
        {
            public override string JsonModelKind => "niTestPlot";

            /// <summary>
            /// This is the element name that GenerateHtmlForModel reports for the plot.
            /// </summary>
            public override string HtmlElementName => "ni-test-plot";
        }
    }

    /// <summary>A caption of the tests, generated to HTML by the generator it gives, from its symbol's HTML generator (a JSON
    /// generator beside it would be looked for through PlatformVisual, which the WPF stand-in under Mono can't start).</summary>
    public sealed class TestCaptionModel : VisualModel, IHtmlGeneratorProvider
    {
        /// <summary>
        /// Caption defaults to none, is localizable, and carries an HTML property generator that
        /// writes it under the caption attribute with the string serializer.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol CaptionSymbol =
            ExposePropertySymbol<TestCaptionModel>("Caption", "none")
                .AsLocalizablePropertyExpression(typeof(TestCaptionModel))
                .WithService(new HtmlPropertyGenerator("caption", HtmlPropertySerializers.StringSerializer));

        public override XName XmlElementName => XName.Get("TestCaption", TestDefinition.Namespace);

        /// <summary>
        /// Explicit interface member that hands out a new generator on each access.
        /// </summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new CaptionHtmlGenerator();

        private sealed class CaptionHtmlGenerator : HtmlGenerator
        {
            public override string JsonModelKind => "niTestCaption";

            public override string HtmlElementName => "ni-test-caption";
        }
    }

    /// <summary>
    /// The panel element model: its properties change in transactions that undo and notify, the model's rules see their
    /// net changes, its sides attach to guidelines, it is saved and read back, and it is generated to HTML or to JSON.
    /// </summary>
    public class PanelModelTests
    {
        /// <summary>
        /// The host is null because these tests never parse; the model is added in its own
        /// transaction, so later transactions start from a model already in the file.
        /// </summary>
        private static (SourceFile file, TestVisualModel model) CreateModel()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var model = new TestVisualModel();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(model));
            return (file, model);
        }

        [Fact]
        public void BoundsAreSetInATransactionThatNotifiesAndUndoes()
        {
            var (file, model) = CreateModel();
            var changed = new List<string>();
            // Subscribed before the move so every notification the transaction raises is recorded.
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => model.Bounds = new SMRect(10, 20, 100, 50));

            Assert.Equal(new SMRect(10, 20, 100, 50), model.Bounds);
            // Setting Bounds raises per-side names such as Left and Width, not only one Bounds
            // change.
            Assert.Contains("Left", changed);
            Assert.Contains("Width", changed);
            Assert.True(model.IsSet(VisualModel.LeftSymbol));

            file.TransactionManager.Undo();
            // After undo the model is back to its defaults: the zero rect, LeftSymbol unset, and
            // no property expressions at all.
            Assert.Equal(new SMRect(0, 0, 0, 0), model.Bounds);
            Assert.False(model.IsSet(VisualModel.LeftSymbol));
            Assert.Empty(model.AllPropertyExpressions);

            // Redo reapplies the whole transaction; Width at 100 shows the new bounds came back.
            file.TransactionManager.Redo();
            Assert.Equal(100f, model.Width);
        }

        [Fact]
        public void TheRulesSeeTheNetChangeOfEachPropertyOfATransaction()
        {
            var (file, model) = CreateModel();
            // Width is first set to 80 and the list cleared, so the next transaction starts from a
            // known old value.
            file.TransactionManager.TransactTopLevel("Size", TransactionPurpose.User, () => model.Width = 80);
            model.NetChanges.Clear();

            // Three writes to two properties give two net changes: Width from 80 to 120, with the
            // 100 between dropped, and Height from null to 30 because Height had never been set.
            file.TransactionManager.TransactTopLevel("Resize", TransactionPurpose.User, () =>
            {
                model.Width = 100;
                model.Height = 30;
                model.Width = 120;
            });

            Assert.Equal(2, model.NetChanges.Count);
            // Width comes first because it was written first in the transaction.
            var width = model.NetChanges[0];
            Assert.Equal(VisualModel.WidthPropertyName, width.PropertyName);
            Assert.Same(model, width.TargetModel);
            Assert.Equal(80f, width.OldValue);
            Assert.Equal(120f, width.NewValue);
            Assert.Null(model.NetChanges[1].OldValue);
            Assert.Equal(30f, model.NetChanges[1].NewValue);
        }

        [Fact]
        public void APanelElementIsSavedWithTheValuesItSetAndReadBack()
        {
            // This test parses, so it needs a host exporting the definition and visual factories.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestDefinition), typeof(TestVisualModel)));
            var definition = new TestDefinition();
            var file = SourceFile.Create(host, definition);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                var visual = new TestVisualModel();
                definition.AddComponent(visual);
                visual.Bounds = new SMRect(10, 20, 100, 50);
                // Visible false and a right guideline are non-default values that have to be
                // written, while MinWidth is never set and so must be absent from the saved
                // element.
                visual.Visible = false;
                VisualModel.SetRightGuideline(visual, "g1");
            });
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            // The XML is read from a copy of the bytes; ToArray leaves the original stream at
            // position 0 for the parser.
            var saved = XDocument.Load(new MemoryStream(stream.ToArray())).Descendants(XName.Get("TestVisual", TestDefinition.Namespace)).Single();
            Assert.Null(saved.Attribute("MinWidth"));

            var loaded = new SourceFile(host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                // True refuses unknown content instead of skipping it, so anything written but not
                // understood on reading fails the test.
                new SourceFileParser(host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }

            var visualRead = ((TestDefinition)loaded.MainDefinition).Components.OfType<TestVisualModel>().Single();
            Assert.Equal(new SMRect(10, 20, 100, 50), visualRead.Bounds);
            Assert.False(visualRead.Visible);
            Assert.Equal("g1", VisualModel.GetRightGuideline(visualRead));
            // Only the side that was attached is set after reading; the others stay unset.
            Assert.False(visualRead.IsSet(VisualModel.TopGuidelineSymbol));
        }

        [Fact]
        public void SidesAttachToGuidelinesAndAnEmptyNameDetaches()
        {
            var (file, model) = CreateModel();
            // An unattached side reads as the empty string, not null.
            Assert.Equal(string.Empty, VisualModel.GetLeftGuideline(model));

            file.TransactionManager.TransactTopLevel("Attach", TransactionPurpose.User, () =>
            {
                VisualModel.SetLeftGuideline(model, "g1");
                VisualModel.SetBottomGuideline(model, "g2");
            });
            Assert.Equal("g1", VisualModel.GetLeftGuideline(model));
            Assert.Equal("g2", VisualModel.GetBottomGuideline(model));
            Assert.Equal(string.Empty, VisualModel.GetRightGuideline(model));

            // Setting the empty name clears the property rather than storing an empty value, which
            // the IsSet check shows.
            file.TransactionManager.TransactTopLevel("Detach", TransactionPurpose.User, () => VisualModel.SetLeftGuideline(model, string.Empty));
            Assert.False(model.IsSet(VisualModel.LeftGuidelineSymbol));

            // Undo brings back the detached name.
            file.TransactionManager.Undo();
            Assert.Equal("g1", VisualModel.GetLeftGuideline(model));
        }

        [Fact]
        public void AModelIsGeneratedAsHtmlAttributesOrAsJsonPropertiesUnderTheirOwnNames()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var plot = new TestComponentModel();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(plot);
                plot.Label = "Speed";
                plot.LabelVisibility = SMVisibility.Collapsed;
            });
            // The identifier string is taken after the plot is added, to compare with the
            // generated control id.
            var id = plot.Identifier.ToParsableString();

            // With the HtmlGeneration hint the properties come out as hyphenated HTML attributes
            // (label, show-label, ni-control-id), and the control builder stays empty.
            var html = HtmlGenerationHelper2.GenerateHtmlForModel(plot, new HtmlGenerationContext(HtmlGenerationHints.HtmlGeneration));
            Assert.Equal("ni-test-plot", html.HtmlElementName);
            Assert.Equal("Speed", (string)html.HtmlProperties["label"]);
            Assert.Equal("Collapsed", (string)html.HtmlProperties["show-label"]);
            Assert.Equal(id, (string)html.HtmlProperties["ni-control-id"]);
            Assert.Equal(0, html.ControlBuilder.Count);

            // Without that hint the same model comes out as JSON in the control builder, keyed in
            // camel case, and no hyphenated name appears there.
            var json = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(plot, new HtmlGenerationContext(HtmlGenerationHints.None))).ControlBuilder;
            Assert.Equal("Speed", (string)json["label"]);
            Assert.Equal("Collapsed", (string)json["showLabel"]);
            Assert.Equal(id, (string)json["niControlId"]);
            Assert.False(json.ContainsKey("show-label"));

            // A single property can be generated on its own; the label symbol gives an object
            // keyed label.
            Assert.True(HtmlGenerationHelper2.TryGeneratePropertyJson(plot, UIComponentModel.LabelSymbol, new HtmlGenerationContext(HtmlGenerationHints.None), out var label));
            Assert.Equal("Speed", (string)label["label"]);
        }

        [Fact]
        public void AGeneratorProviderIsGeneratedByItsGeneratorFromItsSymbolsGenerators()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var caption = new TestCaptionModel();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(caption));
            // Localizable comes from AsLocalizablePropertyExpression and none from the symbol's
            // declared default.
            Assert.True(TestCaptionModel.CaptionSymbol.GetMetadata(caption).Localizable);
            Assert.Equal("none", caption.DefaultValue(TestCaptionModel.CaptionSymbol));

            // The caption is set through its symbol, since the model has no Caption property.
            file.TransactionManager.TransactTopLevel("Set", TransactionPurpose.User, () => caption.SetOrReplaceImmediateValue(TestCaptionModel.CaptionSymbol, "Speed"));
            var html = HtmlGenerationHelper2.GenerateHtmlForModel(caption, new HtmlGenerationContext(HtmlGenerationHints.HtmlGeneration));
            Assert.Equal("ni-test-caption", html.HtmlElementName);
            // The attribute is named caption because that is the name given to the symbol's
            // HtmlPropertyGenerator.
            Assert.Equal("Speed", (string)html.HtmlProperties["caption"]);
        }
    }
}
