using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: Tick Count (ms) */
    /// <summary>
    /// Represents the functions that return the number of milliseconds that have elapsed since 
    /// the system was started, modulo 2^32. You can subtract two tick counts only when the two 
    /// tick counts occur within 2^32 milliseconds (approximately 49.7 days).
    /// </summary>
    public class TickCountPrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1300; // Tick Count (ms)
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="TickCountPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static TickCountPrimitive()
        {
            // The list order is the terminal index order, and it must match the order the instance
            // constructor creates terminals in and the index used by
            // MillisecondTimerValueTerminal.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // The only terminal is an output of type UInt32, so the value wraps to 0 after 2^32 -
            // 1 milliseconds. Take differences in unsigned arithmetic: a start of 4294967291 and
            // an end of 5 gives 5 - 4294967291 = 10 ms.
            terminalData.Add(new TypeSpecificTerminalData("millisecond timer value", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.UInt32)); // millisecond timer value
            // Assign the field before building the primitive data, because that constructor takes
            // _terminalData and would otherwise get null.
            _terminalData = terminalData;
            // The terminal count of 1 passed here must equal the entries added above and the bound
            // checked in GetStaticTypeSpecificTerminalData.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 14, "Tick Count (ms)", StaticResourceId, 1, 0, 1, 4800, 0, 0, false, _terminalData, false, false, false);
        }
        
        /// <summary>
        /// Fresh nodes get their terminals here. Creation order sets the Terminals index, so the
        /// single output sits at index 0.
        /// </summary>
        private TickCountPrimitive(Diagram diagram) : base(diagram)
        {
            // Terminals[0] is read by MillisecondTimerValueTerminal, so this must stay the first
            // terminal created.
            CreateTerminal(Direction.Output); // millisecond timer value
        }

        /// <summary>
        /// Creates no terminals, since the base copy constructor is given the source node. Creating
        /// terminals here as well could leave the copy with more terminals than the prototype
        /// describes.
        /// </summary>
        private TickCountPrimitive(Diagram newParentDiagram, TickCountPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="TickCountPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="TickCountPrimitive"/></returns>
        public static new TickCountPrimitive Create(Diagram diagram)
        {
            // Hides the base Create with 'new', so a call through the base type does not reach
            // this method.
            return new TickCountPrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="TickCountPrimitive"/>.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }
        
        /// <inheritdoc />
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }
        
        /// <summary>
        /// Gets the static type specific terminal data (like prototype) for this <see cref="TickCountPrimitive"/>.
        /// </summary>
        /// <param name="index">index of terminal to get data for</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            var checkedIndex = index;
            // Only index 0 passes. Any other value, including negatives, is refused with
            // ArgumentOutOfRange before the list is indexed.
            Verifier.Verify(checkedIndex, (checkedIndex < 1 && !(checkedIndex < 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[(Int32)index];
        }
        
        /// <inheritdoc />
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram. Any other Node type makes this cast throw
            // InvalidCastException.
            TickCountPrimitive newTickCountPrimitive = new TickCountPrimitive((Diagram)newParentNode, this, copyInfo);
            return newTickCountPrimitive;
        }
        
        /// <returns>Terminal 'millisecond timer value'</returns>
        public Terminal MillisecondTimerValueTerminal
        {
            // Depends on the output created first in the instance constructor.
            get { return Terminals[0]; }
        }
    }
}
