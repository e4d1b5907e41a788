/*
 * Message-specific builder: read access adds MessageReceiveInterface and write access adds
 * MessageSendInterface as constraints. Each returns the same builder so calls can chain, and the
 * constructors only forward to the base.
 */
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    internal class MessageTypeBuilder : DataCommsTypeBuilderBase
    {
        public MessageTypeBuilder()
        {
        }

        public MessageTypeBuilder(ValriTor type)
            : base(type)
        {
        }

        public override DataCommsTypeBuilderBase AddReadAccess()
        {
            AddConstraint(MessageInterfaces.MessageReceiveInterface);
            return this;
        }

        public override DataCommsTypeBuilderBase AddWriteAccess()
        {
            AddConstraint(MessageInterfaces.MessageSendInterface);
            return this;
        }
    }
}
