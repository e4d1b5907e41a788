using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node for the Not And primitive: one Boolean output and two Boolean inputs.
    /// </summary>
    public class NotAndPrimitive : Primitive
    {
        public const int StaticResourceId =  1071;
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NotAndPrimitive()
        {
            // Entry order matches terminal indices: output at 0, y at 1, x at 2.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData(".not. (x .and. y)?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
            _terminalData = terminalData;
            // Same shape values as Multiply, three terminals with two inputs and one output; only
            // the operation number, name and resource id differ.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 10, "Not And", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false,  true);
        }
        
        /// <summary>
        /// Creation order fixes indices: output 0, y 1, x 2, as the static list and terminal
        /// properties assume.
        /// </summary>
        private NotAndPrimitive(Diagram diagram) : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            }
        
        /// <summary>
        /// Copy constructor; terminals come from the base copy, so none are created here.
        /// </summary>
        private NotAndPrimitive(Diagram newParentDiagram, NotAndPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        public static NotAndPrimitive Create(Diagram diagram)
        {
            return new NotAndPrimitive(diagram);
        }
        
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }
        
        /// <summary>
        /// All of the information about this Primitive that is shared by all instances.  This is
        /// exposed through a property for data binding purposes
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }
        
        /// <summary>
        /// only public because of an awkward dependency in the framework; should be ignored
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Accepts only 0, 1 or 2; other values raise an argument-out-of-range error.
            Verifier.Verify<int>(index, ((index < 3) 
                                && (!(index < 0))), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }
        
        /// <summary>
        /// Provides access to the TypeSpecificData for the terminals contained
        /// on this node.  The index value is the same index used to access the terminal itself
        /// </summary>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// Copies this primitive node into a new parent diagram
        /// </summary>
        /// <param name="newParentNode">The Parent Node of the newly created primitive</param>
        /// <param name="copyInfo">The NodeCopyInfo object used to manage the copy operation</param>
        /// <returns>The new primitive (as a Node)</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram; any other node type makes this cast throw.
            NotAndPrimitive nap = new NotAndPrimitive((Diagram)newParentNode, this, copyInfo);
            return nap;
        }
        
        /// <summary>
        /// Returns the !(x && y) Terminal
        /// </summary>
        public Terminal IsNotXAndYTerminal
        {
            get
            {
                // Index 0 is the output because the constructor creates it first.
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Returns the Y Terminal
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Returns the X Terminal
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
    }
}
