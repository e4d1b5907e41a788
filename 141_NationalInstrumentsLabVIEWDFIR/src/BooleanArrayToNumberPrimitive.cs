using System;
#if SILVERLIGHT
#else
#endif 
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Various properties that apply to the node - Sign Extension.
    /// </summary>
    public partial interface IHasSignExtensionProperty
    {
        /// <summary>
        /// Gets or sets the value of the Sign Extension property.
        /// </summary>
        int SignExtension { get; set; }
        }

    /// <summary>
    /// Primitive class that represents the Boolean Array To Number LabVIEW primitive.
    /// </summary>
    public class BooleanArrayToNumberPrimitive : Primitive, IHasSignExtensionProperty
    {
        /// <summary>
        /// The Resource Id for this primitive - compiled into LabVIEW.
        /// </summary>
        public const int StaticResourceId = 1815;
        /// <summary>
        /// TypeSpecificPrimitiveData for this primitive class.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// A list of static TypeSpecificTerminalData instances describing each of the terminals on an instance of BooleanArrayToNumberPrimitive.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Initializes the <see cref="BooleanArrayToNumberPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static BooleanArrayToNumberPrimitive()
        {
            // This matches the Terminal order as specified in the Function Palette, and not the LabVIEW DFIR or Compound Arithmetic
            var teList = new List<TypeSpecificTerminalData>();
             teList.Add(new TypeSpecificTerminalData("number", 0, -1, false, true, false, true, false, false, false, BuiltinDataType.UInt32));
            teList.Add(new TypeSpecificTerminalData("Boolean array", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.BooleanArray1D));
            _terminalData = teList;

            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic, 
                0, 
                "Boolean Array To Number", 
                StaticResourceId, 
                2, 
                1, 
                1, 
                4801, 
                1, 
                0, 
                false, 
                _terminalData, 
                true, 
                false, 
                false);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanArrayToNumberPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        private BooleanArrayToNumberPrimitive(Diagram diagram) : base(diagram)
        {
            SignExtension = 8388608;
            this.CreateTerminal(Direction.Output);
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanArrayToNumberPrimitive"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        private BooleanArrayToNumberPrimitive(Diagram newParentDiagram, BooleanArrayToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            SignExtension = nodeToCopy.SignExtension;
        }

        /// <summary>
        /// Creates the BooleanArrayToNumberPrimitive.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>An instance of BooleanArrayToNumberPrimitive.</returns>
        public static BooleanArrayToNumberPrimitive Create(Diagram diagram)
        {
            return new BooleanArrayToNumberPrimitive(diagram);
        }
        
        /// <summary>
        /// Gets the Resource Id of this primitive - matches the installed primitive's Resource Id out of LabVIEW.
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// Gets the static type specific data describing this class of Primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// See <see cref="Primitive.TypeSpecificData"/> for more information.
        /// </summary>
        /// <value>The static TypeSpecificPrimitiveData for this node.</value>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets a static type specific terminal data for a given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>A TypeSpecificTerminalData instance.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// See <see cref="Primitive.GetTypeSpecificTerminalData"/> for more information.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>TypeSpecificTerminalData for this Node instance.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// See <see cref="Node.CopyNodeInto"/> for more information. Method used to support node copying by cloning node state into a new node.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>A copy of this node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var clonedNode = new BooleanArrayToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
            return clonedNode;
        }
    
        /// <summary>
        /// Gets or sets the Sign Extension property.
        /// </summary>
        public int SignExtension { get; set; }
    
    
        /// <summary>
        /// Gets the number Terminal.
        /// </summary>
        public Terminal NumberTerminal
        {
            get { return this.Terminals[0]; }
        }
    
        /// <summary>
        /// Gets the Boolean array Terminal.
        /// </summary>
        public Terminal BooleanArrayTerminal
        {
            get { return this.Terminals[1]; }
        }
    }
}
