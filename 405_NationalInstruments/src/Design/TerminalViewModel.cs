using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the view model of a terminal shown on its own in the designer
    // (309's terminal context palette and wire segment palette, 351's shift register, event source and fixed-point type
    // adorner terminals), and of a node's terminal.

    /// <summary>
    /// The view model of a terminal.
    /// </summary>
    public class TerminalViewModel : ViewElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="TerminalViewModel"/> class.</summary>
        /// <param name="terminal">The terminal.</param>
        public TerminalViewModel(Terminal terminal)
            : base(terminal)
        {
        }

        /// <summary>Gets the terminal.</summary>
        public Terminal Terminal => Model as Terminal;

        /// <summary>Gets the commands that switch the terminal between its kinds: none by default.</summary>
        public virtual IEnumerable<ICommandEx> SwitchCommands => Enumerable.Empty<ICommandEx>();

        /// <summary>Gets the images drawn on the terminal: none by default.</summary>
        public virtual IEnumerable<NineGridData> Glyphs => Enumerable.Empty<NineGridData>();

        /// <summary>Gets the terminal's tool tip: the view model's name.</summary>
        public virtual string ToolTip => Name;

        /// <summary>Gets where wires connect to the terminal, relative to its owner's top left corner.</summary>
        public SMPoint Hotspot => (Terminal as WireableTerminal)?.Hotspot ?? default(SMPoint);
    }

    /// <summary>
    /// The view model of a node's terminal.
    /// </summary>
    public partial class NodeTerminalViewModel : TerminalViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="NodeTerminalViewModel"/> class.</summary>
        /// <param name="terminal">The node's terminal.</param>
        public NodeTerminalViewModel(NodeTerminal terminal)
            : base(terminal)
        {
        }

        /// <summary>Gets the node's terminal.</summary>
        public NodeTerminal NodeTerminal => Model as NodeTerminal;

        /// <summary>Gets the node the terminal belongs to (the method call view model's terminal help reads its signature).</summary>
        public Node Node => NodeTerminal?.Owner as Node;

        /// <summary>Gets the side of its node the terminal is on, by its hotspot: the top or bottom edge, else the left for
        /// an input and the right for an output.</summary>
        public NationalInstruments.CommonModel.TerminalSide Side
        {
            get
            {
                var hotspot = Hotspot;
                if (Node != null && hotspot.Y <= 0)
                {
                    return NationalInstruments.CommonModel.TerminalSide.Top;
                }
                if (Node != null && hotspot.Y >= Node.Height)
                {
                    return NationalInstruments.CommonModel.TerminalSide.Bottom;
                }
                return NodeTerminal?.Direction == Direction.Output ? NationalInstruments.CommonModel.TerminalSide.Right : NationalInstruments.CommonModel.TerminalSide.Left;
            }
        }

        /// <summary>Adds the commands of a growable node's terminal (add or remove a terminal) to its context menu; none by
        /// default.</summary>
        /// <param name="args">The menu's content.</param>
        protected virtual void AddGrowableNodeTerminalCommands(CreateContextMenuRoutedEventArgs args)
        {
        }

        /// <summary>Makes the designer forget the view models of a node's terminals (the node is replaced or its terminals
        /// are made again).</summary>
        /// <param name="node">The node.</param>
        /// <param name="editControl">The designer.</param>
        public static void RemoveTerminalViewModels(Node node, DesignerEditControlViewModel editControl)
        {
            if (node == null || editControl == null)
            {
                return;
            }
            foreach (var terminal in node.Components.OfType<NodeTerminal>().ToList())
            {
                if (editControl.TryGetViewModelForModel(terminal) is TerminalViewModel viewModel)
                {
                    viewModel.Removed();
                    editControl.RegisterDesignerItem(null, terminal);
                }
            }
        }
    }
}
