using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node for the Negate primitive: one output and one input, both defaulting to double.
    /// </summary>
    public class NegatePrimitive : Primitive
    {
        public const int StaticResourceId =  1069;
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NegatePrimitive()
        {
            // Entry order matches terminal indices: output at 0, x at 1.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("-x", 0, -1, false, true, false, true, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 5, "Negate", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false,  true);
        }
        
        /// <summary>
        /// Output is created before input so it takes index 0, matching the static terminal list
        /// and MinusXTerminal.
        /// </summary>
        private NegatePrimitive(Diagram diagram) : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            }
        
        /// <summary>
        /// Copy constructor; terminals come from the base copy, so none are created here.
        /// </summary>
        private NegatePrimitive(Diagram newParentDiagram, NegatePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        public static NegatePrimitive Create(Diagram diagram)
        {
            return new NegatePrimitive(diagram);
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
            // Accepts only 0 or 1, the two terminals this primitive has; other values raise an
            // argument-out-of-range error.
            Verifier.Verify<int>(index, ((index < 2) 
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
            NegatePrimitive np = new NegatePrimitive((Diagram)newParentNode, this, copyInfo);
            return np;
        }
        
        /// <summary>
        /// Returns the -x Terminal for the Negate operator
        /// </summary>
        public Terminal MinusXTerminal
        {
            get
            {
                // Index 0 is the output because the constructor creates it first.
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Returns the X Terminal for the Negate operator
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
    }
}
