using NationalInstruments.CommonModel;
using NationalInstruments.Core;

// Written new: the diagram a terminal faces, whether it is an input and the side it sits on, asked of any terminal (351's
// shift registers and write posers ask them of a connected terminal, 341's auto layout mapper of a node's terminals);
// Diagram and Side moved up from WireableTerminal (Side virtual: 267's text-code variables say their own).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Terminal
    {
        /// <summary>Gets the diagram whose wires connect to the terminal: the diagram of its owner.</summary>
        public virtual Diagram Diagram => Owner?.GetFirstAncestorOfType<Diagram>();

        /// <summary>Gets whether the terminal is an input (data flows into it).</summary>
        /// <returns>Whether it is.</returns>
        public bool IsInput()
        {
            return Direction == Direction.Input;
        }

        /// <summary>Gets whether the terminal is an output (data flows out of it).</summary>
        /// <returns>Whether it is.</returns>
        public bool IsOutput()
        {
            return Direction == Direction.Output;
        }

        /// <summary>
        /// Gets the terminal at the source end of the wire that feeds this one (351's walk to a sink's ultimate source): the
        /// terminal wired to the wire's source.
        /// </summary>
        /// <returns>The terminal, or null when the terminal is unwired, is no wireable terminal, or is the source itself.</returns>
        public WireableTerminal GetImmediateSourceTerminal()
        {
            return (this as WireableTerminal)?.GetConnectedValueProvidersTerminal();
        }

        /// <summary>
        /// Gets the side of its owner the terminal sits on: from where its hotspot lies on the owner's bounds, else from
        /// its direction (inputs on the left, outputs on the right).
        /// </summary>
        public virtual TerminalSide Side
        {
            get
            {
                var hotspot = Hotspot;
                var size = ((Owner as IViewElement)?.Bounds ?? default(SMRect)).Size();
                if (size.Width > 0 && hotspot.X >= size.Width)
                {
                    return TerminalSide.Right;
                }
                if (hotspot.X <= 0 && size.Width > 0)
                {
                    return TerminalSide.Left;
                }
                if (size.Height > 0 && hotspot.Y <= 0)
                {
                    return TerminalSide.Top;
                }
                if (size.Height > 0 && hotspot.Y >= size.Height)
                {
                    return TerminalSide.Bottom;
                }
                return Direction == Direction.Output ? TerminalSide.Right : TerminalSide.Left;
            }
        }
    }
}
