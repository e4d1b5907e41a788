using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension helpers for filtering, matching, copying and removing linking messages, keyed by
    /// compile specification.
    /// </summary>
    internal static class LinkingMessageHelper
    {
        /// <summary>
        /// Is If this is a normal (not compilation pass) linking message?
        /// </summary>
        public static bool IsRegularLinkingMessage(this IMessage message, CompileSpecification compileSpecification)
        {
            // Non-linking messages yield false and are not treated as errors.
            LinkingMessage linkingMessage = message as LinkingMessage;

            // Messages from another compile specification are excluded.
            return linkingMessage != null && linkingMessage.CompileSpecification == compileSpecification;
        }

        /// <summary>
        /// Is this is a linking non-obsolete message? An obsolete message occurs when all the messages within it's list have resolved.
        /// </summary>
        public static bool IsNonObsoleteLinkingMessage(this IMessage message, CompileSpecification compileSpecification)
        {
            // The category is checked first. A message in the linking category that is not a
            // LinkingMessage still returns false.
            if (message.Category == CompilerServiceErrorMessages.LinkingCategory)
            {
                var linkingMessage = message as LinkingMessage;

                if (linkingMessage == null || linkingMessage.CompileSpecification != compileSpecification)
                    return false;

                // IsObsolete may move the message's Phase as a side effect.
                return !linkingMessage.IsObsolete();
            }
            return false;
        }

        /// <summary>
        /// Determines if this message is ready to be cleared after analysis (re-)validation
        /// For a linking message this is true when
        ///    the message is in the correct compilation context (important for envoy managers with refactor caused compiles)
        ///    and the message is reported in the current phase
        /// </summary>
        public static bool IsLinkingMessageReadyToClear(this IMessage message, CompilePhase phase, CompileSpecification compileSpecification)
        {
            if (message.Category == CompilerServiceErrorMessages.LinkingCategory)
            {
                // This cast assumes that every message in the linking category is a
                // LinkingMessage; any other type throws here.
                var linkingMessage = (LinkingMessage)message;
                if (linkingMessage.CompileSpecification != compileSpecification)
                {
                    return false;
                }

                // IsObsolete is evaluated only when the phase has no discoverers, and it may move
                // Phase.
                if (linkingMessage.IsReportedInPhase(phase) || linkingMessage.IsObsolete())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Is this linking message a match. Compares the descriptor, target name, target envoy, and if present the severity of the message.
        /// </summary>
        public static bool LinkingMessageMatches(this LinkingMessage message, MessageDescriptor descriptor, QualifiedName targetName, Envoy targetEnvoy, MessageSeverity severity)
        {
            if (message.Descriptor == descriptor && message.Severity == severity)
            {
                // Other descriptors are matched by envoy identity, so a null target envoy never
                // matches.
                if (descriptor != CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency)
                {
                    // Name matching is left to unresolvable dependencies, which have no loaded
                    // envoy.
                    return targetEnvoy != null && message.TargetEnvoy == targetEnvoy;
                }
                // For unresolvable dependencies only the qualified name can identify the target.
                return message.TargetName.Equals(targetName);
            }
            return false;
        }

        /// <summary>
        /// This validation run may introduce a linking message that
        /// is normally found while compiling the target.
        /// So the target is given a chance to find the message during its validation.
        /// See CAR 226973.
        /// </summary>
        public static bool IsDescendentLinkingMessageToCopy(this LinkingMessage linkingMessage, Envoy currentEnvoy, CompileSpecification compileSpecification)
        {
            // Messages from another compile specification are never copied.
            if (linkingMessage.CompileSpecification != compileSpecification)
                return false;

            // Unresolvable dependencies are always copied. Other messages are copied only when
            // their target is a different envoy, because a message targeting the current envoy
            // would be found by this envoy's own validation.
            return linkingMessage.Descriptor == CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency || linkingMessage.TargetEnvoy != currentEnvoy;
        }

        /// <summary>
        /// Finds the first message in the collection that matches the message to find. Compares the message descriptor and target name.
        /// </summary>
        public static LinkingMessage FindLinkingMessage(this IEnumerable<LinkingMessage> messageCollection, LinkingMessage messageToFind, CompileSpecification compileSpecification)
        {
            // Returns null when nothing matches.
            return messageCollection.FindLinkingMessages(messageToFind, compileSpecification).FirstOrDefault();
        }

        private static IEnumerable<LinkingMessage> FindLinkingMessages(this IEnumerable<LinkingMessage> messageCollection, LinkingMessage messageToFind, CompileSpecification compileSpecification)
        {
            // Severity is part of the match, so a Disabled copy and an Error copy of the same
            // message are distinct.
            return from message in messageCollection where message.CompileSpecification == compileSpecification && message.LinkingMessageMatches(messageToFind.Descriptor, messageToFind.TargetName, messageToFind.TargetEnvoy, messageToFind.Severity) select message;
        }

        internal static void RemoveLinkingMessages(Envoy envoyToRemoveMessagesFrom, CompileSpecification compileSpecification, IEnumerable<LinkingMessage> messagesToRemove)
        {
            // The candidate list is snapshotted with ToArray so that removing messages does not
            // change the sequence being enumerated.
            var removalCandidates = envoyToRemoveMessagesFrom.MessageScope.AllMessages.GetMessages(envoyToRemoveMessagesFrom).OfType<LinkingMessage>().ToArray();

            // Each message to remove is also matched in its Disabled form, because severity takes
            // part in matching.
            foreach (var messageToRemove in DuplicateMessagesToIncludeDisabledErrorMessages(messagesToRemove))
            {
                foreach (var removalTarget in removalCandidates.FindLinkingMessages(messageToRemove, compileSpecification))
                {
                    envoyToRemoveMessagesFrom.MessageScope.AllMessages.Remove(envoyToRemoveMessagesFrom, removalTarget);
                }
            }
        }
        /// <summary>
        /// When the message we are removing is an error, we also need to check and remove disabled error messages.
        /// </summary>
        private static IEnumerable<LinkingMessage> DuplicateMessagesToIncludeDisabledErrorMessages(IEnumerable<LinkingMessage> messagesToRemove)
        {
            // messagesToRemove is enumerated twice, so a lazy sequence is evaluated twice.
            // Messages already at Disabled severity are not duplicated.
            return messagesToRemove.Concat(messagesToRemove
                .Where(m => m.Severity != MessageSeverity.Disabled)
                .Select(om => new LinkingMessage(om, MessageSeverity.Disabled)));
        }
    }
}
