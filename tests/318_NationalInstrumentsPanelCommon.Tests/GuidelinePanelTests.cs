/*
 * Sets up a panel of guidelines inside a test definition and checks the positions derived from
 * them. Each guideline resolves from a share of the panel's width or height plus a start or end
 * margin. A control records a guideline's id on itself, and the guideline also records the
 * control, which lets a moving guideline drag controls and a growing control drag a guideline.
 * Saving to a stream and parsing it back must keep the guidelines, their order and the controls'
 * attachments.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A control of the tests: a drawn panel element with no parts of its own.</summary>
    public sealed class PanelTestControl : VisualModel
    {
        /// <summary>
        /// The element name is placed in the test definition's namespace.
        /// </summary>
        public override XName XmlElementName => XName.Get("PanelTestControl", PanelTestDefinition.Namespace);
    }

    /// <summary>
    /// The file root of the tests: a definition that holds panels and, as the program's definitions that hold front
    /// panels do, runs the guideline panel's rule.
    /// </summary>
    public sealed class PanelTestDefinition : Definition
    {
        /// <summary>
        /// The same name is used for the XML element, the binding keyword and both factory
        /// attributes, so those uses must stay in step.
        /// </summary>
        public const string ElementName = "PanelTestDefinition";
        public const string Namespace = "http://tests.example/PanelCommon";

        /// <summary>
        /// Built with the definition as its owner; it is the collection that Components exposes.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public PanelTestDefinition()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// The definition type is the element name, cast to a binding keyword.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ElementName;

        public override XName XmlElementName => XName.Get(ElementName, Namespace);

        /// <summary>
        /// Registers this factory for the parser and for definition creation under the element
        /// name. The save test puts this type in its catalog so the parser can make the definition
        /// when reading.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Namespace)]
        [ExportDefinitionFactory(ElementName)]
        public static PanelTestDefinition Create(IElementCreateInfo info)
        {
            return new PanelTestDefinition();
        }

        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            rules.Add(new GuidelinePanelBatchRule());
        }
    }

    // A guideline panel: its guidelines resolve against its size, the bento areas and margins the panel model computes
    // from them follow the panel, and the panel is saved with its guidelines and its controls' attachments.
    public class GuidelinePanelTests
    {
        /// <summary>
        /// The percentage is a share of the panel's axis from 0 to 1, and the margins shift the
        /// result. For example, percentage 1 with an end margin of 20 on a width of 800 resolves to
        /// 780.
        /// </summary>
        private static GuidelineModel NewGuideline(string id, double percentage, double startMargin = 0, double endMargin = 0)
        {
            var guideline = GuidelineModel.Create(ElementCreateInfo.ForNew);
            guideline.Id = id;
            guideline.Percentage = percentage;
            guideline.StartMargin = startMargin;
            guideline.EndMargin = endMargin;
            return guideline;
        }

        /// <summary>
        /// The host is null unless the test needs parsing. On 800 by 600, left resolves to 20,
        /// right to 780, top to 40 and middle to 300. The true flag passed to GetGuideline picks
        /// left and right.
        /// </summary>
        private static (SourceFile file, GuidelinePanelModel panel) CreatePanel(ICompositionHost host = null)
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            var panel = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(panel);
                panel.Width = 800;
                panel.Height = 600;
                panel.AddHorizontalGuideline(NewGuideline("left", 0, startMargin: 20));
                panel.AddHorizontalGuideline(NewGuideline("right", 1, endMargin: 20));
                panel.AddVerticalGuideline(NewGuideline("top", 0, startMargin: 40));
                panel.AddVerticalGuideline(NewGuideline("middle", 0.5));
            });
            return (file, panel);
        }

        [Fact]
        public void ABentoFillsTheAreaBetweenItsGuidelinesInsetByItsMarginAndFollowsThePanelsSize()
        {
            var (file, panel) = CreatePanel();
            // The bento is bounded by four guidelines: two from the horizontal set, picked with
            // true, and two from the vertical set, picked with false.
            var bento = new Bento(panel)
            {
                LeftPosition = panel.GetGuideline("left", true),
                RightPosition = panel.GetGuideline("right", true),
                TopPosition = panel.GetGuideline("top", false),
                BottomPosition = panel.GetGuideline("middle", false),
            };

            // A 5 inset on each side: x = 20 + 5 = 25, y = 40 + 5 = 45, width = (780 - 5) - 25 =
            // 750, height = (300 - 5) - 45 = 250.
            Assert.Equal(new SMRect(25, 45, 750, 250), bento.BentoRect);

            file.TransactionManager.TransactTopLevel("Resize", TransactionPurpose.User, () =>
            {
                panel.Width = 400;
                panel.Height = 1000;
            });
            // At 400 by 1000 the right guideline resolves to 380 and middle to 500, which gives
            // width 375 - 25 = 350 and height 495 - 45 = 450.
            Assert.Equal(new SMRect(25, 45, 350, 450), bento.BentoRect);
        }

        [Fact]
        public void AGuidelinesMarginAndShareAreMeasuredAlongItsOwnAxis()
        {
            var (_, panel) = CreatePanel();
            var right = panel.GetGuideline("right", true);
            var middle = panel.GetGuideline("middle", false);

            // right resolves to 800 - 20 = 780 with true and gives 20, its end margin, with false.
            // middle is half of 600, which is 300.
            Assert.Equal(780, GuidelinePanelHelpers.CalculateMargin(right, panel, true));
            Assert.Equal(20, GuidelinePanelHelpers.CalculateMargin(right, panel, false));
            Assert.Equal(300, GuidelinePanelHelpers.CalculateMargin(middle, panel, false));
            Assert.Equal(0.5, GuidelinePanelHelpers.CalculatePercentage(middle, panel));
            // middle was added only as a vertical guideline, so the horizontal lookup finds
            // nothing.
            Assert.Null(panel.GetGuideline("middle", true));
        }

        [Fact]
        public void APanelIsSavedWithItsGuidelinesAndItsControlsAttachmentsAndReadBack()
        {
            // The catalog lists the definition, panel and guideline types so the parser can create
            // them while reading.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelTestDefinition), typeof(GuidelinePanelModel), typeof(GuidelineModel)));
            var (file, panel) = CreatePanel(host);
            file.TransactionManager.TransactTopLevel("Attach", TransactionPurpose.User, () =>
            {
                var child = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
                panel.AddComponent(child);
                // Only the guideline ids are stored on the child here; no guideline records the
                // child.
                VisualModel.SetLeftGuideline(child, "left");
                VisualModel.SetBottomGuideline(child, "middle");
                panel.AutoAdjustSize = true;
            });
            // The stream is rewound so the parser reads it from the start.
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;

            // The file starts without a definition, and parsing fills in MainDefinition. The parse
            // runs with transaction recording turned off.
            var loaded = new SourceFile(host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }

            var panelRead = ((PanelTestDefinition)loaded.MainDefinition).Components.OfType<GuidelinePanelModel>().Single();
            Assert.True(panelRead.AutoAdjustSize);
            Assert.Equal(800f, panelRead.Width);
            // The guidelines come back in the order they were added.
            Assert.Equal(new[] { "left", "right" }, panelRead.HorizontalGuidelines.Select(g => g.Id));
            Assert.Equal(new[] { "top", "middle" }, panelRead.VerticalGuidelines.Select(g => g.Id));
            Assert.Equal(20, panelRead.GetGuideline("right", true).EndMargin);
            // The read height of 600 resolves middle to 300, so the height was saved along with
            // the width.
            Assert.Equal(300, panelRead.GetGuideline("middle", false).GetResolvedPosition(panelRead.Height));
            var childRead = panelRead.Children.OfType<GuidelinePanelModel>().Single();
            Assert.Equal("left", VisualModel.GetLeftGuideline(childRead));
            Assert.Equal("middle", VisualModel.GetBottomGuideline(childRead));
        }

        /// <summary>
        /// An attachment is recorded on both sides, as the guideline id on the control and the
        /// control on the guideline. Adding the control and attaching it are two separate
        /// transactions.
        /// </summary>
        private static PanelTestControl AddControl(SourceFile file, GuidelinePanelModel panel, SMRect bounds, string left = null, string right = null)
        {
            var control = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Add control", TransactionPurpose.User, () =>
            {
                panel.AddComponent(control);
                control.Bounds = bounds;
            });
            file.TransactionManager.TransactTopLevel("Attach control", TransactionPurpose.User, () =>
            {
                if (left != null)
                {
                    VisualModel.SetLeftGuideline(control, left);
                    panel.GetGuideline(left, true).AddAttachedControl(control);
                }
                if (right != null)
                {
                    VisualModel.SetRightGuideline(control, right);
                    panel.GetGuideline(right, true).AddAttachedControl(control);
                }
            });
            return control;
        }

        /// <summary>
        /// Adds a horizontal guideline with no margins, in its own transaction.
        /// </summary>
        private static GuidelineModel AddGuideline(SourceFile file, GuidelinePanelModel panel, string id, double percentage)
        {
            var guideline = NewGuideline(id, percentage);
            file.TransactionManager.TransactTopLevel("Add guideline", TransactionPurpose.User, () => panel.AddHorizontalGuideline(guideline));
            return guideline;
        }

        [Fact]
        public void GrowingAControlMovesTheGuidelineItsRightSideIsAttachedToAndUndoPutsItBack()
        {
            var (file, panel) = CreatePanel();
            var split = AddGuideline(file, panel, "split", 0.5);
            var control = AddControl(file, panel, new SMRect(100, 100, 300, 50), right: "split");
            // 0.5 of 800 is 400, which equals the control's right edge, 100 + 300.
            Assert.Equal(400, split.ResolvedPosition);

            // The right edge becomes 100 + 350 = 450, and the guideline attached to it follows to
            // 450.
            file.TransactionManager.TransactTopLevel("Grow", TransactionPurpose.User, () => control.Width = 350);

            Assert.Equal(450, split.ResolvedPosition);
            Assert.Equal(350f, control.Width);

            // One undo reverts both the width and the guideline's position.
            file.TransactionManager.Undo();
            Assert.Equal(400, split.ResolvedPosition);
            Assert.Equal(300f, control.Width);
        }

        [Fact]
        public void MovingAGuidelineMovesTheControlsAttachedToItAndStretchesThoseAttachedOnBothSides()
        {
            var (file, panel) = CreatePanel();
            // 0.25 of 800 is 200, the left edge of all three controls.
            var split = AddGuideline(file, panel, "split", 0.25);
            var moved = AddControl(file, panel, new SMRect(200, 10, 100, 20), left: "split");
            var stretched = AddControl(file, panel, new SMRect(200, 50, 300, 20), left: "split", right: "right");
            var free = AddControl(file, panel, new SMRect(200, 90, 100, 20));

            // Moves the guideline by 40, from 200 to 240.
            file.TransactionManager.TransactTopLevel("Move guideline", TransactionPurpose.User, () => split.AdjustPosition(40, panel.Width, panel.Height));

            Assert.Equal(240, split.ResolvedPosition);
            Assert.Equal(new SMRect(240, 10, 100, 20), moved.Bounds);
            // The left edge moves to 240 while the right edge stays at 500, so the width becomes
            // 260.
            Assert.Equal(new SMRect(240, 50, 260, 20), stretched.Bounds);
            // Not attached to any guideline, so it does not move.
            Assert.Equal(new SMRect(200, 90, 100, 20), free.Bounds);
        }

        [Fact]
        public void DeletingAControlDetachesItFromItsGuidelinesButRemovingItOtherwiseDoesNot()
        {
            var (file, panel) = CreatePanel();
            var split = AddGuideline(file, panel, "split", 0.5);
            var deleted = AddControl(file, panel, new SMRect(400, 10, 100, 20), left: "split");
            var cut = AddControl(file, panel, new SMRect(400, 50, 100, 20), left: "split");

            // An explicit transaction is used so that the DeleteSelection tag can be added before
            // the commit.
            using (var transaction = file.TransactionManager.BeginTransaction("Delete", TransactionPurpose.User))
            {
                transaction.AddTag(new BasicTag("DeleteSelection"));
                panel.RemoveComponent(deleted);
                transaction.Commit();
            }
            // A removal without that tag leaves the control in the guideline's list.
            file.TransactionManager.TransactTopLevel("Cut", TransactionPurpose.User, () => panel.RemoveComponent(cut));

            // Only the deleted control was detached.
            Assert.Equal(new[] { cut }, split.AttachedControls);
        }
    }
}
