using System.Collections.Generic;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Dfir
{
    #region Primitive Node: Unnamed1161Primitive
    /// <summary>
    /// Represents a non-special primitive that was loaded from a <see cref="BindingIndex"/>.
    /// </summary>
    public class Unnamed1161Primitive : Primitive
    {
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// The primitive global id for this node.
        /// </summary>
        public const int StaticResourceId = 1161;
        /// <summary>
        /// Initializes the table that describes the terminals of this node.
        /// </summary>
        #pragma warning disable 420
        static Unnamed1161Primitive()
      #pragma warning restore 420
        {
            // Entries are stored in terminal-index order and shared by all instances. Indices 0
            // and 1 are outputs and indices 2 and 3 are inputs, matching the constructor.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("Unnamed0", 0, -1, false, true, false, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("Unnamed1", 1, -1, false, true, false, false, false, false, false, PFTypes.Boolean),
                new TypeSpecificTerminalData("Unnamed2", 2, -1, true, false, true, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("Unnamed3", 3, -1, true, false, true, false, false, false, false, PFTypes.String)
            };
            // The terminal count passed here is 4, which must match the table above and the four
            // CreateTerminal calls.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 3, "_Unnamed_1161", Unnamed1161Primitive.StaticResourceId, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, false);
        }
        /// <summary>
        /// Outputs are created before inputs, so Terminals[0] and Terminals[1] are outputs.
        /// Reordering these calls would break the agreement with the terminal table.
        /// </summary>
        private Unnamed1161Primitive(Diagram diagram) 
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }
        private Unnamed1161Primitive(Diagram newParentDiagram, Unnamed1161Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Static factory method.
        /// </summary>
        /// <param name="diagram">The parent Diagram.</param>
        public static Unnamed1161Primitive Create(Diagram diagram)
        {
            return new Unnamed1161Primitive(diagram);
        }
        /// <summary>
        /// Returns the primitive global id for this node.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return Unnamed1161Primitive.StaticResourceId;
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
                return Unnamed1161Primitive.StaticTypeSpecificData;
            }
        }
        /// <summary>
        /// Returns a collection that describes the terminals of this primitive.
        /// </summary>
        /// <param name="index">The index of the terminal that we want to retrieve the information for.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Valid indices are 0 to 3. Anything else raises ArgumentOutOfRange.
            Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }
        /// <summary>
        /// Returns a collection that describes the terminals of this primitive.
        /// </summary>
        /// <param name="index">The index of the terminal that we want to retrieve the information for.</param>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return Unnamed1161Primitive.GetStaticTypeSpecificTerminalData(index);
        }
        /// <summary>
        /// Creates a copy of this node in <paramref name="newParentNode" />.
        /// </summary>
        /// <param name="newParentNode">The new Diagram that will contain this cloned node.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the current copy operation tree.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            return new Unnamed1161Primitive((Diagram)newParentNode, this, copyInfo);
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
        /// <summary>
        /// Returns the terminal data for terminal index 3.
        /// </summary>
        public Terminal Unnamed3Terminal
        {
            get
            {
                return this.Terminals[3];
            }
        }
    }
    #endregion
}
