using System.Collections.Generic;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Dfir
{
    #region Primitive Node: Unnamed1160Primitive
    /// <summary>
    /// Represents a non-special primitive that was loaded from a <see cref="BindingIndex"/>.
    /// </summary>
    public class Unnamed1160Primitive : Primitive
    {
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// The primitive global id for this node.
        /// </summary>
        public const int StaticResourceId = 1160;
        /// <summary>
        /// Initializes the table that describes the terminals of this node.
        /// </summary>
        #pragma warning disable 420
        static Unnamed1160Primitive()
      #pragma warning restore 420
        {
            // Entries are stored in terminal-index order, so GetStaticTypeSpecificTerminalData(i)
            // returns the entry for Terminals[i]. The table is built once per type and shared by
            // every instance.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("Unnamed0", 0, -1, true, false, true, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("Unnamed1", 1, -1, false, true, false, false, false, false, false, PFTypes.Int16Array1D),
                new TypeSpecificTerminalData("Unnamed2", 2, -1, false, true, false, false, false, false, false, PFTypes.String)
            };
            // The terminal count passed here is 3, which must match both the table above and the
            // number of terminals the constructor creates.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 2, "_Unnamed_1160", Unnamed1160Primitive.StaticResourceId, 3, 1, 2, 4802, 2, 2, false, _terminalData, true, false, false);
        }
        /// <summary>
        /// Terminals are created in index order: one input at index 0 and outputs at indices 1 and
        /// 2. This must stay in step with the directions in the terminal table.
        /// </summary>
        private Unnamed1160Primitive(Diagram diagram) 
            : base(diagram)
        {
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
        }
        /// <summary>
        /// The base copy constructor is relied on to copy the terminals, so this constructor adds
        /// no terminals of its own.
        /// </summary>
        private Unnamed1160Primitive(Diagram newParentDiagram, Unnamed1160Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Static factory method.
        /// </summary>
        /// <param name="diagram">The parent Diagram.</param>
        public static Unnamed1160Primitive Create(Diagram diagram)
        {
            return new Unnamed1160Primitive(diagram);
        }
        /// <summary>
        /// Returns the primitive global id for this node.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return Unnamed1160Primitive.StaticResourceId;
            }
        }
        /// <summary>
        /// Returns a collection that describes the terminals of this primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// Returns a collection that describes the terminals of this primitive.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return Unnamed1160Primitive.StaticTypeSpecificData;
            }
        }
        /// <summary>
        /// Returns a collection that describes the terminals of this primitive.
        /// </summary>
        /// <param name="index">The index of the terminal that we want to retrieve the information for.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Valid indices are 0 to 2. Anything outside that range raises ArgumentOutOfRange
            // instead of an index error from the list.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }
        /// <summary>
        /// Returns a collection that describes the terminals of this primitive.
        /// </summary>
        /// <param name="index">The index of the terminal that we want to retrieve the information for.</param>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return Unnamed1160Primitive.GetStaticTypeSpecificTerminalData(index);
        }
        /// <summary>
        /// Creates a copy of this node in <paramref name="newParentNode" />.
        /// </summary>
        /// <param name="newParentNode">The new Diagram that will contain this cloned node.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the current copy operation tree.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram. Any other node type throws
            // InvalidCastException.
            return new Unnamed1160Primitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Returns the terminal data for terminal index 0.
        /// </summary>
        public Terminal Unnamed0Terminal
        {
            get
            {
                return this.Terminals[0];
            }
        }
        /// <summary>
        /// Returns the terminal data for terminal index 1.
        /// </summary>
        public Terminal Unnamed1Terminal
        {
            get
            {
                return this.Terminals[1];
            }
        }
        /// <summary>
        /// Returns the terminal data for terminal index 2.
        /// </summary>
        public Terminal Unnamed2Terminal
        {
            get
            {
                return this.Terminals[2];
            }
        }
    }
    #endregion
}
