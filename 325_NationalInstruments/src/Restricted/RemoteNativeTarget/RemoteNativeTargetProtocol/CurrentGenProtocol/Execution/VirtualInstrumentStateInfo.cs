using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution
{
    using Core = NationalInstruments.Core;
    using ExecutionFramework = NationalInstruments.ExecutionFramework;
    /// <summary>
    /// Execution and debug state of one VI as reported by the server. The only way to build it from
    /// the network is CreateFromBuffer, which reads the fields in the fixed order of Unflatten.
    /// </summary>
    internal class VirtualInstrumentStateInfo
    {
        public static VirtualInstrumentStateInfo CreateFromBuffer(IMessageDeserializer deserializer)
        {
            VirtualInstrumentStateInfo stateInfo = new VirtualInstrumentStateInfo();
            stateInfo.Unflatten(deserializer);
            return stateInfo;
        }

        /// <summary>
        /// Internal Constructor. Created only for use by test. Doesn't need to be efficient
        /// </summary>
        internal static VirtualInstrumentStateInfo CreateTestVirtualInstrumentState(ExecutionFramework.CompilableDefinitionName identity,
            ServerVIIdentifier serverId, ExecutionState executionState, Reentrancy reentrancy, ServerRef executionServerRef,
            ServerRef debugServerRef, VITDInfo typeInfo, IDebugMaps debugMaps, DebugStateInfo debugStateInfo)
        {
            return new VirtualInstrumentStateInfo(identity, serverId, executionState, reentrancy, executionServerRef, debugServerRef, typeInfo, debugMaps, debugStateInfo);
        }

        internal int FlattenedSizeForTest
        {
            get
            {
                // The literals add up to 44 bytes: six 32-bit fields (24), the 4-byte type info
                // size, and the 16-byte minimum type info. This assumes empty debug maps and that
                // a debug state info is present.
                return (int)RuntimeIdentity.GetTotalFlattenedBinarySizeForRTProtocol() + 8 + 16 + 4 + 16
                    + RemoteNativeDebugInfoHelper.SizeOfEmptyDebugMaps
                    + RemoteNativeDebugInfoHelper.SizeOfEmptyDebugStateInfo;
            }
        }

        private VirtualInstrumentStateInfo()
        {
            //Calls Unflatten for the struct read from the network. Tests need to properly construct the input.
        }

        private VirtualInstrumentStateInfo(ExecutionFramework.CompilableDefinitionName identity,
            ServerVIIdentifier serverId, ExecutionState executionState, Reentrancy reentrancy, ServerRef executionServerRef,
            ServerRef debugServerRef, VITDInfo typeInfo, IDebugMaps debugMaps, DebugStateInfo debugStateInfo)
        {
            RuntimeIdentity = identity;
            ServerVirtualInstrumentId = serverId;
            ExecutionState = executionState;
            Reentrancy = reentrancy;
            ExecutionServerRef = executionServerRef;
            DebugServerRef = debugServerRef;
            TypeInfo = typeInfo;
            DebugMaps = debugMaps;
            DebugStateInfo = debugStateInfo;
        }

        /// <summary>
        /// Identity of the Virtual Instrument this was attached to
        /// </summary>
        public ExecutionFramework.CompilableDefinitionName RuntimeIdentity { get; private set; }

        /// <summary>
        /// Gets the Execution state of the VI this was attached to
        /// </summary>
        public ExecutionState ExecutionState { get; private set; }

        /// <summary>
        /// Gets if the VI was reentrant at the moment it's status file was created
        /// </summary>
        public Reentrancy Reentrancy { get; private set; }

        /// <summary>
        /// Server ID of the VI this state belongs to
        /// This value is only valid for server instance compatibility checking
        /// and should never be relied on for any other purpose because it needs
        /// to stay constant for a given server instance.
        /// </summary>
        public ServerVIIdentifier ServerVirtualInstrumentId { get; private set; }

        /// <summary>
        /// Gets the Virtual Instrument Type Descriptor that was used at the time the status information was written 
        /// </summary>
        public VITDInfo TypeInfo { get; private set; }

        /// <summary>
        /// Gets the debug maps for the VI at the time the status information was written
        /// </summary>
        public IDebugMaps DebugMaps { get; private set; }

        /// <summary>
        /// Current debugging enabled status on the server
        /// </summary>
        public DebugStateInfo DebugStateInfo { get; private set; }

        public ServerRef ExecutionServerRef
        {
            get
            {
                return _executionServerRef;
            }
            private set
            {
                // Only logs. A ref of the wrong kind is still stored.
                Core.Log.Assert(3254986885, value.RefType == ServerRef.ServerRefType.VIExecServerRef, string.Format(CultureInfo.InvariantCulture, "Expect a execution server ref but got {0}", value));
                _executionServerRef = value;
            }
        }

        public ServerRef DebugServerRef
        {
            get
            {
                return _debugServerRef;
            }
            private set
            {
                Core.Log.Assert(1959812791, value.RefType == ServerRef.ServerRefType.VIDebugServerRef, string.Format(CultureInfo.InvariantCulture, "Expect a debug server ref but got {0}", value));
                _debugServerRef = value;
            }
        }

        /// <summary>
        /// Deserializes the data from the buffer into the <see cref="VirtualInstrumentStateInfo" /> structure.
        /// </summary>
        /// <param name="deserializer">Buffer to read the serialized data from</param>
        private void Unflatten(IMessageDeserializer deserializer)
        {
            RuntimeIdentity = deserializer.ReadCompilableDefinitionName();
            // These fields are always big-endian, whatever byte order the message header uses.
            ExecutionState = (ExecutionState)deserializer.ReadSigned32(ByteOrder.BigEndian);
            // Any nonzero value counts as reentrant.
            Reentrancy = deserializer.ReadSigned32(ByteOrder.BigEndian) != 0 ? Reentrancy.Reentrant : Reentrancy.NonReentrant;
            ServerVirtualInstrumentId = new ServerVIIdentifier(deserializer.ReadSigned32(ByteOrder.BigEndian));
            // Each ref is tagged with the kind its setter asserts, so those checks hold for parsed
            // data.
            ExecutionServerRef = new ServerRef(deserializer.ReadSigned32(ByteOrder.BigEndian), ServerRef.ServerRefType.VIExecServerRef);
            deserializer.AdvanceReadPosition(sizeof(Int32)); //Reserved 2 field
            DebugServerRef = new ServerRef(deserializer.ReadSigned32(ByteOrder.BigEndian), ServerRef.ServerRefType.VIDebugServerRef);
            DebugMaps = RemoteNativeDebugInfoHelper.ReadDebugMaps(deserializer);
            Int32 typeInfoFlattenedSize = deserializer.ReadSigned32(ByteOrder.BigEndian);
            // A size below 16 is only logged, and parsing goes on. Sizes that are negative or
            // larger than the remaining data are rejected below, before any buffer is allocated.
            if (typeInfoFlattenedSize < 16)
            {
                Core.Log.ReportError(200026525, "Bad VITDInfo size from VIStateInfo RT Protocol message. Expected at least "
                    + 16 + ", but got " + typeInfoFlattenedSize);
            }
            if (typeInfoFlattenedSize < 0 || typeInfoFlattenedSize > deserializer.UnreadData)
            {
                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                    "Bad VITDInfo size from VIStateInfo RT Protocol message. Got {0}, but only {1} bytes remain in the message",
                    typeInfoFlattenedSize, deserializer.UnreadData));
            }
            var typeInfoBuffer = new MessageBuffer(typeInfoFlattenedSize);
            deserializer.CopyToAnotherBuffer(typeInfoBuffer, typeInfoFlattenedSize);
            TypeInfo = new VITDInfo(typeInfoBuffer);

            // The debug state info is optional at the end. A message that ends right after the
            // type info gets DebugStateInfo.Empty instead of a read past the end.
            if (deserializer.UnreadData != 0)
            {
                DebugStateInfo = RemoteNativeDebugInfoHelper.ReadDebugStateInfo(deserializer);
            }
            else
            {
                DebugStateInfo = DebugStateInfo.Empty;
            }
        }

        private ServerRef _executionServerRef;
        private ServerRef _debugServerRef;
    }
}
