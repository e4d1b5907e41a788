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
    /// Primitive class that represents the Complex To Polar LabVIEW primitive.
    /// </summary>
    public class ComplexToPolarPrimitive : Primitive
    {
        /// <summary>
        /// The Resource Id for this primitive - compiled into LabVIEW.
        /// </summary>
        public const int StaticResourceId = 1045;
        /// <summary>
        /// TypeSpecificPrimitiveData for this primitive class.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// A list of static TypeSpecificTerminalData instances describing each of the terminals on an instance of ComplexToPolarPrimitive.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Initializes the <see cref="ComplexToPolarPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static ComplexToPolarPrimitive()
        {
            // This matches the Terminal order as specified in the Function Palette, and not the LabVIEW DFIR or Compound Arithmetic
            var teList = new List<TypeSpecificTerminalData>();
             teList.Add(new TypeSpecificTerminalData("r * e^(i*theta)", 0, -1, true, false, true, false, false, false, false, BuiltinDataType.ComplexDouble));
            teList.Add(new TypeSpecificTerminalData("r", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            teList.Add(new TypeSpecificTerminalData("theta", 2, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            _terminalData = teList;

            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic, 
                52, 
                "Complex To Polar", 
                StaticResourceId, 
                3, 
                1, 
                2, 
                4802, 
                2, 
                2, 
                false, 
                _terminalData, 
                true, 
                false, 
                true);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexToPolarPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        private ComplexToPolarPrimitive(Diagram diagram) : base(diagram)
        {
            this.CreateTerminal(Direction.Input);
            this.CreateTerminal(Direction.Output);
            this.CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexToPolarPrimitive"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        private ComplexToPolarPrimitive(Diagram newParentDiagram, ComplexToPolarPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates the ComplexToPolarPrimitive.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>An instance of ComplexToPolarPrimitive.</returns>
        public static ComplexToPolarPrimitive Create(Diagram diagram)
        {
            return new ComplexToPolarPrimitive(diagram);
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
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
            var clonedNode = new ComplexToPolarPrimitive((Diagram)newParentNode, this, copyInfo);
            return clonedNode;
        }
    
        /// <summary>
        /// Gets the r * e^(i*theta) Terminal.
        /// </summary>
        public Terminal RTimesEToTheITimesThetaTerminal
        {
            get { return this.Terminals[0]; }
        }
    
        /// <summary>
        /// Gets the r Terminal.
        /// </summary>
        public Terminal RTerminal
        {
            get { return this.Terminals[1]; }
        }
    
        /// <summary>
        /// Gets the theta Terminal.
        /// </summary>
        public Terminal ThetaTerminal
        {
            get { return this.Terminals[2]; }
        }
    }
}
