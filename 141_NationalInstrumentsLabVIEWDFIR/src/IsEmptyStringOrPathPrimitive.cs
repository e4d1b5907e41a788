using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.DFIR;

#pragma warning disable 642, 1591, 6056
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node for the Empty String/Path? primitive. Its single input is typed as String, and its
    /// output is Boolean.
    /// </summary>
    public class IsEmptyStringOrPathPrimitive : Primitive
    {
        public const int StaticResourceId = 1112;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static IsEmptyStringOrPathPrimitive()
        {
            // The list order sets the indices: 0 is the Boolean output and 1 is the string/path
            // input.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("empty?", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("string/path", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.String));
            _terminalData = terminalData;
            // The list passed here is the same one the index lookup returns from. The counts given
            // are 2 terminals in total: 1 input and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, (int) 61, "Empty String/Path?", StaticResourceId, (int) 2, (int) 1, (int) 1, (int) 4801, (int) 1, (int) 0, false, _terminalData, true, false, false);
        }

        private IsEmptyStringOrPathPrimitive(Diagram diagram) : base(diagram)
        {
            // The output is created first so that Terminals[0] matches the output metadata.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Terminals are copied by the base constructor. There are no extra fields.
        /// </summary>
        private IsEmptyStringOrPathPrimitive(Diagram newParentDiagram, IsEmptyStringOrPathPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a IsEmptyStringOrPathPrimitive object.
        /// </summary>
        public static IsEmptyStringOrPathPrimitive Create(Diagram diagram)
        {
            IsEmptyStringOrPathPrimitive instance = new IsEmptyStringOrPathPrimitive(diagram);
            return instance;
        }

        /// <summary>
        /// DFIR resource ID of this node.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Type-specific primitive data for this class.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Type-specific primitive data for this node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        private static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Get the type-specific terminal data for the given terminal index and current object state
        /// </summary>
        /// <param name="index">Terminal index</param>
        /// <returns>Type-specific terminal data for the given terminal index</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Only indices 0 and 1 are valid, matching the two static entries.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Get the type-specific terminal data for the given terminal index and current object state
        /// </summary>
        /// <param name="index">Terminal index</param>
        /// <returns>Type-specific terminal data for the given terminal index</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Makes a copy of the node into a new node
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            IsEmptyStringOrPathPrimitive newNode = new IsEmptyStringOrPathPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        
        public Terminal IsEmptyTerminal
        {
            get { return Terminals[0]; }
        }
        
        public Terminal StringOrPathTerminal
        {
            // Index 1 is the string/path input.
            get { return Terminals[1]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
