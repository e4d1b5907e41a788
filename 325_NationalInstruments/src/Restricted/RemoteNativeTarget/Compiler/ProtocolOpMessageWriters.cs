using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Data associated with attaching to a VI on the target
    /// </summary>
    internal class AttachOp : IOpCodeBasedMethodDescription
    {
        /// <summary>
        /// Fixed at construction; the attach message always names the same VI.
        /// </summary>
        private readonly CompilableDefinitionName _linkIdentityName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="linkIdentityName">Name of the VI to attach to</param>
        public AttachOp(CompilableDefinitionName linkIdentityName)
        {
            _linkIdentityName = linkIdentityName;
        }

        /// <summary>
        /// Name of the VI to attach to
        /// </summary>
        public CompilableDefinitionName LinkIdentityName
        {
            get { return _linkIdentityName; }
        }

        /// <summary>
        /// Gets the Op Code for the operation
        /// </summary>
        /// <value>the op code</value>
        public OpCode OpCode
        {
            // The op code selects how the target reads the message body that AttachMessageWriter
            // produces.
            get { return OpCode.Attach; }
        }

        /// <summary>
        /// Creates the message writer.
        /// </summary>
        /// <returns>
        /// A <see cref="IMessageWriter" /> to be used with <see cref="RemoteNativeTargetProtocol.CurrentGenProtocol.ProtocolResource.Port" /> to serialize the command.
        /// </returns>
        public IMessageWriter CreateMessageWriter()
        {
            // The writer gets this whole object and reads LinkIdentityName from it when the
            // message is serialized, not when the writer is created.
            return new AttachMessageWriter(this);
        }
    }

    /// <summary>
    /// Data associated with reportHiearchyInfo
    /// </summary>
    internal class ReportHierarchyInfoOp : IOpCodeBasedMethodDescription
    {
        /// <summary>
        /// Gets the Op Code for the operation
        /// </summary>
        /// <value>the op code</value>
        /// <returns>The op code</returns>
        public OpCode OpCode
        {
            // This op carries no payload, so the op code alone makes up the message.
            get { return OpCode.ReportHierarchyInfo; }
        }

        /// <summary>
        /// Creates a message writer according to the command to be serialized.
        /// </summary>
        /// <returns>
        /// A <see cref="IMessageWriter" /> to be used with <see cref="RemoteNativeTargetProtocol.CurrentGenProtocol.ProtocolResource.Port" /> to serialize the command.
        /// </returns>
        public IMessageWriter CreateMessageWriter()
        {
            // The trivial writer is enough because the op code is the only data sent.
            return TrivialOpCodeBasedMessageWriter.Create(this);
        }
    }

    /// <summary>
    /// Contains data for Cleaning up Test Set
    /// </summary>
    internal class CleanUpTestSetOp : IOpCodeBasedMethodDescription
    {
        /// <summary>
        /// Gets the Op Code of the operation
        /// </summary>
        /// <value>the op code</value>
        public OpCode OpCode
        {
            // Like ReportHierarchyInfoOp, this op is sent as its op code with no body.
            get { return OpCode.CleanUpTestSet; }
        }

        /// <summary>
        /// Creates a message writer 
        /// </summary>
        /// <returns>
        /// A <see cref="IMessageWriter" /> to be used with <see cref="RemoteNativeTargetProtocol.CurrentGenProtocol.ProtocolResource.Port" /> to serialize the command.
        /// </returns>
        public IMessageWriter CreateMessageWriter()
        {
            // No fields exist to write, so the op code is the whole command.
            return TrivialOpCodeBasedMessageWriter.Create(this);
        }
    }

    /// <summary>
    /// Contains data to be sent
    /// </summary>
    internal class SendConfigurationInfoOp : IOpCodeBasedMethodDescription
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">Information about the available target runtime</param>
        public SendConfigurationInfoOp(RemoteNativeTargetProtocol.IProvideTargetRuntimeConfiguration configuration)
        {
            // Stored as given; it is read later through TargetRuntimeConfiguration when
            // SendConfigurationInfoOpCodeWriter serializes the message.
            TargetRuntimeConfiguration = configuration;
        }

        /// <summary>
        /// Gets the Op Code for the operation.
        /// </summary>
        /// <value>The op code.</value>
        /// <returns>The op code.</returns>
        public OpCode OpCode
        {
            // The op code tells the target to read a runtime configuration body, unlike the
            // op-code-only messages above.
            get { return OpCode.SendConfigurationInfo; }
        }

        /// <summary>
        /// Information about available target runtime
        /// </summary>
        public RemoteNativeTargetProtocol.IProvideTargetRuntimeConfiguration TargetRuntimeConfiguration { get; private set; }

        /// <summary>
        /// Creates the message writer.
        /// </summary>
        /// <returns>
        /// A <see cref="IMessageWriter" /> to be used with <see cref="RemoteNativeTargetProtocol.CurrentGenProtocol.ProtocolResource.Port" /> to serialize the command.
        /// </returns>
        public IMessageWriter CreateMessageWriter()
        {
            // Serialization needs the configuration, so this op uses a dedicated writer instead of
            // the trivial one.
            return new SendConfigurationInfoOpCodeWriter(this);
        }
    }
}
