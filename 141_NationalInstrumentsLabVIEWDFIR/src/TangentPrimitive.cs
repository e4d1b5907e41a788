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
    /// DFIR node for tangent.
    /// </summary>
    public class TangentPrimitive : Primitive
    {
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1202;
        /// <summary>
        /// Shared by every instance; set once in the static constructor and only read afterwards.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static TangentPrimitive()
        {
            List<TypeSpecificTerminalData> primTermData = new List<TypeSpecificTerminalData>();
            // The Double tan(x) output uses -1 where the swap primitives name their input index.
            primTermData.Add(new TypeSpecificTerminalData("tan(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // The x input at index 1 matches the second terminal created.
            primTermData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            _terminalData = primTermData;
            // The final argument is true here, while the other primitives in these files pass
            // false.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 12, "Tangent", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref = "TangentPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        private TangentPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output first, then input; TanOfXTerminal and XTerminal depend on this order.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Constructor that provides an explicit copy constructor.
        /// </summary>
        private TangentPrimitive(Diagram newParentDiagram, TangentPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create method for this primitive.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        /// <returns>The newly created <see cref="TangentPrimitive"/>.</returns>
        public static TangentPrimitive Create(Diagram diagram)
        {
            return new TangentPrimitive(diagram);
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
            // Only 0 and 1 are accepted; other indices are reported as an argument out of range.
            Verifier.Verify(index, index < 2 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");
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
            TangentPrimitive result = new TangentPrimitive((Diagram)newParentNode, this, copyInfo);
            return result;
        }

        /// <summary>
        /// Gets the tan(x) terminal instance.
        /// </summary>
        public Terminal TanOfXTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Gets the x terminal instance.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }
    }
}
