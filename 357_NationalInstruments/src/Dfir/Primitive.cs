using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The base of the built-in operations (add, cosine, array size, ...): a node on a diagram whose terminals come
    /// either from a terminal info list, given once at creation, or from the terminals the derived class creates.
    /// </summary>
    public abstract class Primitive : Node
    {
        /// <summary>
        /// Creates a primitive on <paramref name="diagram"/>; the derived class creates its terminals.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        protected Primitive(Diagram diagram)
            : base(diagram)
        {
        }

        /// <summary>
        /// Creates a primitive on <paramref name="diagram"/> with one terminal per entry of <paramref name="terminalInfo"/>,
        /// in its order, of the entry's direction, type, name and usage.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="terminalInfo">The terminals.</param>
        protected Primitive(Diagram diagram, IEnumerable<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(diagram)
        {
            TerminalInfo = terminalInfo.ToList();
            foreach (var info in TerminalInfo)
            {
                var terminal = CreateTerminal(info.Direction, info.DataType, info.Name);
                terminal.Usage = info.Usage;
            }
        }

        /// <summary>
        /// Creates a copy of <paramref name="nodeToCopy"/> on <paramref name="newParentDiagram"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram of the copy.</param>
        /// <param name="nodeToCopy">The primitive copied.</param>
        /// <param name="copyInfo">The mapping of old to new elements.</param>
        protected Primitive(Diagram newParentDiagram, Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            TerminalInfo = nodeToCopy.TerminalInfo;
            for (int i = 0; i < Terminals.Count && i < nodeToCopy.Terminals.Count; i++)
            {
                Terminals[i].Usage = nodeToCopy.Terminals[i].Usage;
            }
        }

        /// <summary>
        /// Gets the terminal infos the primitive was created from, in terminal order; null for a primitive that creates
        /// its own terminals.
        /// </summary>
        public IList<CommonPluginNodeTerminalInfo> TerminalInfo { get; }

        /// <summary>Gets the primitive's description for the runtime (null when it has none).</summary>
        public virtual TypeSpecificPrimitiveData TypeSpecificData => null;

        /// <summary>Gets the primitive's resource identifier (0 when it has none).</summary>
        public virtual int ResourceId => 0;

        /// <summary>Gets the runtime's description of the terminal at <paramref name="index"/> (null when it has none).</summary>
        /// <param name="index">The terminal's index.</param>
        /// <returns>The description.</returns>
        public virtual TypeSpecificTerminalData GetTypeSpecificTerminalData(int index) => null;

        /// <summary>
        /// Sets every terminal's type back to none (void), dropping the types the terminal information gave, so type
        /// propagation settles the types.
        /// </summary>
        protected void ClearTerminalTypes()
        {
            foreach (var terminal in Terminals)
            {
                terminal.DataType = SolvaNia.Void;
            }
        }

        /// <summary>
        /// Gets the side and index of <paramref name="terminal"/> for an overloaded primitive: the side index of the
        /// terminal info of the same name when the primitive's infos give side indexes, else inputs numbered on the left
        /// and outputs on the right, in terminal order.
        /// </summary>
        /// <param name="terminal">One of the primitive's terminals.</param>
        /// <returns>The side and index.</returns>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            if (TerminalInfo != null && TerminalInfo.Any(info => !info.SideIndex.Equals(default(SideIndex))))
            {
                return TerminalInfo.First(info => info.Name == terminal.Identifier).SideIndex;
            }
            return OverloadHelpers.GetSideIndexFromTerminalDefault(Terminals, terminal);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitPrimitive(this);
        }
    }
}
