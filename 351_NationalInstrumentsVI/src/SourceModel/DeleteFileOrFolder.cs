/*
 * Defines a node with eight fixed terminals held in a collection the node owns: three outputs,
 * then five inputs. Every piece of per-terminal logic indexes by position: the public accessors,
 * the icon hotspots, the prompt default and the help-id suffix table. Reordering terminals
 * therefore means changing all of them together. A terminal's help identifier is SpecificKind plus
 * the suffix at that terminal's position. For compilation the node becomes a DFIR primitive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Node = NationalInstruments.SourceModel.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A primitive deletes a file or folder.
    /// </summary>
    public class DeleteFileOrFolder : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        #region Constructors
        /// <summary>
        /// Private, so instances come only from Create, which calls Initialize after the terminals
        /// are added.
        /// </summary>
        private DeleteFileOrFolder()
        {
            // The collection initializer adds terminals in the order written. Indices 0 to 2 are
            // the outputs and 3 to 7 the inputs, with the prompt at 3 and the input path at 7.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled"),
                new NodeTerminal(Direction.Output, SolvaNia.Path, "deleted path"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "prompt (Delete)"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, "confirm (F)"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, "entire hierarchy (F)"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, "path (use dialog)"),
            };
            // Applied at construction so the node has icon geometry before Initialize.
            SetIconViewGeometry();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            // The collection holds Elements, so each accessor casts the entry at its fixed index
            // back to NodeTerminal.
            get { return (NodeTerminal)_terminals[0]; }
        }

        /// <summary>
        /// Indicates if the user cancels the operation.
        /// </summary>
        public NodeTerminal CanceledTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        /// <summary>
        /// The deleted path.
        /// </summary>
        public NodeTerminal PathOutTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        /// <summary>
        /// The prompt message.
        /// </summary>
        public NodeTerminal PromptTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        /// <summary>
        /// Determines whether open the dialog.
        /// </summary>
        public NodeTerminal ShowConfirmationTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        /// <summary>
        /// Determines whether recursive delete entire hierarchy of directories and files.
        /// </summary>
        public NodeTerminal DeleteEntireHierarchyTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// File or folder path to delete. 
        /// </summary>
        public NodeTerminal PathInTerminal
        {
            get { return (NodeTerminal)_terminals[7]; }
        }
        #endregion

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Get a default value for a terminal.
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>The default value for terminal</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            //For the prompt terminal, use the localizable default
            if (terminal.Index == 3)
            {
                // Relies on terminal.Index being 3 for the prompt, matching its place in the
                // collection. All other terminals use the base default.
                return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        ///  Factory method
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>Return the created <c> DeleteFileOrFolder </c> instance</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static DeleteFileOrFolder Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction adds the eight terminals. Initialize then applies the create info to
            // the finished node.
            DeleteFileOrFolder result = new DeleteFileOrFolder();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint is handled first. Icon gets fixed geometry and other templates use
            // the list layout.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // With only a bounds hint, just the list-view outputs are rearranged.
                ArrangeListViewOutputs();
            }
        }

        #region Set geometry

        private void SetIconViewGeometry()
        {
            // A 40 by 40 box at the current position. Outputs run down the right edge, the prompt
            // sits on the top edge, and the other inputs run down the left edge.
            Bounds = new SMRect(Left, Top, 40, 40);

            // All elements are NodeTerminal, so the array keeps the constructor order.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs on the right edge: error out at y=35, cancelled at y=25, deleted path at
            // y=5.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 5);
            // The prompt is the only terminal on the top edge, at x=15.
            terminals[3].Hotspot = new SMPoint(15, 0);
            // Inputs on the left edge: error in at y=35, confirm at 25, entire hierarchy at 15,
            // path at 5.
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 25);
            terminals[6].Hotspot = new SMPoint(0, 15);
            terminals[7].Hotspot = new SMPoint(0, 5);

        }

        #endregion

        #region IDfirBuilderNodeProvider Members
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is built without using terminalInfo or helper, and null is passed as
            // its argument.
            return Dfir.DeleteFileOrFolderPrimitive.Create(null);
        }
        #endregion

        #region Terminal Help ID Strings

        /// <summary>
        /// List of help ID suffixes for terminals
        /// </summary>
        public static IReadOnlyList<string> TerminalHelpIdSuffixes { get { return _terminalHelpIdSuffixes; } }
        /// <summary>
        /// One suffix per terminal position, eight in all, in collection order. The suffix does not
        /// always copy the terminal name: index 3, named "prompt (Delete)", maps to ".prompt".
        /// </summary>
        private static readonly string[] _terminalHelpIdSuffixes = new string[] {
            ".error out",
            ".cancelled",
            ".deleted path",
            ".prompt",
            ".error in",
            ".confirm (F)",
            ".entire hierarchy (F)",
            ".path (use dialog)"
        };

        private string TerminalHelpIdentifier(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Finds the terminal's position in Terminals. A terminal that is not found gives a
            // negative index.
            int index = ListHelper.IndexOf(this.Terminals, terminal);
            // Rejects a negative or too-large index with ArgumentException instead of letting the
            // array lookup throw.
            if (index < 0 || index >= _terminalHelpIdSuffixes.Length)
            {
                throw new ArgumentException("Invalid terminal passed to node " + this.SpecificKind);
            }
            return _terminalHelpIdSuffixes[index];
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // For example, the terminal at index 4 gives SpecificKind followed by ".error in".
            return this.SpecificKind + TerminalHelpIdentifier(terminal);
        }

        #endregion

        /// <summary>
        /// PropertySymbol for the <see cref="NodeTerminals"/> property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000", Justification = "Do not warn about calling an inherited property on a generic type.")]
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<DeleteFileOrFolder>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        private const string ElementName = "DeleteFileOrFolder";
        /// <summary>
        /// Readonly and owned by this node. The same collection backs Components and every
        /// positional accessor.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
    }
}
