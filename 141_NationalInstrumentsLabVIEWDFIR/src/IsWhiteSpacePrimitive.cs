using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node to model the IsWhiteSpace primitive VI.
    /// </summary>
    public class IsWhiteSpacePrimitive : Primitive
    {
        /// <summary>
        /// The static resource id for the IsWhiteSpace primitive VI
        /// </summary>
        public const int StaticResourceId = 1125;
        /// <summary>
        /// Static, shared by every instance, and set once by the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsWhiteSpacePrimitive()
        {
            // Indices follow list order: output 0, char 1.
            var terminalData = new List<TypeSpecificTerminalData>();
            // The label lists the characters tested: space, horizontal and vertical tab, carriage
            // return, line feed and form feed.
            terminalData.Add(new TypeSpecificTerminalData("space, h/v tab, cr, lf, ff?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("char", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
            _terminalData = terminalData;
            // The counts 2 and 1 match the terminal table above.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 66, "White Space?", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);        
        }

        private IsWhiteSpacePrimitive(Diagram diagram) : base(diagram)
        {
            // Creation order must match the static table so that the indices line up.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// No extra state, so the base copy is sufficient.
        /// </summary>
        private IsWhiteSpacePrimitive(Diagram newParentDiagram, IsWhiteSpacePrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static IsWhiteSpacePrimitive Create(Diagram diagram)
        {
            return new IsWhiteSpacePrimitive(diagram);
        }

        /// <summary>
        /// The resource id for the IsWhiteSpace primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the IsWhiteSpace primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the IsWhiteSpace primitive VI. 
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            // Rejects indices outside 0..1.
            Verifier.Verify(index,
                            index < IsWhiteSpacePrimitive._terminalData.Count && index >= 0,
                            ExceptionGenerator.ArgumentOutOfRange,
                            "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node.
        /// </summary>
        /// <param name="newParentNode">The parent node for the node being copied to.</param>
        /// <param name="copyInfo">NodeCopyInfo class which has the references of the objectmodel items.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new IsWhiteSpacePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the is space, H/V tab, CR, LF, FF output terminal.
         /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Lf", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Cr", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ff", Justification = "TODO")]
        public Terminal IsSpaceHOrVTabCrLfFfTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the char input terminal.
        /// </summary>
        public Terminal CharTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
