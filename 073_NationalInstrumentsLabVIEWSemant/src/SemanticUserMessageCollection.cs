using NationalInstruments.LabVIEW.DFIR;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// The class wraps a list but does not derive from a collection type, hence the suppressed
    /// naming rule.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This does indeed wrap a collection.")]
    public class SemanticUserMessageCollection
    {
        private List<SemanticUserMessage> _messages;
        /// <summary>
        /// One shared empty read-only list serves every collection that has never had a message
        /// added, so reads never allocate.
        /// </summary>
        private static ReadOnlyCollection<SemanticUserMessage> _nullMessageList = (new List<SemanticUserMessage>()).AsReadOnly();
        
        /// <summary>
        /// Determines whether this node and its children have some error.
        /// </summary>
        /// <remarks>This is here for faster lookup for tree coloring.</remarks>
        public bool AnyErrorInThisNodeOrItsChildren { get; internal set; }

        /// <summary>
        /// Determines whether this node and its children have some warning.
        /// </summary>
        /// <remarks>This is here for faster lookup for tree coloring.</remarks>
        public bool AnyWarningInThisNodeOrItsChildren { get; internal set; }

        /// <summary>
        /// Gets all semantic user messages in the collection.
        /// </summary>
        public ReadOnlyCollection<SemanticUserMessage> Messages
        {
            // Each call wraps the live list, so a caller's view reflects later adds and clears
            // rather than being a snapshot.
            get { return _messages != null ? _messages.AsReadOnly() : _nullMessageList; }
        }

        /// <summary>
        /// Adds a semantic user message to the collection.
        /// </summary>
        /// <param name="newSemanticUserMessage">The semantic user message to add to the collection.</param>
        public void AddMessage(SemanticUserMessage newSemanticUserMessage)
        {
            // The list is created lazily; most items never get a message, and every query treats a
            // null list as empty.
            if (_messages == null)
            {
                _messages = new List<SemanticUserMessage>();
            }
            // Duplicates are dropped, so adding the same shared static message twice leaves one
            // entry. Contains uses the message's equality, which for the static instances is
            // reference identity unless overridden.
            if (!_messages.Contains(newSemanticUserMessage))
            {
                _messages.Add(newSemanticUserMessage);
            }
        }

        /// <summary>
        /// Determines whether any semantic user messages are set in the collection.
        /// </summary>
        /// <returns>True if any semantic user messages are set.</returns>
        public bool AreAnyMessagesSet()
        {
            return (_messages != null) && _messages.Count > 0;
        }

        /// <summary>
        /// Determines whether any semantic user messages are set with the passed in severity.
        /// </summary>
        /// <param name="severity">The severity that must be set in the collection.</param>
        /// <returns>True if the severity in question is set.</returns>
        public bool AreAnyMessagesSet(SemanticUserMessageSeverity severity)
        {
            // Returns false on a null list rather than throwing, matching the empty case.
            return _messages != null && _messages.Any(error => error.Severity == severity);
        }

        /// <summary>
        /// Determines whether any semantic user messages are set with the passed in category.
        /// </summary>
        /// <param name="category">The category that must be set in the collection.</param>
        /// <returns>True if the category in question is set.</returns>
        public bool AreAnyMessagesSet(SemanticUserMessageCategory category)
        {
            return _messages != null && _messages.Any(error => error.Category == category);
        }

        /// <summary>
        /// Determines if the specified semantic user message is set.
        /// </summary>
        /// <param name="messageToTest">The semantic user message to test.</param>
        /// <returns>True if message is set.</returns>
        public bool IsThisMessageSet(SemanticUserMessage messageToTest)
        {
            return _messages != null && _messages.Contains(messageToTest);
        }

        /// <summary>
        /// Clears the list but keeps it allocated; the error and warning flags are not reset here.
        /// </summary>
        internal void ClearAllMessages()
        {
            if (_messages != null)
            {
                _messages.Clear();
            }
        }

        internal void ClearMessages(SemanticUserMessageCategory category)
        {
            if (_messages != null)
            {
                // Removes every message of that category while leaving other categories in place,
                // so one analysis pass can refresh its own results.
                _messages.DeleteWhere(error => error.Category == category);
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Both the never-allocated and the emptied list report the same text.
            if (_messages == null || _messages.Count < 1)
            {
                return "No errors or warnings";
            }

            // The case where one or more error messages are set
            var messageCount = _messages.Count;
            var returnMessage = new StringBuilder();
            var messageNumber = 0;
            foreach (var message in _messages)
            {
                returnMessage.Append(message.ToString());
                messageNumber++;
                // The separator goes only between messages: three messages give "A, B, C" with no
                // trailing comma.
                if (messageNumber < messageCount)
                {
                    returnMessage.Append(", ");
                }
            }

            return returnMessage.ToString();
        }
    }
}
