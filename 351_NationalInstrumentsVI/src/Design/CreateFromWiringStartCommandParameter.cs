/*
 * Works out which wireable terminal a create-from-terminal command should start from.
 * CreateFromTerminalInfo inspects a single selected element and yields an input and an output
 * terminal, filling either side from the other when only one is found. GetParameterFromEventArgs
 * returns a command parameter the event already carries; otherwise it builds one from the active
 * selection, taking the output terminal only for CreateOutputTerminalCommand. The Terminal
 * property resolves the stored wiring start, which may be a terminal, wire segment or wire joint,
 * to a connected wireable terminal.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Pair of terminals taken from one selected element; for a wire or a one-terminal element both
    /// properties hold the same terminal.
    /// </summary>
    public class CreateFromTerminalInfo
    {
        public CreateFromTerminalInfo(WireableTerminal input, WireableTerminal output)
        {
            InputTerminal = input;
            OutputTerminal = output;
        }

        public WireableTerminal InputTerminal { get; set; }
        public WireableTerminal OutputTerminal { get; set; }

        public static CreateFromTerminalInfo GetInfo(IEnumerable<IViewModel> elements)
        {
            // Anything but exactly one selected element, including an empty selection, yields
            // null.
            if (elements.Count() != 1)
            {
                return null;
            }

            object model = elements.First().Model;
            Wire wire = model as Wire;
            Wireable wireable = model as Wireable;

            // Structures and built-in loops are rejected before the wire and wireable checks.
            if (model is Structure || model is LoopBuiltIn)
            {
                return null;
            }

            if (wire != null)
            {
                // The wire's first input terminal is preferred, then its first output terminal;
                // the node terminal it connects to becomes both input and output, so the info
                // points at the node end rather than the wire.
                WireTerminal connectedWireTerm = (WireTerminal)wire.InputTerminals.FirstOrDefault() ??
                                                 (WireTerminal)wire.OutputTerminals.FirstOrDefault();
                if (connectedWireTerm != null && connectedWireTerm.ConnectedTerminal != null)
                {
                    WireableTerminal destTerm = connectedWireTerm.ConnectedWireableTerminal;
                    return new CreateFromTerminalInfo(destTerm, destTerm);
                }
            }
            else if (wireable != null && wireable.Terminals.Count() <= 2)
            {
                // Only elements with at most two terminals reach here; larger ones fall through to
                // null.
                WireableTerminal input = null;
                WireableTerminal output = null;
                if (wireable.Terminals.Count() == 1)
                {
                    input = (WireableTerminal)wireable.Terminals.First();
                    output = input;
                }
                else
                {
                    // With two terminals, each side is used only when exactly one terminal of that
                    // direction exists; two inputs and no outputs leave both null, and the method
                    // returns null.
                    if (wireable.InputTerminals.Count() == 1)
                    {
                        input = (WireableTerminal)wireable.InputTerminals.First();
                    }

                    if (wireable.OutputTerminals.Count() == 1)
                    {
                        output = (WireableTerminal)wireable.OutputTerminals.First();
                    }
                }

                if (input != null || output != null)
                {
                    // A missing side is filled from the other: one input and no unique output
                    // gives that input for both.
                    input = input ?? output;
                    output = output ?? input;
                    return new CreateFromTerminalInfo(input, output);
                }
            }

            return null;
        }
    }

    /// <summary>
    ///     Command parameter that is passed to the <see cref="VIDiagramControl.CreateWireableFromTerminalCommand" />
    /// </summary>
    public class CreateFromWiringStartCommandParameter : CheckableCommandParameter
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="passToPlacement">If true this command passed to the placement after being executed.</param>
        /// <param name="wiringStart">The <see cref="IWiringStart" /> to use for the newly created <see cref="Wire" />.</param>
        public CreateFromWiringStartCommandParameter(bool passToPlacement, IWiringStart wiringStart)
            : this(passToPlacement, wiringStart, (ShellRoutedCommand)null)
        { }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="passToPlacement">If true this command passed to the placement after being executed.</param>
        /// <param name="wiringStart">The <see cref="IWiringStart" /> to use for the newly created <see cref="Wire" />.</param>
        /// <param name="command">
        ///     The <see cref="ShellRoutedCommand" /> associated with this command parameter. Can be null if the command is not supposed to be checkable.
        /// </param>
        public CreateFromWiringStartCommandParameter(bool passToPlacement, IWiringStart wiringStart, ShellRoutedCommand command)
            : base(command)
        {
            PassToPlacement = passToPlacement;
            WiringStart = wiringStart;
        }

        /// <summary>
        ///     If true this command passed to the placement after being executed.
        /// </summary>
        public bool PassToPlacement { get; set; }

        /// <summary>
        ///     The <see cref="IWiringStart" /> to use for the newly created <see cref="Wire" />.
        /// </summary>
        public IWiringStart WiringStart { get; set; }

        /// <summary>
        ///     INTERNAL
        /// </summary>
        public static CreateFromWiringStartCommandParameter GetParameterFromEventArgs(
        System.Windows.Input.ExecutedRoutedEventArgs e, Shell.DocumentEditSite site)
        {
            // A parameter already supplied with the command is returned unchanged, and the
            // selection is then not consulted.
            CreateFromWiringStartCommandParameter originalParameter = e.Parameter.QueryService<CreateFromWiringStartCommandParameter>().FirstOrDefault();
            WireableTerminal terminal = null;
            if (originalParameter == null)
            {
                CreateFromTerminalInfo info =
                    CreateFromTerminalInfo.GetInfo(site.ActiveSelection);
                if (info != null)
                {
                    terminal = info.InputTerminal;
                    // Only CreateOutputTerminalCommand takes the output side; every other command
                    // uses the input side.
                    if (e.Command == VIDiagramControl.CreateOutputTerminalCommand)
                    {
                        terminal = info.OutputTerminal;
                    }
                }
            }

            if (originalParameter == null)
            {
                // The fallback parameter always passes to placement, and its terminal is null when
                // the selection gave no info.
                originalParameter = new CreateFromWiringStartCommandParameter(true, terminal);
            }

            return originalParameter;
        }

        public WireableTerminal Terminal
        {
            get
            {
                if (WiringStart is WireableTerminal wt)
                {
                    return wt;
                }

                Wire wire = null;
                // For a segment or joint, the owning wire's first input terminal, or else its
                // first output terminal, is followed to the node terminal it connects to.
                if (WiringStart is WireSegment ws)
                {
                    wire = ws.Wire;
                }
                else if (WiringStart is WireJoint wj)
                {
                    wire = wj.Wire;
                }

                if (wire != null)
                {
                    var t = wire.InputTerminals.FirstOrDefault() ?? wire.OutputTerminals.FirstOrDefault();
                    if (t != null && t.Connected)
                    {
                        return t.ConnectedWireableTerminal;
                    }
                }

                // Other wiring starts, a wire with no terminals, or an unconnected wire end give
                // null.
                return null;
            }
        }
    }
}
