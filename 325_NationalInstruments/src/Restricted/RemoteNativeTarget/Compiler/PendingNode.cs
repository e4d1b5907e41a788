using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    using NativeTarget = NationalInstruments.NativeTarget;
    /// <summary>
    /// When the execution is suspended, we are trying to get the source node and its adjacent 
    /// probe node precedent.
    ///
    /// PendingNode is a container to hold debug information received from the server.
    /// </summary>
    internal class PendingNode
    {
        /// <summary>
        /// VI stack entry structure
        /// </summary>
        public struct VICallStackEntry
        {
            /// <summary>
            /// VI identifier
            /// </summary>
            public ServerVIIdentifier VIIdentifier { get; set; }

            /// <summary>
            /// Calling node index
            /// </summary>
            public NationalInstruments.NativeTarget.Runtime.DebugIndex CallingNodeIndex { get; set; }
        }

        /// <summary>
        /// Clump position
        /// </summary>
        internal enum ClumpPosition
        {
            /// <summary>
            /// Clump head
            /// </summary>
            ClumpHead = 0,    //head will be either the head or single

            /// <summary>
            /// Clump middle
            /// </summary>
            ClumpMiddle = 1,

            /// <summary>
            /// Clump tail
            /// </summary>
            ClumpTail = 2
        }

        /// <summary>
        /// Sets up ClumpPosition
        /// </summary>
        /// <param name="position">Node position</param>
        public void SetClumpPosition(int position)
        {
            // The raw wire value is checked before it is cast. An unknown value is logged and
            // ignored, so CurrentClumpPosition keeps its earlier value, which is ClumpHead (0) on
            // a newly built node.
            if (!System.Enum.IsDefined(typeof(ClumpPosition), position))
            {
                Log.ReportErrorInternal(3218109094, "position is not a valid clump position!");
                return;
            }
            CurrentClumpPosition = (ClumpPosition)position;
        }

        /// <summary>
        /// Clump tail checker
        /// </summary>
        public bool IsClumpTail()
        {
            // Only ClumpTail counts. ClumpHead also covers a single-node clump, as the enum says.
            return CurrentClumpPosition == ClumpPosition.ClumpTail;
        }

        internal ClumpPosition CurrentClumpPosition;
        /// <summary>
        /// A single shared empty list serves every instance that has no call stack, so VIStack is
        /// never null.
        /// </summary>
        private static readonly List<VICallStackEntry> _emptyList = new List<VICallStackEntry>();

        /// <summary>
        /// List of direct stack callers
        /// </summary>
        public IReadOnlyList<VICallStackEntry> VIStack { get; set; } = _emptyList;

        /// <summary>
        /// Pending node constructor
        /// </summary>
        /// <param name="deserializer">Message deserializer</param>
        public PendingNode( IMessageDeserializer deserializer )
        {
            // The read order must match the target's report field for field. Every field is a
            // big-endian signed 32-bit integer, so inserting, dropping or reordering a read shifts
            // every field that follows.
            this.QElementIndex = deserializer.ReadSigned32( ByteOrder.BigEndian );
            this.CurrentNodeIndex = ReadDebugIndex( deserializer, ByteOrder.BigEndian );
            this.LastNodeIndex = ReadDebugIndex( deserializer, ByteOrder.BigEndian );
            this.ShowObjectIndex = ReadDebugIndex( deserializer, ByteOrder.BigEndian );
            this.IsNode = deserializer.ReadSigned32( ByteOrder.BigEndian ) != 0;
            this.FirstSignalIndex = new NativeTarget.Runtime.SignalIndex( deserializer.ReadSigned32( ByteOrder.BigEndian ) );
            this.NumberOfSignals = deserializer.ReadSigned32( ByteOrder.BigEndian );
            this.NodeIndex = ReadDebugIndex( deserializer, ByteOrder.BigEndian );
            this.IsUserBreakPoint = deserializer.ReadSigned32( ByteOrder.BigEndian ) != 0;
            // The clump position is read at this point in the report. An invalid value is dropped,
            // but its 4 bytes are still consumed, so the fields after it stay aligned.
            SetClumpPosition( deserializer.ReadSigned32( ByteOrder.BigEndian ) );
            this.NextClumpStart = ReadDebugIndex( deserializer, ByteOrder.BigEndian );
            this.IUseNodeIndex = ReadDebugIndex( deserializer, ByteOrder.BigEndian );
            this.ImmediateCallerVIIdentifier = new ServerVIIdentifier( deserializer.ReadSigned32( ByteOrder.BigEndian ) );
            this.ImmediateCallerNodeIndex = ReadDebugIndex( deserializer, ByteOrder.BigEndian );
            // The count of stack entries follows. Each entry takes 8 bytes, a VI identifier and a
            // calling node index, so a count of 3 consumes 24 more bytes.
            var count = deserializer.ReadSigned32( ByteOrder.BigEndian );
            // A count of 0 keeps the shared empty list and allocates nothing. A negative count
            // would make the List constructor throw.
            if (count != 0)
            {
                var stack = new List<VICallStackEntry>( count );
                for (int idx = 0; idx < count; idx++)
                {
                    VICallStackEntry viCallStackEntry = new VICallStackEntry()
                    {
                        VIIdentifier = new ServerVIIdentifier( deserializer.ReadSigned32( ByteOrder.BigEndian ) ),
                        CallingNodeIndex = ReadDebugIndex( deserializer, ByteOrder.BigEndian ),
                    };
                    stack.Add( viCallStackEntry );
                }
                VIStack = stack;
            }
        }

        private static NationalInstruments.NativeTarget.Runtime.DebugIndex ReadDebugIndex( IMessageDeserializer deserializer, ByteOrder byteOrder )
        {
            return new NativeTarget.Runtime.DebugIndex( deserializer.ReadSigned32( byteOrder ) );
        }

        /// <summary>
        /// Default pending node constructor
        /// </summary>
        public PendingNode()
        {
        }

        /// <summary>
        /// QElementIndex property
        /// </summary>
        public int QElementIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Current node index property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.DebugIndex CurrentNodeIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Last node index property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.DebugIndex LastNodeIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Show object index property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.DebugIndex ShowObjectIndex
        {
            get;
            set;
        }

        /// <summary>
        /// IsNode property
        /// </summary>
        public bool IsNode
        {
            get;
            set;
        }

        /// <summary>
        /// First signal index property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.SignalIndex FirstSignalIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Number of signals property
        /// </summary>
        public int NumberOfSignals
        {
            get;
            set;
        }

        /// <summary>
        /// NodeIndex property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.DebugIndex NodeIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Is user breakpoint flag property
        /// </summary>
        public bool IsUserBreakPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Next clump start node index property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.DebugIndex NextClumpStart
        {
            get;
            set;
        }

        /// <summary>
        /// IUseNode index property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.DebugIndex IUseNodeIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Immediate caller VI identifier property
        /// </summary>
        public ServerVIIdentifier ImmediateCallerVIIdentifier
        {
            get;
            set;
        }

        /// <summary>
        /// Immediate caller node index property
        /// </summary>
        public NationalInstruments.NativeTarget.Runtime.DebugIndex ImmediateCallerNodeIndex
        {
            get;
            set;
        }
    }
}
