/*
 * Defines local and network scope, plus the acknowledgement and reply modes for messages.
 */
namespace NationalInstruments.Restricted.DataComms.SystemModel
{
    internal enum Scope
    {
        Local,
        Network
    }
}

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    internal enum MessageAcknowledgementMode
    {
        AcknowledgementsAndReplies,
        AcknowledgementsOnly,
        RepliesOnly,
        NoAcknowledgements,
    }
}
