using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): a terminal's place among its node's terminals, which 351's
    // nodes read to tell their fixed terminals from their growable ones (as NestedDiagram.Index tells a diagram's place).
    public abstract partial class Terminal
    {
        /// <summary>Gets the index of the terminal among the terminals of the node (or other connectable) that owns it,
        /// or -1 when it has no such owner.</summary>
        public int Index => Connectable?.Terminals.ToList().IndexOf(this) ?? -1;
    }
}
