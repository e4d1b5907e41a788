/*
 * Decodes debug information sent back from a remote node as a big-endian stream of 32-bit words
 * and strings, turning it into DebugStateInfo and NativeDebugMaps objects. ReadDebugMaps calls
 * five private readers in a fixed order. Each reader consumes a leading count and then its
 * entries, leaving the deserializer at the start of the next section. Two of the readers treat the
 * count as a number of words and consume pairs, checking it through ReportErrorIfNotEvenSize.
 * EmptyDebugMap and the size constants describe the all-empty case, where every count is zero.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    using Core = NationalInstruments.Core;
	/// <summary>
	/// The Debug Info extension methods on the MessageDeserializer for a more LabVIEW node specific API, based in the logic from DebugMapSerializer.
	/// </summary>
	internal static class RemoteNativeDebugInfoHelper
	{
        /// <summary>
        /// Error code passed to Core.Log.ReportError when a pair-based map arrives with an odd or
        /// negative word count.
        /// </summary>
        private const uint RemoteInconsistentDataErrorCode = 3321384434u;

        /// <summary>
        /// Built once by CreateEmptyDebugMaps during static initialization, and the same instance
        /// is returned on each use of this field.
        /// </summary>
        internal static readonly NativeDebugMaps EmptyDebugMap = CreateEmptyDebugMaps();
        /// <summary>
        /// Twenty bytes: the five leading 32-bit counts that ReadDebugMaps reads, one per map, when
        /// every map is empty.
        /// </summary>
        internal static readonly int SizeOfEmptyDebugMaps = 5*sizeof (int);

        /// <summary>
        /// Twelve bytes: the debug state, the pending count and the completed count that
        /// ReadDebugStateInfo reads, with both counts zero.
        /// </summary>
        internal static readonly int SizeOfEmptyDebugStateInfo = 3*sizeof(int);

        /// <summary>
        /// Reads the debug state and the pending nodes from the deserializer.
        /// </summary>
        /// <param name="deserializer">an <see cref="IMessageDeserializer"/> object</param>
        /// <returns>a <see cref="DebugStateInfo"/> object</returns>
        public static DebugStateInfo ReadDebugStateInfo(this IMessageDeserializer deserializer)
        {
            // Each field is a signed 32-bit big-endian word, and the order of the reads below is
            // the order on the wire.
            DebugState debugState = (DebugState)deserializer.ReadSigned32(ByteOrder.BigEndian);
            int pendingNodeCount = deserializer.ReadSigned32(ByteOrder.BigEndian);
            // The count read just before is passed straight to AdvanceReadPosition, so that block
            // is skipped rather than decoded.
            deserializer.AdvanceReadPosition(pendingNodeCount); // we don't need this information any more.
            int completedNodeCount = deserializer.ReadSigned32(ByteOrder.BigEndian);
            var pendingNodes = new List<PendingNode>();
            // Each PendingNode reads its own fields from the deserializer, so a wrong count here
            // shifts every later read.
            for (int i = 0; i < completedNodeCount; i++)
            {
                var pendingNode = new PendingNode(deserializer);
                pendingNodes.Add(pendingNode);
            }
            return new DebugStateInfo(debugState, pendingNodes);
        }

		/// <summary>
		/// Iterates over the deserializer and reads everything into the now very file-format specific read methods. This method expects the
		/// data being read to be in the exact order that the data was written to the file in Core_DebugMapSerializer.cpp in the LabVIEW repo.
		/// </summary>
		/// <param name="deserializer">The LVHydraMessageDeserializer that contains our serialized debug maps.</param>
		/// <returns>The debug maps read from the deserializer.</returns>
        public static NativeDebugMaps ReadDebugMaps(this IMessageDeserializer deserializer)
        {
            // The read order must stay as it is because each reader consumes its own section from
            // the stream; the constructor below takes the same maps in a different argument order.
            var sourceUidToStringIdentifier = ReadSourceUidToStringIdentifier(deserializer);
            var signalUidToWireInfo = ReadSignalUidToWireInfo(deserializer);
            var nodeAfterDebugIndexToNodeUid = ReadNodeAfterDebugIndexToNodeUid(deserializer);
            var nodeUidToBeforeDebugIndex = ReadNodeUidToBeforeDebugIndex(deserializer);
            var signalIndexToSignalInfo = ReadSignalIndexToSignalInfo(deserializer);

            return new NativeDebugMaps(
                nodeAfterDebugIndexToNodeUid,
                signalIndexToSignalInfo,
                nodeUidToBeforeDebugIndex,
                sourceUidToStringIdentifier, 
                signalUidToWireInfo);
        }

        /// <summary>
        /// Creates empty debug maps, for use when the node shuts down without being able to communicate its debug info.
        /// </summary>
        private static NativeDebugMaps CreateEmptyDebugMaps()
        {
            // Fresh empty dictionaries give maps with the same shape as a decoded stream whose
            // five counts are all zero.
            var sourceUidToStringIdentifier = new Dictionary<Uid, string>();
            var signalUidToWireInfo = new Dictionary<Uid, WireInfo>();
            var nodeAfterDebugIndexToNodeUid = new Dictionary<DebugIndex, Uid>();
            var nodeUidToBeforeDebugIndex = new Dictionary<Uid, DebugIndex>();
            var signalIndexToSignalInfo = new Dictionary<SignalIndex, SignalInfo>();

            return new NativeDebugMaps(
                nodeAfterDebugIndexToNodeUid,
                signalIndexToSignalInfo,
                nodeUidToBeforeDebugIndex,
                sourceUidToStringIdentifier,
                signalUidToWireInfo);
        }

        /// <summary>
        /// Each entry is an encoded string followed by a 32-bit uid; a repeated uid keeps the last
        /// string because the indexer overwrites.
        /// </summary>
        private static IDictionary<Uid, string> ReadSourceUidToStringIdentifier(IMessageDeserializer deserializer)
        {
            int sizeInWords = deserializer.ReadSigned32(ByteOrder.BigEndian);
            IDictionary<Uid, string> sourceUidToStringIdentifier = new Dictionary<Uid, string>();
            for (int i = 0; i < sizeInWords; i++)
            {
                // We intend to read these bytes as LVString, since it is not file format specific, that is why we used it directly here
                string labelNameOrVITitle = deserializer.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
                var uid = new Uid(deserializer.ReadSigned32(ByteOrder.BigEndian));

                sourceUidToStringIdentifier[uid] = labelNameOrVITitle;
            }
            return sourceUidToStringIdentifier;
        }

        /// <summary>
        /// Here the leading count is a number of entries, not words, because each entry has
        /// variable length: a uid, a second uid used as the key, a count, then that many wire uids.
        /// For example, the words 3, 8, 2, 10, 11 give key 8 mapped to a WireInfo with blinkable
        /// uid 3 and wires 10 and 11.
        /// </summary>
        private static IDictionary<Uid, WireInfo> ReadSignalUidToWireInfo(IMessageDeserializer deserializer)
        {
            int sizeInWords = deserializer.ReadSigned32(ByteOrder.BigEndian);
            IDictionary<Uid, WireInfo> signalUidToWireInfo = new Dictionary<Uid, WireInfo>();
            for (int i = 0; i < sizeInWords; i++)
            {
                var blinkableUid = new Uid(deserializer.ReadSigned32(ByteOrder.BigEndian));
                var fakeBlinkingWireUid = new Uid(deserializer.ReadSigned32(ByteOrder.BigEndian));
                int wireUidsCount = deserializer.ReadSigned32(ByteOrder.BigEndian);
                var wireUids = new List<Uid>();
                for (int j = 0; j < wireUidsCount; j++)
                {
                    wireUids.Add(new Uid(deserializer.ReadSigned32(ByteOrder.BigEndian)));
                }
                var wireInfo = new WireInfo(blinkableUid, wireUids);
                signalUidToWireInfo[fakeBlinkingWireUid] = wireInfo;
            }
            return signalUidToWireInfo;
        }

        /// <summary>
        /// The key is not read from the stream but taken from each uid's position, so the words 7
        /// and 9 give DebugIndex 0 to uid 7 and DebugIndex 1 to uid 9.
        /// </summary>
        private static IDictionary<DebugIndex, Uid> ReadNodeAfterDebugIndexToNodeUid(IMessageDeserializer deserializer)
        {
            int sizeInWords = deserializer.ReadSigned32(ByteOrder.BigEndian);
            IDictionary<DebugIndex, Uid> nodeAfterWireIndexToWireSiteUid = new Dictionary<DebugIndex, Uid>();
            for (int i = 0; i < sizeInWords; i++)
            {
                var nodeUid = new Uid(deserializer.ReadSigned32(ByteOrder.BigEndian));
                nodeAfterWireIndexToWireSiteUid[new DebugIndex(i)] = nodeUid;
            }
            return nodeAfterWireIndexToWireSiteUid;
        }

        private static IDictionary<Uid, DebugIndex> ReadNodeUidToBeforeDebugIndex(this IMessageDeserializer deserializer)
        {
            int sizeInWords = deserializer.ReadSigned32(ByteOrder.BigEndian);
            IDictionary<Uid, DebugIndex> nodeUidToBeforeDebugIndex = new Dictionary<Uid, DebugIndex>();
            // The count is in words and each entry takes two, a uid then an index, so a count of 4
            // yields two entries.
            ReportErrorIfNotEvenSize(sizeInWords, "nodeUidToBeforeDebugIndexMap");
            for (int i = 0; i < sizeInWords; i += 2)
            {
                var beforeNodeWireSiteUid = new Uid(deserializer.ReadSigned32(ByteOrder.BigEndian));
                var beforeNodeWireIndex = new DebugIndex(deserializer.ReadSigned32(ByteOrder.BigEndian));
                nodeUidToBeforeDebugIndex[beforeNodeWireSiteUid] = beforeNodeWireIndex;
            }
            return nodeUidToBeforeDebugIndex;
        }

        private static IDictionary<SignalIndex, SignalInfo> ReadSignalIndexToSignalInfo(IMessageDeserializer deserializer)
        {
            int sizeInWords = deserializer.ReadSigned32(ByteOrder.BigEndian);
            IDictionary<SignalIndex, SignalInfo> signalIndexToSignalInfo = new Dictionary<SignalIndex, SignalInfo>();
            ReportErrorIfNotEvenSize(sizeInWords, "signalIndexToSignalInfoMap");
            for (int i = 0; i < sizeInWords; i += 2)
            {
                Uid signalUid = new Uid(deserializer.ReadSigned32(ByteOrder.BigEndian));
                var signalWireIndex = new DebugIndex(deserializer.ReadSigned32(ByteOrder.BigEndian));
                var signalInfo = new SignalInfo(signalUid, signalWireIndex);
                // The SignalIndex key is the pair number i / 2: with a count of 4 the loop visits
                // i = 0 and 2 and produces SignalIndex 0 and 1.
                signalIndexToSignalInfo[new SignalIndex(i / 2)] = signalInfo;
            }
            return signalIndexToSignalInfo;
        }

        /// <summary>
        /// Only reports through Core.Log.ReportError and does not throw, so the caller's loop runs
        /// after it in either case; with a negative count that loop reads nothing because its
        /// condition is false at once.
        /// </summary>
        private static void ReportErrorIfNotEvenSize(int size, string nameOfMap)
        {
            if (size < 0 || size % 2 != 0)
            {
                Core.Log.ReportError(RemoteInconsistentDataErrorCode, $"The {nameOfMap} read from network buffer always contains couple of information, so the size of {nameOfMap} must be an even number. But got a size: {size}.");
            }
        }
	}
}
