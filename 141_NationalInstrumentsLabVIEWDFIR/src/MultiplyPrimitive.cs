using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node for the Multiply primitive: one output terminal and two inputs, all defaulting to
    /// double, with per-type data shared by every instance.
    /// </summary>
    public class MultiplyPrimitive : Primitive
    {
        public const int StaticResourceId =  1052;
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static MultiplyPrimitive()
        {
            // The list index of each entry matches the terminal index, so entry 0 must describe
            // the output created first in the constructor, then y, then x.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x*y", 0, -1, false, true, false, true, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The terminal list passed here is the same one the index lookup reads, so the
            // primitive data and terminal data always agree.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 2, "Multiply", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false,  true);
        }
        
        /// <summary>
        /// Terminal creation order fixes terminal indices: output at 0, y at 1, x at 2, matching
        /// the static terminal list and the terminal properties below.
        /// </summary>
        private MultiplyPrimitive(Diagram diagram) : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            }
        
        /// <summary>
        /// Copy constructor; terminals come from the base copy, so none are created here.
        /// </summary>
        private MultiplyPrimitive(Diagram newParentDiagram, MultiplyPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        public static MultiplyPrimitive Create(Diagram diagram)
        {
            return new MultiplyPrimitive(diagram);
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
            // Accepts only 0, 1 or 2, the three terminals this primitive has; anything else raises
            // an argument-out-of-range error before the list is read.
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
            MultiplyPrimitive mp = new MultiplyPrimitive((Diagram)newParentNode, this, copyInfo);
            return mp;
        }
        
        /// <summary>
        /// Returns the X*Y Terminal for this Multiply operator
        /// </summary>
        public Terminal XTimesYTerminal
        {
            get
            {
                // Index 0 is the output because the constructor creates the output terminal first.
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Returns the Y Terminal for this Multiply operator
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Returns the X Terminal for this Multiply operator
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
