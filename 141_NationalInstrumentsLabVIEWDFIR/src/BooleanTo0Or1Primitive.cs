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
    /// Primitive class that represents the Boolean To (0,1) LabVIEW primitive.
    /// </summary>
    public class BooleanTo0Or1Primitive : Primitive
    {
        /// <summary>
        /// The Resource Id for this primitive - compiled into LabVIEW.
        /// </summary>
        public const int StaticResourceId = 1167;
        /// <summary>
        /// TypeSpecificPrimitiveData for this primitive class.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// A list of static TypeSpecificTerminalData instances describing each of the terminals on an instance of BooleanTo0Or1Primitive.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Initializes the <see cref="BooleanTo0Or1Primitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static BooleanTo0Or1Primitive()
        {
            // This matches the Terminal order as specified in the Function Palette, and not the LabVIEW DFIR or Compound Arithmetic
            var teList = new List<TypeSpecificTerminalData>();
             teList.Add(new TypeSpecificTerminalData("0, 1", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Int16));
            teList.Add(new TypeSpecificTerminalData("Boolean", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
            _terminalData = teList;

            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic, 
                82, 
                "Boolean To (0,1)", 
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
        /// Initializes a new instance of the <see cref="BooleanTo0Or1Primitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        private BooleanTo0Or1Primitive(Diagram diagram) : base(diagram)
        {
            this.CreateTerminal(Direction.Output);
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanTo0Or1Primitive"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        private BooleanTo0Or1Primitive(Diagram newParentDiagram, BooleanTo0Or1Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates the BooleanTo0Or1Primitive.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>An instance of BooleanTo0Or1Primitive.</returns>
        public static BooleanTo0Or1Primitive Create(Diagram diagram)
        {
            return new BooleanTo0Or1Primitive(diagram);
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
            var clonedNode = new BooleanTo0Or1Primitive((Diagram)newParentNode, this, copyInfo);
            return clonedNode;
        }
    
        /// <summary>
        /// Gets the 0, 1 Terminal.
        /// </summary>
        public Terminal ZeroOrOneTerminal
        {
            get { return this.Terminals[0]; }
        }
    
        /// <summary>
        /// Gets the Boolean Terminal.
        /// </summary>
        public Terminal BooleanTerminal
        {
            get { return this.Terminals[1]; }
        }
    }
}
