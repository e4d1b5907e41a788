/*
 * Checks that a control pasted onto a panel gets a name no other control there has.
 * CreatePanelDesigner builds a source file holding a GroupingPanel with one control whose base
 * name is "Knob", then wraps that panel in an edit control and a designer view model. CopyAndPaste
 * turns the copied elements into a merge script, places it on the platform clipboard under
 * PanelFormat and pastes it through the selection tool. The grouping panel answers the
 * grouped-control queries itself, so setting Leader and Group makes a copied leader bring its
 * grouped controls with it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // A panel control copied and pasted on a front panel: the merge hands each pasted model to the panel's merge source
    // service, which gives it a name no other control of the panel has.
    public class PanelPasteNamingTests
    {
        /// <summary>
        /// The edit control's info and CopyAndPaste both use this format, and Paste only finds the
        /// clipboard data if the two strings match.
        /// </summary>
        private const string PanelFormat = "NI_TestPanelPasteNaming";

        // A named control of a panel, as the program's controls derive it.
        public sealed class NamedTestControl : PanelControlModel
        {
            public const string ElementName = "NamedTestControl";

            public override XName XmlElementName => XName.Get(ElementName, PanelTestDefinition.Namespace);

            /// <summary>
            /// Registers Create as the parser for this element name and namespace, so the pasted
            /// merge script's XML is read back as a NamedTestControl; CreatePanelDesigner puts this
            /// type in the composition catalog for that lookup.
            /// </summary>
            [XmlParserFactoryMethod(ElementName, PanelTestDefinition.Namespace)]
            public static NamedTestControl Create(IElementCreateInfo info) => new NamedTestControl();
        }

        // A front panel that is its own grouped control service: its Leader is grouped with the controls in Group, as a
        // control is grouped with its label.
        public sealed class GroupingPanel : ControlPanelModel, IGroupedControlInfoService, IHasGroupedControls
        {
            public NamedTestControl Leader { get; set; }

            /// <summary>
            /// Starts empty, so a panel whose Group was never set reports no grouped controls.
            /// </summary>
            public NamedTestControl[] Group { get; set; } = new NamedTestControl[0];

            public override XName XmlElementName => XName.Get("GroupingPanel", PanelTestDefinition.Namespace);

            public IEnumerable<IViewElement> Controls => Group;

            /// <summary>
            /// Only the Leader is answered, with this panel, whose Controls are the Group array;
            /// every other model gets null and is copied alone.
            /// </summary>
            public IHasGroupedControls GetHasGroupedControlsInfo(UIModel model) => model == Leader ? this : null;

            public IGroupedControl GetGroupedControlInfo(UIModel model) => null;

            public void Initialize(IViewElement element)
            {
            }

            /// <summary>
            /// Returning this routes the panel's grouped-control lookups to the members above.
            /// </summary>
            protected override IGroupedControlInfoService CreateGroupedControlInfoService() => this;
        }

        // The panel's edit control (its own initialization registers WPF drag and drop, which Mono's stand-ins lack).
        private sealed class TestPanelEditControl : PanelDocumentEditControl
        {
            protected override void Initialize()
            {
            }
        }

        private static (GroupingPanel panel, NamedTestControl existing, DesignerEditControlViewModel designer) CreatePanelDesigner()
        {
            PlatformClipboard.InternalOnly = true;
            // The catalog holds the composition host type and the test control, so the host can
            // resolve the control's parser factory during the paste.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(NamedTestControl)));
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            var panel = new GroupingPanel();
            var existing = new NamedTestControl { BaseName = "Knob" };
            // Panel and control are added in one top-level transaction, and the test expects the
            // control's BaseName "Knob" to become its Name.
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(panel);
                panel.AddComponent(existing);
            });
            var editControl = new TestPanelEditControl();
            // The panel is the edit control's document root, and its clipboard format is the one
            // CopyAndPaste writes under.
            editControl.Initialize(new DocumentEditControlInfo<TestPanelEditControl>("Test.Panel", null, panel, "Panel", null, null, null) { ClipboardDataFormat = PanelFormat }, null);
            // Definition is set so the designer can find the source model that pasted elements
            // merge into.
            return (panel, existing, new DesignerEditControlViewModel(editControl) { Definition = definition });
        }

        [Fact]
        public void AControlPastedOnAPanelThatHoldsItsNameTakesAUniqueName()
        {
            var (panel, existing, designer) = CreatePanelDesigner();

            // Paste returns the new elements, and copying a single control must give back exactly
            // one NamedTestControl.
            var pasted = Assert.IsType<NamedTestControl>(Assert.Single(CopyAndPaste(panel, designer, existing)));

            Assert.Equal("Knob", existing.Name);
            Assert.False(string.IsNullOrEmpty(pasted.Name));
            Assert.NotEqual("Knob", pasted.Name);
            // The original keeps its place and the pasted control follows it, with no other
            // NamedTestControl on the panel.
            Assert.Equal(new[] { existing, pasted }, panel.Components.OfType<NamedTestControl>());
        }

        private static IReadOnlyList<Element> CopyAndPaste(ControlPanelModel panel, DesignerEditControlViewModel designer, params Element[] copied)
        {
            // A CopyPaste script built on the panel's host, so the copied elements are serialized
            // the way a copy command would.
            var builder = new MergeScriptBuilder(panel.Host, MergeScriptType.CopyPaste);
            builder.AddElements(copied);
            PlatformClipboard.SetData(PanelFormat, builder.ToString());
            // Paste reads the script from the clipboard, merges it into the designer's definition
            // and returns what it created.
            return new SelectionToolViewModel(designer).Paste();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ACopiedControlBringsItsGroupedControlAlongOnceUnderUniqueNames(bool groupedControlSelectedToo)
        {
            var (panel, existing, designer) = CreatePanelDesigner();
            var grouped = new NamedTestControl { BaseName = "Caption" };
            // The grouped control is added in its own transaction, while Leader and Group are
            // plain properties of the test panel and need none.
            panel.TransactionManager.TransactTopLevel("Group", TransactionPurpose.User, () => panel.AddComponent(grouped));
            panel.Leader = existing;
            panel.Group = new[] { grouped };

            // Either only the leader is copied and the grouping service brings the caption along,
            // or both are selected and the caption must still come back only once.
            var copied = groupedControlSelectedToo ? new Element[] { existing, grouped } : new Element[] { existing };
            var pasted = CopyAndPaste(panel, designer, copied).Cast<NamedTestControl>().ToList();

            Assert.Equal(2, pasted.Count);
            Assert.DoesNotContain(existing, pasted);
            Assert.DoesNotContain(grouped, pasted);
            Assert.DoesNotContain(pasted, control => control.Name == "Knob" || control.Name == "Caption");
            // Two originals plus one copy of each gives four.
            Assert.Equal(4, panel.Components.OfType<NamedTestControl>().Count());
        }
    }
}
