using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Class representing the message helper for messages related to <see cref="DfirRoot"/>
    /// This class should only be used for messages that do not implement IErrorSource
    /// <remarks>Order of Dfir messages bound to a dfir node is not preserved</remarks>
    /// </summary>
    /// <seealso cref="Node.SetMessage"/>
    /// <seealso cref="DataItem.SetMessage"/>
    /// <seealso cref="Terminal.SetMessage"/>
    /// <seealso cref="NonDiagramNode.SetMessage"/>
    public static class DfirMessageHelper
    {
        /// <summary>
        /// There is one token for the per-element message lists. The next two hold root-level sets
        /// of category names: those changed since the last ClearAllCategories, and those already
        /// recorded by it.
        /// </summary>
        private static readonly AttributeDescriptor _messageTokenName = new AttributeDescriptor("NationalInstruments.Dfir.DfirMessages", true);
        private static readonly AttributeDescriptor _categoriesChangedTokenName = new AttributeDescriptor("NationalInstruments.Dfir.ChangedDfirMessageCategories", false);
        private static readonly AttributeDescriptor _categoriesReflectedTokenName = new AttributeDescriptor("NationalInstruments.Dfir.ReflectedDfirMessageCategories", false);

        /// <summary>
        /// A single shared empty sequence is returned to every caller whose element has no root or
        /// no stored messages, so those lookups allocate nothing.
        /// </summary>
        private static readonly IEnumerable<DfirMessage> _emptyMessages = Enumerable.Empty<DfirMessage>();

        /// <summary>
        /// This is the attribute copier, so copying a graph carries the set of categories into the
        /// copy's attribute. AddRange merges into the destination rather than replacing its
        /// contents.
        /// </summary>
        private sealed class ChangedCategorySet: HashSet<string>, IAttributeCopier<ChangedCategorySet>
        {
            public void CopyAttributeFieldsTo(ChangedCategorySet destination, NodeCopyInfo copyInfo)
            {
                destination.AddRange(this);
            }
        }

        /// <summary>
        /// Only membership counts here, because the caller uses these values just to remove
        /// entries. Their order is irrelevant.
        /// </summary>
        private static IEnumerable<string> GetBuiltInSemanticAnalysisCategories()
        {
            yield return BuiltInMessageCategory.CompileTarget;
            yield return BuiltInMessageCategory.Semantic;
            yield return BuiltInMessageCategory.WireBreaking;
            yield return SemanticAnalysisMessageCategories.Connection;
            yield return SemanticAnalysisMessageCategories.Cycle;
            yield return SemanticAnalysisMessageCategories.Direction;
        }

        /// <summary>
        /// The changed set is merged into the reflected set before it is cleared, and this order
        /// matters. Clearing first would leave nothing to merge, so the reflected set would never
        /// learn about those categories. For example, with changed {A, B} and reflected {C}, the
        /// result is changed {} and reflected {A, B, C}.
        /// </summary>
        internal static void ClearAllCategories(this DfirRoot root)
        {
            var changed = root.GetOrCreateNamedSparseAttributeToken<ChangedCategorySet>(_categoriesChangedTokenName).GetAttribute(root);
            // A category stays in the reflected set until it is marked as changed again.
            root.GetOrCreateNamedSparseAttributeToken<ChangedCategorySet>(_categoriesReflectedTokenName).GetAttribute(root).AddRange(changed);

            // After this line, GetAllChangedCategoriesAfterLastReflection returns an empty set
            // until some category is marked again.
            changed.Clear();
        }

        /// <summary>
        /// This is the same difference as GetAllChangedCategoriesAfterLastReflection, with the
        /// fixed built-in semantic analysis categories also removed from the returned copy.
        /// </summary>
        internal static HashSet<string> GetAllNonBuiltInSemanticAnalysisChangedCategoriesAfterLastReflection(this DfirRoot root)
        {
            var changedCategories = GetAllChangedCategoriesAfterLastReflection(root);

            foreach (var category in GetBuiltInSemanticAnalysisCategories())
            {
                changedCategories.Remove(category);
            }

            return changedCategories;
        }

        /// <summary>
        /// Returns the changed categories minus the reflected ones. For example, changed {A, B} and
        /// reflected {B} give {A}. A category that was reflected earlier and is then marked again
        /// is returned again, because marking removes it from the reflected set.
        /// </summary>
        internal static HashSet<string> GetAllChangedCategoriesAfterLastReflection(this DfirRoot root)
        {
            // This copies into a new HashSet so that removing the reflected entries below never
            // mutates the stored changed set. Callers may freely change the set they get back.
            var changed = new HashSet<string>(root.GetOrCreateNamedSparseAttributeToken<ChangedCategorySet>(_categoriesChangedTokenName).GetAttribute(root));
            var reflected = root.GetOrCreateNamedSparseAttributeToken<ChangedCategorySet>(_categoriesReflectedTokenName).GetAttribute(root);

            foreach(string category in reflected)
            {
                changed.Remove(category);
            }
            return changed;
        }

        /// <summary>
        /// Mark specified category as changed
        /// </summary>
        /// <param name="root"></param>
        /// <param name="transformCategory"></param>
        public static void MarkErrorCategoryChanged(this DfirRoot root, string transformCategory)
        {
            // A null or empty category throws. Every SetDfirMessage overload passes the message's
            // TransformCategory here, so a message without a category cannot be attached.
            Verifier.VerifyArgumentIsNotNullOrEmpty(transformCategory, nameof(transformCategory));
            // Marking a category that is already in the set has no further effect.
            root.GetOrCreateNamedSparseAttributeToken<ChangedCategorySet>(_categoriesChangedTokenName).GetAttribute(root).Add(transformCategory);
            root.GetOrCreateNamedSparseAttributeToken<ChangedCategorySet>(_categoriesReflectedTokenName).GetAttribute(root).Remove(transformCategory);
        }

        /// <summary>
        /// Calculates whether the dfir root has any messages of highest severity, ignoring information
        /// </summary>
        /// <param name="root">The DFIR root</param>
        /// <returns>true if the DFIR root has any entries in its DfirMessages; otherwise, false.</returns>
        public static bool CalculateIsBroken(this DfirRoot root)
        {
            return root.CalculateHasAnyMessagesOfMinimumSeverity(MessageSeverity.Error);
        }

        /// <summary>
        /// Calculates whether the dfir root has any messages of specified severity or higher
        /// </summary>
        /// <param name="root">The DFIR root</param>
        /// <param name="minimumSeverity">The minimum severity</param>
        /// <returns>true if the DFIR root has any entries in its DfirMessages which is of specified severity or higher; otherwise, false.</returns>
        public static bool CalculateHasAnyMessagesOfMinimumSeverity(this DfirRoot root, MessageSeverity minimumSeverity)
        {
            // Fast check over all stored messages before walking the graph.
            if (!root.HasAnyMessagesOfMinimumSeverityRecursive(minimumSeverity))
            {
                return false;
            }

            var messageVisitor = new ErrorPropagationVisitor(root, minimumSeverity);
            return messageVisitor.HasAnyMessages();

        }

        /// <summary>
        /// Calculates highest message severity of all the dfir messages in the root
        /// </summary>
        /// <param name="root">The DFIR root</param>
        /// <returns>Highest message severity in the graph  </returns>
        public static MessageSeverity? CalculateHighestMessageSeverity(this DfirRoot root)
        {
            // Passing null gives the visitor no minimum severity, so it considers messages of
            // every severity.
            var messageVisitor = new ErrorPropagationVisitor(root, null);
            return messageVisitor.HighestMessageSeverity();
        }

        /// <summary>
        /// Enumerate all Dfir messages bound to the dfir node.
        /// </summary>
        /// <remarks>
        /// The messages will be enumerated in the opposite order from which they where added
        /// </remarks>
        /// <param name="node">Dfir node object</param>
        /// <returns>An <see cref="IEnumerable{T}"/>, which is empty if dfir node has no bound DfirMessages.</returns>
        public static IEnumerable<DfirMessage> GetDfirMessages(this Node node)
        {
            // A node without a root returns the shared empty sequence. This avoids calling
            // GetOrCreate on a null root.
            if (node.DfirRoot == null)
            {
                return _emptyMessages;
            }

            DfirMessageList messages;
            // TryGetAttributeStorage does not create storage for an element that has no messages,
            // unlike GetAttribute in SetDfirMessage. Reads therefore leave the sparse storage
            // unchanged.
            if (node.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(node, out messages))
            {
                return messages;
            }
            else
            {
                return _emptyMessages;
            }
        }

        /// <summary>
        /// Enumerate the Dfir messages bound to the dfir dataItem.
        /// </summary>
        /// <remarks>
        /// The messages will be enumerated in the opposite order from which they where added
        /// </remarks>
        /// <param name="dataItem">Dfir node object</param>
        /// <returns>An <see cref="IEnumerable{T}"/>, which is empty if dfir node has no bound DfirMessages.</returns>
        public static IEnumerable<DfirMessage> GetDfirMessages(this DataItem dataItem)
        {
            if (dataItem.DfirRoot == null)
            {
                return _emptyMessages;
            }

            DfirMessageList messages;
            if (dataItem.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(dataItem, out messages))
            {
                return messages;
            }
            else
            {
                return _emptyMessages;
            }
        }

        /// <summary>
        /// Enumerate all Dfir messages bound to the dfir terminal.
        /// </summary>
        /// <remarks>
        /// The messages will be enumerated in the opposite order from which they where added
        /// </remarks>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <returns>An <see cref="IEnumerable{T}"/>, which is empty if dfirTerminal has no bound DfirMessages.</returns>
        public static IEnumerable<DfirMessage> GetDfirMessages(this Terminal terminal)
        {
            if (terminal.DfirRoot == null)
            {
                return _emptyMessages;
            }

            DfirMessageList messages;
            if (terminal.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(terminal, out messages))
            {
                return messages;
            }
            else
            {
                return _emptyMessages;
            }
        }

        /// <summary>
        /// Enumerate all Dfir messages bound to the dfir terminal.
        /// </summary>
        /// <remarks>
        /// The messages will be enumerated in the opposite order from which they where added
        /// </remarks>
        /// <param name="nonDiagramNode">Dfir NonDiagramNode object.</param>
        /// <returns>An <see cref="IEnumerable{T}"/>, which is empty if nonDiagramNode has no bound DfirMessages.</returns>
        public static IEnumerable<DfirMessage> GetDfirMessages(this NonDiagramNode nonDiagramNode)
        {
            if (nonDiagramNode.DfirRoot == null)
            {
                return _emptyMessages;
            }

            DfirMessageList messages;
            if (nonDiagramNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(nonDiagramNode, out messages))
            {
                return messages;
            }
            else
            {
                return _emptyMessages;
            }
        }
        /// <summary>
        /// Returns true if the terminal has the specified message (determined by message descriptor)
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="descriptor"></param>
        /// <returns></returns>
        internal static bool IsMessageSet(this Terminal terminal, MessageDescriptor descriptor)
        {
            if (terminal.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(terminal, out messages) &&
                messages.Any(m => m.Descriptor == descriptor);
        }

        /// <summary>
        /// Returns true if there is a message on the specified DfirNode with the specified message content, otherwise returns false.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its name.
        /// </remarks>
        /// <param name="node">Dfir node object</param>
        /// <param name="message">Dfir message content</param>
        /// <returns>true if node has a bound Dfir message with a name matching the name of the message in question, false otherwise.</returns>
        public static bool IsMessageSet(this Node node, DfirMessage message)
        {
            if (node.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return node.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(node, out messages) &&
                messages.Contains(message);
        }

        /// <summary>
        /// Returns true if there is a message on the specified dfir dataItem with the specified message content, otherwise returns false.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its name.
        /// </remarks>
        /// <param name="dataItem">Dfir node object</param>
        /// <param name="message">Dfir message content</param>
        /// <returns>true if node has a bound Dfir message with a name matching the name of the message in question, false otherwise.</returns>
        public static bool IsMessageSet(this DataItem dataItem, DfirMessage message)
        {
            if (dataItem.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return dataItem.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(dataItem, out messages) &&
                messages.Contains(message);
        }

        /// <summary>
        /// Returns true if there is a message on the specified dfir terminal with the specified message content, otherwise returns false.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its content.
        /// </remarks>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <param name="message">Dfir message content.</param>
        /// <returns>true if terminal has a bound Dfir message with a name matching the name of the message in question, false otherwise.</returns>
        public static bool IsMessageSet(this Terminal terminal, DfirMessage message)
        {
            if (terminal.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(terminal, out messages) &&
                messages.Contains(message);
        }

        /// <summary>
        /// Returns true if there is a message on the specified dfir terminal with the specified message content, otherwise returns false.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its content.
        /// </remarks>
        /// <param name="nonDiagramNode">Dfir non diagram node object.</param>
        /// <param name="message">Dfir message content.</param>
        /// <returns>true if node has a bound Dfir message with a name matching the name of the message in question, false otherwise.</returns>
        public static bool IsMessageSet(this NonDiagramNode nonDiagramNode, DfirMessage message)
        {
            if (nonDiagramNode.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return nonDiagramNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(nonDiagramNode, out messages) &&
                messages.Contains(message);
        }

        /// <summary>
        /// Returns true of specified message type is contained for this dfir message container.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its name.
        /// </remarks>
        /// <param name="node">Dfir node object</param>
        /// <param name="messageFilter">Dfir messages filter</param>
        /// <returns>true if node has a bound Dfir message that satisfies filter</returns>
        public static bool IsMessageSet(this Node node, Func<DfirMessage, bool> messageFilter)
        {
            if (node.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return node.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(node, out messages) &&
                messages.Any(messageFilter);
        }

        /// <summary>
        /// Returns true of specified message type is contained for this dfir message container.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its name.
        /// </remarks>
        /// <param name="dataItem">Dfir node object</param>
        /// <param name="messageFilter">Dfir messages filter</param>
        /// <returns>true if node has a bound Dfir message that satisfies filter</returns>
        public static bool IsMessageSet(this DataItem dataItem, Func<DfirMessage, bool> messageFilter)
        {
            if (dataItem.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return dataItem.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(dataItem, out messages) &&
                messages.Any(messageFilter);
        }

        /// <summary>
        /// Returns true of specified message type is contained for this dfir message container.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its name.
        /// </remarks>
        /// <param name="terminal">Dfir node object</param>
        /// <param name="messageFilter">Dfir messages filter</param>
        /// <returns>true if node has a bound Dfir message that satisfies filter</returns>
        public static bool IsMessageSet(this Terminal terminal, Func<DfirMessage, bool> messageFilter)
        {
            if (terminal.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(terminal, out messages) &&
                messages.Any(messageFilter);
        }

        /// <summary>
        /// Returns true of specified message type is contained for this dfir message container.
        /// </summary>
        /// <remarks>
        /// Note that equality for DfirMessage is defined by its name.
        /// </remarks>
        /// <param name="nonDiagramNode">Dfir non diagram node object.</param>
        /// <param name="messageFilter">Dfir messages filter</param>
        /// <returns>true if node has a bound Dfir message that satisfies filter</returns>
        public static bool IsMessageSet(this NonDiagramNode nonDiagramNode, Func<DfirMessage, bool> messageFilter)
        {
            if (nonDiagramNode.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return nonDiagramNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(nonDiagramNode, out messages) &&
                messages.Any(messageFilter);
        }

        /// <summary>
        /// Returns true if this node has any dfir messages associated with it.
        /// </summary>
        /// <param name="node">Dfir node object</param>
        /// <returns>true if node has any bound Dfir messages, otherwise false</returns>
        public static bool HasAnyMessages(this Node node)
        {
            if (node.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return node.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(node, out messages) &&
                messages.Any();
        }

        /// <summary>
        /// Returns true if this dataItem has any dfir messages associated with it.
        /// </summary>
        /// <param name="dataItem">Dfir node object</param>
        /// <returns>true if node has any bound Dfir messages, otherwise false</returns>
        public static bool HasAnyMessages(this DataItem dataItem)
        {
            if (dataItem.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return dataItem.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(dataItem, out messages) &&
                messages.Any();
        }

        /// <summary>
        /// Returns true if this terminal has any dfir messages associated with it.
        /// </summary>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <returns>true if terminal has any bound Dfir messages, otherwise false</returns>
        public static bool HasAnyMessages(this Terminal terminal)
        {
            if (terminal.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(terminal, out messages) &&
                messages.Any();
        }

        /// <summary>
        /// Returns true if this terminal has any dfir messages associated with it.
        /// </summary>
        /// <param name="nonDiagramNode">Dfir terminal object.</param>
        /// <returns>true if terminal has any bound Dfir messages, otherwise false</returns>
        public static bool HasAnyMessages(this NonDiagramNode nonDiagramNode)
        {
            if (nonDiagramNode.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            return nonDiagramNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(nonDiagramNode, out messages) &&
                messages.Any();
        }

        /// <summary>
        /// Returns true if there are any messages of severity <see cref="MessageSeverity.Error"/> on the specified dfir node.
        /// </summary>
        /// <param name="node">Dfir node object.</param>
        /// <returns>true if node has a bound Dfir message with a message severity of <see cref="MessageSeverity.Error"/>, false otherwise.</returns>
        public static bool HasAnyErrors(this Node node)
        {
            // This matches only messages whose severity is exactly Error, not Error or higher.
            return node.IsMessageSet(m => m.Severity == MessageSeverity.Error);
        }

        /// <summary>
        /// Returns true if there are any messages of severity <see cref="MessageSeverity.Error"/> on the specified dfir dataItem.
        /// </summary>
        /// <param name="dataItem">Dfir node object.</param>
        /// <returns>true if node has a bound Dfir message with a message severity of <see cref="MessageSeverity.Error"/>, false otherwise.</returns>
        public static bool HasAnyErrors(this DataItem dataItem)
        {
            return dataItem.IsMessageSet(m => m.Severity == MessageSeverity.Error);
        }

        /// <summary>
        /// Returns true if there are any messages of severity <see cref="MessageSeverity.Error"/> on the specified dfir terminal.
        /// </summary>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <returns>true if terminal has a bound Dfir message with a message severity of <see cref="MessageSeverity.Error"/>, false otherwise.</returns>
        public static bool HasAnyErrors(this Terminal terminal)
        {
            return terminal.IsMessageSet(m => m.Severity == MessageSeverity.Error);
        }

        /// <summary>
        /// Returns true if there are any messages of severity <see cref="MessageSeverity.Error"/> on the specified dfir terminal.
        /// </summary>
        /// <param name="nonDiagramNode">Dfir non diagram node object.</param>
        /// <returns>true if terminal has a bound Dfir message with a message severity of <see cref="MessageSeverity.Error"/>, false otherwise.</returns>
        public static bool HasAnyErrors(this NonDiagramNode nonDiagramNode)
        {
            return nonDiagramNode.IsMessageSet(m => m.Severity == MessageSeverity.Error);
        }


        /// <summary>
        /// Gets the highest message severity attached to this node.
        /// </summary>
        /// <param name="node">Dfir node object.</param>
        /// <returns>The highest severity of dfir messages attached to this node.</returns>
        public static MessageSeverity? HighestMessageSeverity(this Node node)
        {
            return HighestMessageSeverity(node.GetDfirMessages());
        }

        /// <summary>
        /// Gets the highest message severity attached to this dataItem.
        /// </summary>
        /// <param name="dataItem">Dfir node object.</param>
        /// <returns>The highest severity of dfir messages attached to this node.</returns>
        public static MessageSeverity? HighestMessageSeverity(this DataItem dataItem)
        {
            return HighestMessageSeverity(dataItem.GetDfirMessages());
        }

        /// <summary>
        /// Gets the highest message severity attached to this terminal.
        /// </summary>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <returns>The highest severity of dfir messages attached to this terminal.</returns>
        public static MessageSeverity? HighestMessageSeverity(this Terminal terminal)
        {
            return HighestMessageSeverity(terminal.GetDfirMessages());
        }

        /// <summary>
        /// Gets the highest message severity attached to this terminal.
        /// </summary>
        /// <param name="nonDiagramNode">Dfir non diagram node object.</param>
        /// <returns>The highest severity of dfir messages attached to this terminal.</returns>
        public static MessageSeverity? HighestMessageSeverity(this NonDiagramNode nonDiagramNode)
        {
            return HighestMessageSeverity(nonDiagramNode.GetDfirMessages());
        }

        private static MessageSeverity? HighestMessageSeverity(IEnumerable<DfirMessage> messages)
        {
            // Each severity is cast to a nullable value so that an element with no messages gives
            // null rather than the enum's default value.
            return messages.Select(msg => (MessageSeverity?)msg.Severity).MaxOrDefault(null);
        }

        private static bool HasAnyMessagesOfMinimumSeverityRecursive(this DfirRoot dfirRoot, MessageSeverity minimumSeverity)
        {
            // This covers every stored list under the token, whether or not the owning element can
            // be reached from the graph walk. It uses >=, so it relies on MessageSeverity values
            // being ordered from low to high.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).GetAllAttributes().Any(list => list.Any(m => m.Severity >= minimumSeverity));
        }

        /// <summary>
        /// Returns true if there are any messages of minimum severity <see cref="MessageSeverity.Information"/> in this dfir node and its subsequent children dfir nodes.
        /// </summary>
        /// <param name="dfirRoot">Dfir DfirRoot object.</param>
        /// <returns>true if terminal has a bound Dfir message with a message severity of <see cref="MessageSeverity.Information"/>, false otherwise.</returns>
        public static bool HasAnyMessagesRecursive(this DfirRoot dfirRoot)
        {
            // Returns true if any stored list is non-empty, whatever the severity of its messages.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).GetAllAttributes().Any(list => list.Any());
        }

        /// <summary>
        /// Add a new error message to the internal container. If the message already exists we will not add a duplicate message
        /// Its not sufficient to check if DfirMessageList already contains the exact message because the message compare method only compares the strings we use to populate the user visible message (see Equals in DfirMessage).
        /// </summary>
        /// <remarks>
        /// Any messages of a name matching the name of the new message will not be added to the list.
        /// In other words, Dfir message list only contains unique messages.
        /// </remarks>
        /// <param name="messages">Message list.</param>
        /// <param name="newMessage">New message content that we are attempting to add to the message list.</param>
        private static void AddNew(this List<DfirMessage> messages, DfirMessage newMessage)
        {
            // This relies on DfirMessage equality. The first message stays and a later equal one
            // is dropped, even if its severity or attributes differ. The list therefore holds no
            // two equal messages.
            if (!messages.Contains(newMessage))
            {
                messages.Add(newMessage);
            }
        }

        /// <summary>
        /// Debug logging helper function for DEBUG mode users of the Graph API.
        /// </summary>
        /// <param name="node">The node that the new message was set on</param>
        /// <param name="newMessage">The new message that was added</param>
        [Conditional("DEBUG")]
        private static void DebugAddedMessage(Node node, DfirMessage newMessage)
        {
        }

        /// <summary>
        /// Debug logging helper function for DEBUG mode users of the Graph API.
        /// </summary>
        /// <param name="item">The data item that the new message was set on</param>
        /// <param name="newMessage">The new message that was added</param>
        [Conditional("DEBUG")]
        private static void DebugAddedMessage(DataItem item, DfirMessage newMessage)
        {
        }

        /// <summary>
        /// Debug logging helper function for DEBUG mode users of the Graph API.
        /// </summary>
        /// <param name="terminal">The node that the new message was set on</param>
        /// <param name="newMessage">The new message that was added</param>
        [Conditional("DEBUG")]
        private static void DebugAddedMessage(Terminal terminal, DfirMessage newMessage)
        {
        }

        /// <summary>
        /// Debug logging helper function for DEBUG mode users of the Graph API.
        /// </summary>
        /// <param name="nonDiagramNode">The node that the new message was set on</param>
        /// <param name="newMessage">The new message that was added</param>
        [Conditional("DEBUG")]
        private static void DebugAddedMessage(NonDiagramNode nonDiagramNode, DfirMessage newMessage)
        {
        }

        /// <summary>
        /// Attach new Dfir message to an Dfir node.
        /// </summary>
        /// <remarks>
        /// If the message at hand already exists in the message list we
        /// will not attach a duplicate message to the message list.
        ///
        /// If the message at had has a name matching another message in the message list,
        /// we will not overwrite the existing message with the newly added message at hand.
        ///
        /// Messages on DFIR nodes are stored in a DfirMessageList.
        /// </remarks>
        /// <param name="node">Dfir node object</param>
        /// <param name="newMessage">Dfir message to attach to dataItem.</param>
        public static void SetDfirMessage(this Node node, DfirMessage newMessage)
        {
            // GetAttribute creates the list on first use. Unlike the read methods, this needs a
            // non-null DfirRoot.
            node.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).GetAttribute(node).AddNew(newMessage);
            DebugAddedMessage(node, newMessage);

            // The category is marked as changed even when AddNew dropped the message as a
            // duplicate.
            MarkErrorCategoryChanged(node.DfirRoot, newMessage.TransformCategory);
        }

        /// <summary>
        /// Attach new Dfir message to a Dfir data item.
        /// </summary>
        /// <remarks>
        /// If the message at hand already exists in the message list we
        /// will not attach a duplicate message to the message list.
        ///
        /// If the message at had has a name matching another message in the message list,
        /// we will not overwrite the existing message with the newly added message at hand.
        ///
        /// Messages on DFIR dataItems are stored in a DfirMessageList.
        /// </remarks>
        /// <param name="dataItem">Dfir node object</param>
        /// <param name="newMessage">Dfir message to attach to dataItem.</param>
        public static void SetDfirMessage(this DataItem dataItem, DfirMessage newMessage)
        {
            dataItem.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).GetAttribute(dataItem).AddNew(newMessage);
            DebugAddedMessage(dataItem, newMessage);

            MarkErrorCategoryChanged(dataItem.DfirRoot, newMessage.TransformCategory);
        }

        /// <summary>
        /// Attach new Dfir message to Dfir terminal.
        /// </summary>
        /// <remarks>
        /// If the message at hand already exists in the message list we
        /// will not attach a duplicate message to the message list.
        ///
        /// If the message at had has a name matching another message in the message list,
        /// we will not overwrite the existing message with the newly added message at hand.
        ///
        /// Messages on DFIR terminals are stored in a DfirMessageList.
        /// </remarks>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <param name="newMessage">Dfir message to attach to dfirTerminal.</param>
        public static void SetDfirMessage(this Terminal terminal, DfirMessage newMessage)
        {
            // For terminals, both the store and the category mark go through the parent node's
            // root.
            terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).GetAttribute(terminal).AddNew(newMessage);
            DebugAddedMessage(terminal, newMessage);

            MarkErrorCategoryChanged(terminal.ParentNode.DfirRoot, newMessage.TransformCategory);
        }

        /// <summary>
        /// Attach new Dfir message to Dfir terminal.
        /// </summary>
        /// <remarks>
        /// If the message at hand already exists in the message list we
        /// will not attach a duplicate message to the message list.
        ///
        /// If the message at had has a name matching another message in the message list,
        /// we will not overwrite the existing message with the newly added message at hand.
        ///
        /// Messages on DFIR terminals are stored in a DfirMessageList.
        /// </remarks>
        /// <param name="nonDiagramNode">Dfir non diagram node object.</param>
        /// <param name="newMessage">Dfir message to attach to dfirTerminal.</param>
        public static void SetDfirMessage(this NonDiagramNode nonDiagramNode, DfirMessage newMessage)
        {
            nonDiagramNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).GetAttribute(nonDiagramNode).AddNew(newMessage);
            DebugAddedMessage(nonDiagramNode, newMessage);

            MarkErrorCategoryChanged(nonDiagramNode.DfirRoot, newMessage.TransformCategory);
        }

        /// <summary>
        /// Update the message information for an existing dfir message
        /// </summary>
        /// <param name="node">Dfir node object</param>
        /// <param name="severity">Severity of the message to attach.</param>
        /// <param name="transformCategory">Transform category of the message to attach</param>
        /// <param name="descriptor">Descriptor of the message to attach, defines the message string.</param>
        /// <param name="attributes">Attributes of the message to attach.</param>
        public static void SetDfirMessage(this Node node, MessageSeverity severity, string transformCategory, MessageDescriptor descriptor, Dictionary<string, object>? attributes = null)
        {
            // Attributes are attached before the message is stored. This way the duplicate check
            // and the stored copy see the finished message.
            var newMessage = new DfirMessage(severity, transformCategory, descriptor);
            
            // Attach all of the attributes
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    newMessage.AddAttribute(attribute.Key, attribute.Value);
                }
            }

            SetDfirMessage(node, newMessage);
        }

        /// <summary>
        /// Update the message information for an existing dfir message
        /// </summary>
        /// <param name="node">Dfir data item object</param>
        /// <param name="severity">Severity of the message to attach.</param>
        /// <param name="transformCategory">Transform category of the message to attach</param>
        /// <param name="descriptor">Descriptor of the message to attach, defines the message string.</param>
        /// <param name="attributes">Attributes of the message to attach.</param>
        public static void SetDfirMessage(this DataItem node, MessageSeverity severity, string transformCategory, MessageDescriptor descriptor, Dictionary<string, object>? attributes = null)
        {
            var newMessage = new DfirMessage(severity, transformCategory, descriptor);

            // Attach all of the attributes
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    newMessage.AddAttribute(attribute.Key, attribute.Value);
                }
            }

            SetDfirMessage(node, newMessage);
        }

        /// <summary>
        /// Update the message information for an existing dfir message
        /// </summary>
        /// <param name="node">Dfir terminal object.</param>
        /// <param name="severity">Severity of the message to attach.</param>
        /// <param name="transformCategory">Transform category of the message to attach</param>
        /// <param name="descriptor">Descriptor of the message to attach, defines the message string.</param>
        /// <param name="attributes">Attributes of the message to attach.</param>
        public static void SetDfirMessage(this Terminal node, MessageSeverity severity, string transformCategory, MessageDescriptor descriptor, Dictionary<string, object>? attributes = null)
        {
            var newMessage = new DfirMessage(severity, transformCategory, descriptor);

            // Attach all of the attributes
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    newMessage.AddAttribute(attribute.Key, attribute.Value);
                }
            }

            SetDfirMessage(node, newMessage);
        }

        /// <summary>
        /// Update the message information for an existing dfir message
        /// </summary>
        /// <param name="node">Dfir node object</param>
        /// <param name="severity">Severity of the message to attach.</param>
        /// <param name="transformCategory">Transform category of the message to attach</param>
        /// <param name="descriptor">Descriptor of the message to attach, defines the message string.</param>
        /// <param name="attributeTitle">Attributes of the message to attach.</param>
        /// <param name="attributeValue">Attributes of the message to attach.</param>
        public static void SetDfirMessage(this Node node, MessageSeverity severity, string transformCategory, MessageDescriptor descriptor, string attributeTitle, object attributeValue)
        {
            DfirMessage newMessage = new DfirMessage(severity, transformCategory, descriptor);

            // This overload always adds exactly one attribute, with no null check on the title or
            // value.
            newMessage.AddAttribute(attributeTitle, attributeValue);

            SetDfirMessage(node, newMessage);
        }

        /// <summary>
        /// Update the message information for an existing dfir message
        /// </summary>
        /// <param name="dataItem">Dfir data item</param>
        /// <param name="severity">Severity of the message to attach.</param>
        /// <param name="transformCategory">Transform category of the message to attach</param>
        /// <param name="descriptor">Descriptor of the message to attach, defines the message string.</param>
        /// <param name="attributeTitle">Attributes of the message to attach.</param>
        /// <param name="attributeValue">Attributes of the message to attach.</param>
        public static void SetDfirMessage(this DataItem dataItem, MessageSeverity severity, string transformCategory, MessageDescriptor descriptor, string attributeTitle, object attributeValue)
        {
            DfirMessage newMessage = new DfirMessage(severity, transformCategory, descriptor);

            newMessage.AddAttribute(attributeTitle, attributeValue);

            SetDfirMessage(dataItem, newMessage);
        }

        /// <summary>
        /// Update the message information for an existing dfir message
        /// </summary>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <param name="severity">Severity of the message to attach.</param>
        /// <param name="transformCategory">Transform category of the message to attach</param>
        /// <param name="descriptor">Descriptor of the message to attach, defines the message string.</param>
        /// <param name="attributeTitle">Attributes of the message to attach.</param>
        /// <param name="attributeValue">Attributes of the message to attach.</param>
        public static void SetDfirMessage(this Terminal terminal, MessageSeverity severity, string transformCategory, MessageDescriptor descriptor, string attributeTitle, object attributeValue)
        {
            DfirMessage newMessage = new DfirMessage(severity, transformCategory, descriptor);

            newMessage.AddAttribute(attributeTitle, attributeValue);

            SetDfirMessage(terminal, newMessage);
        }

        /// <summary>
        /// Update the message information for an existing dfir message
        /// </summary>
        /// <param name="nonDiagramNode">Dfir non diagram node object.</param>
        /// <param name="severity">Severity of the message to attach.</param>
        /// <param name="transformCategory">Transform category of the message to attach</param>
        /// <param name="descriptor">Descriptor of the message to attach, defines the message string.</param>
        /// <param name="attributeTitle">Attributes of the message to attach.</param>
        /// <param name="attributeValue">Attributes of the message to attach.</param>
        public static void SetDfirMessage(this NonDiagramNode nonDiagramNode, MessageSeverity severity, string transformCategory, MessageDescriptor descriptor, string attributeTitle, object attributeValue)
        {
            DfirMessage newMessage = new DfirMessage(severity, transformCategory, descriptor);

            newMessage.AddAttribute(attributeTitle, attributeValue);

            SetDfirMessage(nonDiagramNode, newMessage);
        }

        /// <summary>
        /// Unset all Dfir messages of the specified category type on all the nodes within the root and all children.
        /// </summary>
        /// <param name="dfirRoot">Root Dfir node object</param>
        /// <param name="transformCategories">Category of message to unset.</param>
        public static void ClearDfirMessagesRecursively(this DfirRoot dfirRoot, params string[] transformCategories)
        {
            // The token is fetched once and reused for data items, nodes and terminals.
            SparseAttributeToken<DfirMessageList> dfirMessageToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName);

            DfirMessageList messages;

            // Data items are cleared in their own pass here. Only nodes and their terminals are
            // handled in the loop over nodes below.
            foreach (var dataItem in dfirRoot.DataItems)
            {
                if (dfirMessageToken.TryGetAttributeStorage(dataItem, out messages))
                {
                    // A message is removed when its TransformCategory appears in the given array.
                    // An empty array removes nothing.
                    messages.RemoveWhere(m => transformCategories.Contains(m.TransformCategory));
                }
            }

            var allNodes = dfirRoot.GetAllNodesIncludingSelf();
            
            foreach(var node in allNodes)
            {
                if (dfirMessageToken.TryGetAttributeStorage(node, out messages))
                {
                    messages.RemoveWhere(m => transformCategories.Contains(m.TransformCategory));
                }

                // Terminal messages are stored under the terminal itself, not under its node, so
                // each terminal is cleared on its own.
                foreach (var terminal in node.Terminals)
                {
                    if (dfirMessageToken.TryGetAttributeStorage(terminal, out messages))
                    {
                        messages.RemoveWhere(m => transformCategories.Contains(m.TransformCategory));
                    }
                }
            }

            // Every given category is marked as changed, even if no message was removed. Passing
            // no categories marks nothing.
            foreach (var category in transformCategories)
            {
                MarkErrorCategoryChanged(dfirRoot, category);
            }
        }

        /// <summary>
        /// Unset all Dfir messages of the specified category type on the specified Dfir node.
        /// </summary>
        /// <param name="node">Dfir node object</param>
        /// <param name="transformCategories">Category of message to unset.</param>
        public static void ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(this Node node, params string[] transformCategories)
        {
            // This removes messages without touching the changed set, so
            // GetAllChangedCategoriesAfterLastReflection does not report these categories
            // afterwards.
            DfirMessageList messages;
            if (node.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(node, out messages))
            {
                messages.RemoveWhere(m => transformCategories.Contains(m.TransformCategory));
            }
        }

        /// <summary>
        /// Unset all Dfir messages of the specified category type on the specified Dfir node and mark the categories as changed.
        /// </summary>
        /// <param name="node">Dfir node object</param>
        /// <param name="transformCategories">Category of message to unset.</param>
        public static void ClearDfirMessages(this Node node, params string[] transformCategories)
        {
            // This clears first and marks afterwards. Each category is marked whether or not
            // anything was removed.
            node.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(transformCategories);
            foreach (var category in transformCategories)
            {
                MarkErrorCategoryChanged(node.DfirRoot, category);
            }
        }

        /// <summary>
        /// Unset all Dfir messages of specified category type set on a DfirDataItem.
        /// </summary>
        /// <param name="dataItem">Dfir node object</param>
        /// <param name="categories">Category of message to unset.</param>
        public static void ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(this DataItem dataItem, params string[] categories)
        {
            DfirMessageList messages;
            if (dataItem.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(dataItem, out messages))
            {
                messages.RemoveWhere(m => categories.Contains(m.TransformCategory));
            }
        }

        /// <summary>
        /// Unset all Dfir messages of specified category type set on a DfirDataItem.
        /// </summary>
        /// <param name="dataItem">Dfir node object</param>
        /// <param name="categories">Category of message to unset.</param>
        public static void ClearDfirMessages(this DataItem dataItem, params string[] categories)
        {
            dataItem.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(categories);
            foreach (var category in categories)
            {
                MarkErrorCategoryChanged(dataItem.DfirRoot, category);
            }
        }

        /// <summary>
        /// Unset all Dfir messages of specified category type set on a DfirTerminal.
        /// </summary>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <param name="categories">Category of message to unset.</param>
        public static void ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(this Terminal terminal, params string[] categories)
        {
            DfirMessageList messages;
            if (terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(terminal, out messages))
            {
                messages.RemoveWhere(m => categories.Contains(m.TransformCategory));
            }
        }

        /// <summary>
        /// Unset all Dfir messages of specified category type set on a DfirTerminal.
        /// </summary>
        /// <param name="terminal">Dfir terminal object.</param>
        /// <param name="categories">Category of message to unset.</param>
        public static void ClearDfirMessages(this Terminal terminal, params string[] categories)
        {
            terminal.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(categories);
            foreach (var category in categories)
            {
                MarkErrorCategoryChanged(terminal.DfirRoot, category);
            }
        }

        /// <summary>
        /// Clears the dfir message with the associated MessageDescriptor from the terminal
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="descriptor"></param>
        /// <returns>true if a message was cleared, otherwise false</returns>
        public static bool ClearDfirMessage(this Terminal terminal, MessageDescriptor descriptor)
        {
            if (terminal.DfirRoot == null)
            {
                return false;
            }

            DfirMessageList messages;
            if (terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(terminal, out messages))
            {
                // This matches by Descriptor rather than by category. It does not mark any
                // category as changed.
                return messages.RemoveWhere(m => m.Descriptor == descriptor) > 0;
            }

            return false;
        }

        /// <summary>
        /// Unset all Dfir messages of specified category type from a dfir NonDiagramNode.
        /// </summary>
        /// <param name="nonDiagramNode">Dfir NonDiagramNode object.</param>
        /// <param name="transformCategories">Category of message to unset.</param>
        public static void ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(this NonDiagramNode nonDiagramNode, params string[] transformCategories)
        {
            DfirMessageList messages;
            if (nonDiagramNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName).TryGetAttributeStorage(nonDiagramNode, out messages))
            {
                messages.RemoveWhere(m => transformCategories.Contains(m.TransformCategory));
            }
        }

        /// <summary>
        /// Unset all Dfir messages of specified category type from a dfir NonDiagramNode.
        /// </summary>
        /// <param name="nonDiagramNode">Dfir NonDiagramNode object.</param>
        /// <param name="categories">Categories of message to unset.</param>
        public static void ClearDfirMessages(this NonDiagramNode nonDiagramNode, params string[] categories)
        {
            nonDiagramNode.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(categories);
            foreach (var category in categories)
            {
                MarkErrorCategoryChanged(nonDiagramNode.DfirRoot, category);
            }
        }

        /// <summary>
        /// Returns true if this is a warning severity message
        /// </summary>
        public static bool IsWarning(this DfirMessage message) => NationalInstruments.SourceModel.MessageSeverityExtensionMethods.IsWarning(message.Severity);
		
        /// <summary>
        /// List all dfir messages and their node in a DfirRoot
        /// </summary>
        /// <param name="dfirRoot">Root dfir node object</param>
        /// <param name="includeWarnings">Whether warnings are included in the returned list</param>
        /// <returns>all the dfir messages in a DfirRoot along with their node</returns>
        public static IEnumerable<DfirNodeMessagePair> ListAllNodeUserMessages(this DfirRoot dfirRoot, bool includeWarnings = false)
        {
            var dfirNodeMessageVisitor = new DfirNodeMessagePairVisitor(dfirRoot, includeWarnings);
            return dfirNodeMessageVisitor.CreateNodeMessagePairList();
        }

        /// <summary>
        /// This collects pairs of a node and a message in the order the graph is walked, starting
        /// from the root passed in.
        /// </summary>
        private sealed class DfirNodeMessagePairVisitor : NodeVisitor
        {
            internal DfirNodeMessagePairVisitor(DfirRoot graphRoot, bool includeWarnings)
            {
                this.GraphRoot = graphRoot;
                this.IncludeWarnings = includeWarnings;
                this.NodeMessagePairList = new List<DfirNodeMessagePair>();
            }
            private DfirRoot GraphRoot { get; set; }
            private bool IncludeWarnings { get; set; }
            private List<DfirNodeMessagePair> NodeMessagePairList { get; set; }
            public IEnumerable<DfirNodeMessagePair> CreateNodeMessagePairList()
            {
                this.GraphRoot.AcceptVisitor(this);
                // AcceptVisitor has finished before this returns, so the list is already complete.
                // The same list instance is returned, not a copy.
                return NodeMessagePairList;
            }

            private void CopyNodeMessages(Node node)
            {
                foreach (var message in node.GetDfirMessages())
                {
                    // Only messages of exactly Error severity, plus warnings when IncludeWarnings
                    // is true, are listed. Other severities are never listed.
                    if (message.Severity == MessageSeverity.Error || (message.IsWarning() && IncludeWarnings))
                    {
                        NodeMessagePairList.Add(new DfirNodeMessagePair(node, message));
                    }
                }
            }

            private void CopyTerminalsMessages(Node node)
            {
                foreach (var terminal in node.Terminals)
                {
                    foreach (var terminalMessage in terminal.GetDfirMessages())
                    {
                        if (terminalMessage.Severity == MessageSeverity.Error || (terminalMessage.IsWarning() && IncludeWarnings))
                        {
                            // A new message is built from the terminal's message with
                            // TerminalIndex and TerminalName added. The stored message keeps no
                            // such attributes, and the pair is keyed to the owning node, not to
                            // the terminal.
                            DfirMessage message = new DfirMessage(terminalMessage, "TerminalIndex", terminal.Index);
                            message.AddAttribute("TerminalName", terminal.Identifier);
                            NodeMessagePairList.Add(new DfirNodeMessagePair(node, message));
                        }
                    }
                }
            }
            /// <summary>
            /// The diagram's own messages are listed first, then each node on it is visited.
            /// </summary>
            protected override void VisitDiagram(Diagram diagram)
            {
                CopyNodeMessages(diagram);
                foreach (var node in diagram.Nodes)
                {
                    node.AcceptVisitor(this);
                }
            }

            /// <summary>
            /// A plain node contributes its own messages and then those of each of its terminals,
            /// in terminal order.
            /// </summary>
            protected override void VisitNode(Node node)
            {
                CopyNodeMessages(node);
                CopyTerminalsMessages(node);
            }

            /// <summary>
            /// A structure lists its own messages first, then visits its diagrams, and then its
            /// border nodes.
            /// </summary>
            protected override void VisitStructure(Structure structure)
            {
                CopyNodeMessages(structure);
                foreach (var diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }
                foreach (var borderNode in structure.BorderNodes)
                {
                    borderNode.AcceptVisitor(this);
                }
            }
        }
    }

}
