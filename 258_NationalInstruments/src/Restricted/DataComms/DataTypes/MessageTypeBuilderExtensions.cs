/*
 * Adds the single interface constraint that matches a message acknowledgement mode to a type
 * builder.
 */
using System;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    internal static class MessageTypeBuilderExtensions
    {
        /// <summary>
        /// Each of the four listed modes maps to exactly one interface. The builder is changed in
        /// place and returned, so the call can be chained with other builder calls.
        /// </summary>
        public static IDataCommsTypeBuilder AddConstraintsForAcknowledgementMode(this IDataCommsTypeBuilder builder, MessageAcknowledgementMode acknowledgementMode)
        {
            switch (acknowledgementMode)
            {
                case MessageAcknowledgementMode.AcknowledgementsAndReplies:
                    builder.AddConstraint(MessageInterfaces.AcknowledgementsAndRepliesInterface);
                    break;

                case MessageAcknowledgementMode.AcknowledgementsOnly:
                    builder.AddConstraint(MessageInterfaces.AcknowledgementsOnlyInterface);
                    break;

                case MessageAcknowledgementMode.RepliesOnly:
                    builder.AddConstraint(MessageInterfaces.RepliesOnlyInterface);
                    break;

                case MessageAcknowledgementMode.NoAcknowledgements:
                    builder.AddConstraint(MessageInterfaces.NoAcknowledgementsInterface);
                    break;

                // Any value not listed above, such as an integer cast to the enum, throws
                // ArgumentException and adds no constraint.
                default:
                    throw new ArgumentException("Invalid acknowledgement mode");
            }

            return builder;
        }
    }
}
