/*
 * Fetches from the target the list of loaded components with their build signatures.
 * ComponentDebugInfoBatchOperation sends a GetComponentsDebugInfoOp request.
 * ComponentsDebugInfoMediator parses the NextGenComponentsDebugInfo reply into ComponentDebugInfo
 * values and raises OnComponentsDebugInfo, whose handler completes the batch operation with that
 * list. The operation subscribes to the mediator's event in Setup and unsubscribes in Cleanup, so
 * replies reach it only while it is subscribed.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.RemoteNativeTarget.Protocol
{
    /// <summary>
    /// Value pair that identifies a component build; two values are equal only when both strings
    /// match exactly, using ordinal, case-sensitive comparison.
    /// </summary>
    internal struct ComponentDebugInfo : IEquatable<ComponentDebugInfo>
    {
        public string ComponentName { get; }

        public string BuildSignature { get; }

        public ComponentDebugInfo(string componentName, string buildSignature)
        {
            ComponentName = componentName;
            BuildSignature = buildSignature;
        }

        /// <summary>
        /// Both strings must be non-null here, since calling GetHashCode on a null string throws
        /// NullReferenceException.
        /// </summary>
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(ComponentName.GetHashCode(), BuildSignature.GetHashCode());

        public bool Equals(ComponentDebugInfo other) => ComponentName == other.ComponentName && BuildSignature == other.BuildSignature;
    }

    internal class ComponentsDebugInfoEventArgs : EventArgs
    {
        public IEnumerable<ComponentDebugInfo> ComponentsDebugInfo { get; }

        public ComponentsDebugInfoEventArgs(IEnumerable<ComponentDebugInfo> componentsDebugInfo)
        {
            ComponentsDebugInfo = componentsDebugInfo;
        }
    }

    /// <summary>
    /// Mediator for receiving <see cref="OpCode.NextGenComponentsDebugInfo"/>.
    /// </summary>
    internal class ComponentsDebugInfoMediator : IOpCodeBasedMethodBuilder
    {
        /// <summary>
        /// Notification of received components debug info.
        /// </summary>
        public event EventHandler<ComponentsDebugInfoEventArgs> OnComponentsDebugInfo;

        /// <inheritdoc />
        public Action Unflatten(IReadableMessageHeader headerReader)
        {
            if (headerReader.OpCode == OpCode.NextGenComponentsDebugInfo)
            {
                List<ComponentDebugInfo> componentsDebugInfo = new List<ComponentDebugInfo>();
                IMessageDeserializer messageDeserializer = headerReader.GetTailDeserializer();
                // The payload starts with a big-endian length of the remaining data; e.g. a length
                // of 40 with 40 bytes left passes, while 40 with 44 left rejects the whole message
                // before any entry is read.
                var flatSize = messageDeserializer.ReadUnsigned32(ByteOrder.BigEndian);
                if (flatSize != messageDeserializer.UnreadData)
                {
                    throw new InvalidParseException("Bad components debug info size");
                }

                // A zero or negative count skips the loop and yields an empty list.
                int componentCount = messageDeserializer.ReadSigned32(ByteOrder.BigEndian);

                for (int i = 0; i < componentCount; i++)
                {
                    // Each entry is two consecutive strings, the first stored as the component
                    // name and the second as the build signature.
                    var path = messageDeserializer.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
                    var buildSignature = messageDeserializer.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
                    componentsDebugInfo.Add(new ComponentDebugInfo(path, buildSignature));
                }

                // Parsing happens now, but the event is raised only when the returned action is
                // invoked; with no subscriber the list is dropped.
                return () => { OnComponentsDebugInfo?.Invoke(this, new ComponentsDebugInfoEventArgs(componentsDebugInfo)); };
            }
            else
            {
                throw new ArgumentException($"Unsupported opcode in ComponentsDebugInfoMediator: {headerReader.OpCode}");
            }
        }

        /// <inheritdoc />
        public Action Unflatten(IMessageDeserializer message)
        {
            // Only the header-based overload is supported.
            throw new NotSupportedException();
        }
    }

    internal class ComponentDebugInfoBatchOperation : BatchOperation<IEnumerable<ComponentDebugInfo>>
    {
        private readonly ComponentsDebugInfoMediator _mediator;
        private readonly ITargetCommunicationManager _communicationManager;

        public ComponentDebugInfoBatchOperation(ILogicalSendChannel channel, ComponentsDebugInfoMediator mediator, ITargetCommunicationManager communicationManager) : base(channel, nameof(ComponentDebugInfoBatchOperation))
        {
            _mediator = mediator;
            _communicationManager = communicationManager;
        }

        protected override void Setup()
        {
            base.Setup();
            _mediator.OnComponentsDebugInfo += OnReceivedComponentsDebugInfo;
        }

        protected override void Cleanup()
        {
            _mediator.OnComponentsDebugInfo -= OnReceivedComponentsDebugInfo;
            base.Cleanup();
        }

        protected override void Initiate()
        {
            // When not connected, the request is never sent and the operation fails at once with a
            // disconnected exception instead of waiting for a reply.
            if (_communicationManager.Status.IsConnected())
            {
                Channel.SendCommit(new GetComponentsDebugInfoOp());
            }
            else
            {
                SignalError(new RemoteNativeTargetProtocolDisconnectedException("Trying to query loaded component info while disconnected."));
            }
        }

        private void OnReceivedComponentsDebugInfo(object sender, ComponentsDebugInfoEventArgs e)
        {
            // The received sequence becomes the operation's result as is.
            SignalCompletion(e.ComponentsDebugInfo);
        }
    }
}
