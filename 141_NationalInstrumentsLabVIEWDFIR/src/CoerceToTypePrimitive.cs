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
    /// Primitive class that represents the Coerce To Type LabVIEW primitive.
    /// </summary>
    public class CoerceToTypePrimitive : Primitive
    {
        /// <summary>
        /// The Resource Id for this primitive - compiled into LabVIEW.
        /// </summary>
        public const int StaticResourceId = 2402;
        /// <summary>
        /// TypeSpecificPrimitiveData for this primitive class.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// A list of static TypeSpecificTerminalData instances describing each of the terminals on an instance of CoerceToTypePrimitive.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Initializes the <see cref="CoerceToTypePrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static CoerceToTypePrimitive()
        {
            // This matches the Terminal order as specified in the Function Palette, and not the LabVIEW DFIR or Compound Arithmetic
            var teList = new List<TypeSpecificTerminalData>();
             teList.Add(new TypeSpecificTerminalData("x", 0, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            teList.Add(new TypeSpecificTerminalData("type", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            teList.Add(new TypeSpecificTerminalData("coerced x", 2, 0, false, true, false, false, false, false, false, BuiltinDataType.Double));
            _terminalData = teList;

            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.Miscellaneous, 
                104, 
                "Coerce To Type", 
                StaticResourceId, 
                3, 
                2, 
                1, 
                4803, 
                3, 
                1, 
                false, 
                _terminalData, 
                true, 
                false, 
                false);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoerceToTypePrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        private CoerceToTypePrimitive(Diagram diagram) : base(diagram)
        {
            this.CreateTerminal(Direction.Input);
            this.CreateTerminal(Direction.Input);
            this.CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoerceToTypePrimitive"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        private CoerceToTypePrimitive(Diagram newParentDiagram, CoerceToTypePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates the CoerceToTypePrimitive.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>An instance of CoerceToTypePrimitive.</returns>
        public static CoerceToTypePrimitive Create(Diagram diagram)
        {
            return new CoerceToTypePrimitive(diagram);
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
            var clonedNode = new CoerceToTypePrimitive((Diagram)newParentNode, this, copyInfo);
            return clonedNode;
        }
    
        /// <summary>
        /// Gets the x Terminal.
        /// </summary>
        public Terminal XTerminal
        {
            get { return this.Terminals[0]; }
        }
    
        /// <summary>
        /// Gets the type Terminal.
        /// </summary>
        public Terminal TypeTerminal
        {
            get { return this.Terminals[1]; }
        }
    
        /// <summary>
        /// Gets the coerced x Terminal.
        /// </summary>
        public Terminal CoercedXTerminal
        {
            get { return this.Terminals[2]; }
        }
    }
}
