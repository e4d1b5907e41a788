using System.Collections.Generic;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Dfir
{
    #region Primitive Node: UTFMinus8ToTextPrimitive
    /// <summary>
    /// Represents a non-special primitive that was loaded from a <see cref="BindingIndex"/>.
    /// </summary>
    public class UTFMinus8ToTextPrimitive : Primitive
    {
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// The primitive global id for this node.
        /// </summary>
        public const int StaticResourceId = 23067;
        /// <summary>
        /// Initializes the table that describes the terminals of this node.
        /// </summary>
        #pragma warning disable 420
        static UTFMinus8ToTextPrimitive()
      #pragma warning restore 420
        {
            // The second constructor argument is not the position in this list: the entries carry
            // 0, 3, 8 and 11. Lookups by terminal index still use list position 0 to 3, so the
            // list order must match the order in which the constructor creates terminals.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error),
                new TypeSpecificTerminalData("text", 3, -1, false, true, false, false, false, false, false, PFTypes.String),
                new TypeSpecificTerminalData("error in", 8, -1, true, true, false, false, false, false, false, PFTypes.Error),
                new TypeSpecificTerminalData("utf-8 text", 11, -1, true, false, true, false, false, false, false, PFTypes.String)
            };
            // The terminal count passed here is 4, which matches the table and the four terminals
            // the constructor creates.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 99, "UTF-8 to Text", UTFMinus8ToTextPrimitive.StaticResourceId, 4, 2, 2, 4815, 15, 0, false, _terminalData, true, false, false);
        }
        /// <summary>
        /// The order is error out, text, error in, utf-8 text. This matches the table rows and the
        /// named terminal properties below.
        /// </summary>
        private UTFMinus8ToTextPrimitive(Diagram diagram) 
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }
        private UTFMinus8ToTextPrimitive(Diagram newParentDiagram, UTFMinus8ToTextPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Static factory method.
        /// </summary>
        /// <param name="diagram">The parent Diagram.</param>
        public static UTFMinus8ToTextPrimitive Create(Diagram diagram)
        {
            return new UTFMinus8ToTextPrimitive(diagram);
        }
        /// <summary>
        /// Returns the primitive global id for this node.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return UTFMinus8ToTextPrimitive.StaticResourceId;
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
                return UTFMinus8ToTextPrimitive.StaticTypeSpecificData;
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
            return UTFMinus8ToTextPrimitive.GetStaticTypeSpecificTerminalData(index);
        }
        /// <summary>
        /// Creates a copy of this node in <paramref name="newParentNode" />.
        /// </summary>
        /// <param name="newParentNode">The new Diagram that will contain this cloned node.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the current copy operation tree.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            return new UTFMinus8ToTextPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Returns the terminal data for terminal index 0.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return this.Terminals[0];
            }
        }
        /// <summary>
        /// Returns the terminal data for terminal index 1.
        /// </summary>
        public Terminal TextTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }
        /// <summary>
        /// Returns the terminal data for terminal index 2.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return this.Terminals[2];
            }
        }
        /// <summary>
        /// Returns the terminal data for terminal index 3.
        /// </summary>
        public Terminal UtfMinus8TextTerminal
        {
            get
            {
                return this.Terminals[3];
            }
        }
    }
    #endregion
}
