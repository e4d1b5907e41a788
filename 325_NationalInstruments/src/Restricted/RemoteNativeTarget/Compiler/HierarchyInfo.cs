/*
 * Parses a hierarchy report from a message tail into a list of RemoteItemInfo values, or wraps a
 * list built elsewhere. Each item pairs a link identity and link object type with a source
 * signature and an execution state. RemoteItemInfo compares by value across all four fields.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class HierarchyInfo
    {
        private const int GuidTypeSignatureLength = 16;
        private const int DSTMSignatureLength = 16;

        private readonly List<RemoteItemInfo> _items = new List<RemoteItemInfo>();

        /// <summary>
        /// Reads a big-endian size that must equal the bytes left after it, then skips eight bytes.
        /// It then reads a signed item count and parses that many items in a fixed field order; a
        /// zero or negative count yields an empty list.
        /// </summary>
        internal HierarchyInfo(IMessageDeserializer deserializer)
        {
            // The size is compared only after it has been read, so it covers just the bytes that
            // follow it; any mismatch throws InvalidParseException before any item is parsed.
            if (deserializer.ReadUnsigned32(ByteOrder.BigEndian) != deserializer.UnreadData)
            {
                throw new InvalidParseException("Bad hierarchy size");
            }

            deserializer.AdvanceReadPosition(4);
            deserializer.AdvanceReadPosition(4);

            var itemCount = deserializer.ReadSigned32(ByteOrder.BigEndian);
            for (var i = 0; i < itemCount; i++)
            {
                var linkIdentity = deserializer.ReadCompilableDefinitionName();
                var linkObjType = (RemoteItemInfo.LinkObjType)deserializer.ReadSigned32(ByteOrder.BigEndian);
                // Skips 74 bytes between the object type and the signature; SourceSignature then
                // reads from the current position, so this offset must match the sender's layout
                // exactly.
                deserializer.AdvanceReadPosition(74);
                var signature = new SourceSignature(deserializer);
                var executionState = (ExecutionState)deserializer.ReadSigned32(ByteOrder.BigEndian);
                _items.Add(new RemoteItemInfo(linkIdentity, linkObjType, signature, executionState));
            }
        }

        internal HierarchyInfo(IEnumerable<RemoteItemInfo> items)
        {
            // ToList builds a new list, so later changes to the passed sequence do not affect
            // Items.
            _items = items.ToList();
        }

        internal IEnumerable<RemoteItemInfo> Items
        {
            get { return _items; }
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible",
        Justification = "We used to call this in multiple ways.")]
    public struct RemoteItemInfo
    {
        #region Types usable to send and receive

        public enum LinkObjType : int/*LinkObj_BaseInfo_Type*/
        {
            None = 0,
            /// <summary>
            /// Each value packs four characters into the 32-bit int, with the first character in
            /// the highest byte.
            /// </summary>
            VILinkObj = ('B' << 24) | ('S' << 16) | ('V' << 8) | ('I' << 0),
            UDClassLinkObj =('C' << 24) | ('L' << 16) | ('I' << 8) | ('B' << 0),
            
        }

        #endregion

        private readonly CompilableDefinitionName _linkIdentity;
        private readonly SourceSignature _signature;
        private readonly ExecutionState _executionState;
        private readonly LinkObjType _linkObjType;

        public RemoteItemInfo(CompilableDefinitionName linkIdentity, LinkObjType linkObjType, SourceSignature signature, ExecutionState executionState)
        {
            _linkIdentity = linkIdentity;
            _linkObjType = linkObjType;
            _signature = signature;
            _executionState = executionState;
        }

        public CompilableDefinitionName LinkIdentity
        {
            get { return _linkIdentity; }
        }

        public LinkObjType LinkObjectType
        {
            get { return _linkObjType;}
        }

        public SourceSignature Signature
        {
            get { return _signature; }
        }

        public ExecutionState ExecutionState
        {
            get { return _executionState; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            // This is an exact type check, so only a boxed RemoteItemInfo can compare equal.
            if (obj.GetType() != typeof(RemoteItemInfo))
            {
                return false;
            }
            
            // Equality compares every field.
            var other = (RemoteItemInfo)obj;
            // The static object.Equals tolerates null on either side for the identity and the
            // signature.
            return Equals(_linkIdentity, other._linkIdentity) && _linkObjType == other._linkObjType &&
                Equals(_signature, other._signature) && _executionState == other._executionState;
        }

        public static bool operator ==(RemoteItemInfo left, RemoteItemInfo right)
        {
            // Boxes right and compares all four fields through Equals.
            return left.Equals(right);
        }

        public static bool operator !=(RemoteItemInfo left, RemoteItemInfo right)
        {
            return !(left == right);
        }
    }
}
