/*
 * Tests the diagnostics prompt and the scripter without a window, in two test classes. The first
 * composes the record, validate and drop commands with a document manager and runs them through a
 * command prompt helper. It then checks that recording an action while no recording is on leaves
 * the static recording state empty. The second builds a diagram root that accepts merges and a
 * factory that parses its test element. It then places a merge script on that root through
 * ShellScripter.BeginManualPlacement, with a placement tool driven by hand.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.PlatformFramework.Diagnostics;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    /// <summary>
    /// The diagnostics prompt's shell scripting, below the window: the prompt finds its exported commands by their exact
    /// name, and outside a recording "validate" is refused and nothing is written to the script. (Recording and playback
    /// run in the studio window's edit site, hooking its routed mouse events, which Mono's missing WPF can't give.)
    /// </summary>
    public class ShellScriptingTests
    {
        [Fact]
        public void ThePromptRunsItsCommandsByNameAndOutsideARecordingNothingIsScripted()
        {
            // Only the three prompt commands are composed besides the host and document manager,
            // so the prompt's command list has exactly three entries.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(RecordCommand), typeof(ValidateCommand), typeof(DropCommand)));
            var prompt = new CommandPromptHelper(host);

            Assert.Equal(3, System.Linq.Enumerable.Count(prompt.Commands));
            // The lowercase name reaches the validate command and returns its refusal, while the
            // capitalized name gets the prompt's not-found reply.
            Assert.Equal("must start recording", prompt.Execute("validate", new string[0]));
            Assert.Equal("Command not found.", prompt.Execute("Validate", new string[0]));
            Assert.Equal("not implemented", prompt.Execute("drop", new[] { "NI.Some:Element" }));

            // RecordAction is called directly while no recording is running, and both static
            // values must stay unset afterwards.
            ShellScripting.RecordAction("Validate", "SelectedCount", "0");
            Assert.False(ShellScripting.RecordEnabled);
            Assert.Null(ShellScripting.LastRecording);
        }
    }
}

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Tests.PlatformFramework;
    using NationalInstruments.Tests.PlatformFramework.Design;

    /// <summary>The root of a diagram the scripter drops palette entries on (it takes merges).</summary>
    public sealed class ScriptedDiagramDefinition : MergeableDefinition, IViewElement
    {
        /// <summary>
        /// Owned by this root and exposed as Components, which is where a finished placement puts
        /// the dropped element.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public ScriptedDiagramDefinition()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)"ScriptedDiagramDefinition";

        public override XName XmlElementName => XName.Get("ScriptedDiagramDefinition", TestDefinition.Namespace);

        public Element LogicalModel => this;

        /// <summary>
        /// Bounds and the other geometry members are fixed at a 500 by 500 area at the origin, and
        /// their setters ignore new values. Placements at (30, 40) and (50, 70) therefore fall
        /// inside the diagram.
        /// </summary>
        public SMRect Bounds { get => new SMRect(0, 0, 500, 500); set { } }

        public float Left { get => 0; set { } }

        public float Top { get => 0; set { } }

        public float Width { get => 500; set { } }

        public float Height { get => 500; set { } }

        public bool Visible => true;
    }

    /// <summary>
    /// Registers Create as the XML parser's factory for the TestViewElement name in the test
    /// namespace, so a merge script holding that element is parsed back into a new 10 by 10
    /// element.
    /// </summary>
    public static class ScriptedElementFactory
    {
        [XmlParserFactoryMethod("TestViewElement", TestDefinition.Namespace)]
        public static Element Create(IElementCreateInfo info) => new TestViewElement(new SMRect(0, 0, 10, 10));
    }

    /// <summary>The drop command's placement of a palette entry: begun at a point, moved, and ended where it is released.</summary>
    public class ShellScripterPlacementTests
    {
        [Fact]
        public void APaletteEntryPlacedByTheScripterFollowsThePointerUntilThePlacementEnds()
        {
            // The host holds only the composition host and this factory, which the placement needs
            // to rebuild the element from the script text.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ScriptedElementFactory)));
            var root = new ScriptedDiagramDefinition();
            SourceFile.Create(host, root);
            var editControl = new DocumentEditControl();
            editControl.Initialize(new DocumentEditControlInfo<DocumentEditControl>("Test.Editor", null, root, "Editor", null, null, null) { ClipboardDataFormat = "NI.Test.Designer" }, null);
            var designer = new DesignerEditControlViewModel(editControl) { Definition = root };
            var tool = new PlacementViewModel { Designer = designer };
            // The script holds one 10 by 10 TestViewElement at the origin, written out as text by
            // the builder.
            var builder = new MergeScriptBuilder(host);
            builder.AddElement(new MergeElementInfo(new TestViewElement(new SMRect(0, 0, 10, 10))));
            var script = builder.ToString();

            // Placement starts at (30, 40), and the placed element takes that point as its
            // top-left corner, giving bounds (30, 40, 10, 10). The element is owned by root while
            // the tool still holds it.
            var state = ShellScripter.BeginManualPlacement(tool, new[] { script }, new UIPosition(designer.EditPanel, new SMPoint(30, 40)), null, true);

            Assert.Equal(PlacementToolState.Active, state);
            Assert.Equal(new[] { script }, DesignerPalette.SelectedPaletteElements.Select(data => data.MergeText));
            var placed = (TestViewElement)Assert.Single(tool.Elements);
            Assert.Same(root, placed.Owner);
            Assert.Equal(new SMRect(30, 40, 10, 10), placed.Bounds);
            // A second begin while a placement is active returns None and leaves the active
            // placement in place.
            Assert.Equal(PlacementToolState.None, ShellScripter.BeginManualPlacement(tool, new[] { script }, new UIPosition(designer.EditPanel, new SMPoint(0, 0)), null, true));

            tool.ProcessPreviewMouseMove(new UIPosition(designer.EditPanel, new SMPoint(35, 45)));
            // Ending at (50, 70) moves the element there from (35, 45), empties the tool and adds
            // the element to the root's components.
            tool.EndPlacement(new UIPosition(designer.EditPanel, new SMPoint(50, 70)));

            Assert.Equal(new SMRect(50, 70, 10, 10), placed.Bounds);
            Assert.Empty(tool.Elements);
            Assert.Equal(new Element[] { placed }, root.Components);
        }
    }
}
