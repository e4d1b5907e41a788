using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DFIR node for Threshold 1D Array.
    /// </summary>
    public class Threshold1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1909;
        /// <summary>
        /// Shared by every instance; set once in the static constructor and only read afterwards.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static Threshold1DArrayPrimitive()
        {
            List<TypeSpecificTerminalData> primTermData = new List<TypeSpecificTerminalData>();
            // The Double output comes first at index 0, matching the single output created first.
            primTermData.Add(new TypeSpecificTerminalData("fractional index or x", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Start index defaults to 0, as its name shows, and is flagged like the optional
            // inputs of String Subset; threshold y and the array are flagged like the string
            // inputs.
            primTermData.Add(new TypeSpecificTerminalData("start index (0)", 1, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
            primTermData.Add(new TypeSpecificTerminalData("threshold y", 2, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            primTermData.Add(new TypeSpecificTerminalData("array of numbers or points", 3, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            _terminalData = primTermData;
            // The counts 4, 3 and 1 give three inputs and one output, matching the list above.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 10, "Threshold 1D Array", StaticResourceId, 4, 3, 1, 4804, 4, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref = "Threshold1DArrayPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        private Threshold1DArrayPrimitive(Diagram diagram)
            : base(diagram)
        {
            // One output, then three inputs: result 0, start index 1, threshold 2, array 3.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Constructor that provides an explicit copy constructor.
        /// </summary>
        private Threshold1DArrayPrimitive(Diagram newParentDiagram, Threshold1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create method for this primitive.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        /// <returns>The newly created <see cref="Threshold1DArrayPrimitive"/>.</returns>
        public static Threshold1DArrayPrimitive Create(Diagram diagram)
        {
            return new Threshold1DArrayPrimitive(diagram);
        }

        /// <summary>
        /// The resource refence ID.
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// A collection of static details about the types of each terminal for this primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// A collection of details about the types of each terminal for each primitive.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets the type-specific static terminal details for a given terminal index.
        /// </summary>
        /// <param name="index">The terminal index.</param>
        /// <returns>A collection of static details about the data type of a specific primitive terminal.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The valid range is 0 to 3; other values are reported as an argument out of range.
            Verifier.Verify(index, index < 4 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the type-specific terminal details for a given terminal index.
        /// </summary>
        /// <param name="index">The terminal index.</param>
        /// <returns>A collection of details about the data type of a specific primitive terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// This method is used to create a copy of this node during Copy and 
        /// Paste and Duplicate operations.
        /// </summary>
        /// <param name="newParentNode">The new parent diagram for the node to be copied into.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the new node's copy operation.</param>
        /// <returns>The new node.</returns>
        protected override internal Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            Threshold1DArrayPrimitive result = new Threshold1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return result;
        }

        /// <summary>
        /// Gets the fractional index or x terminal instance.
        /// </summary>
        public Terminal FractionalIndexOrXTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Gets the start index (0) terminal instance.
        /// </summary>
        public Terminal StartIndexTerminal { get { return Terminals[1]; } }
        /// <summary>
        /// Gets the threshold y terminal instance.
        /// </summary>
        public Terminal ThresholdYTerminal { get { return Terminals[2]; } }
        /// <summary>
        /// Gets the array of numbers or points terminal instance.
        /// </summary>
        public Terminal ArrayOfNumbersOrPointsTerminal { get { return Terminals[3]; } }
    }
}
