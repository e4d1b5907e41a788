using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Contains user messages that are specific to various property nodes
    /// </summary>
    public static class PropertyNodeSpecificUserMessages
    {
        #region PropertyNode

        /// <summary>
        /// The property path is not set
        /// </summary>
        public static readonly DfirMessage PropertyPathNotSet = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PropertyPathNotSet);

        /// <summary>
        /// The property/field does not exist in that class
        /// </summary>
        public static readonly DfirMessage PropertyOrFieldDoesNotExist = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PropertyDoesNotExist);

        /// <summary>
        /// The property exists but is not in the filter
        /// </summary>
        public static readonly DfirMessage PropertyExistsButNotInFilter = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PropertyExistsButNotInFilter);

        /// <summary>
        /// Sub-item terminal is not supported.
        /// </summary>
        public static readonly DfirMessage SubItemTerminalNotSupported = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.SubItemTerminalNotSupported);

        /// <summary>
        /// Create message for an invalid sub item
        /// </summary>
        /// <param name="subItems">Invalid sub-item names</param>
        /// <returns>The message</returns>
        public static DfirMessage CreateInvalidSubItemsMessage(IEnumerable<string> subItems)
        {
            // The sub-item names are joined with ", " into one attribute; an empty sequence gives
            // an empty attribute, not an error.
            DfirMessage message = new(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidSubItems);
            message.AddAttribute("SubItems", string.Join(", ", subItems));
            return message;

        }

        #endregion

        #region ReadPropertyNode

        /// <summary>
        /// The property is write-only
        /// </summary>
        public static readonly DfirMessage PropertyIsWriteOnly = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PropertyIsWriteOnly);

        /// <summary>
        /// The property is write-only
        /// </summary>
        public static readonly DfirMessage DottedPropertyIsWriteOnly = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DottedPropertyIsWriteOnly);

        #endregion

        #region WritePropertyNode

        /// <summary>
        /// The property is read-only
        /// </summary>
        public static readonly DfirMessage PropertyIsReadOnly = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PropertyIsReadOnly);

        /// <summary>
        /// The property cannot be reset
        /// </summary>
        public static readonly DfirMessage PropertyIsNotResettable = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PropertyIsNotResettable);

        #endregion

        #region WiredInstanceProperties
        //Uses the property messages above
        /// <summary>
        /// The property is ambiguous
        /// </summary>
        public static readonly DfirMessage AmbiguousProperty = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.AmbiguousProperty);

        /// <summary>
        /// Must have at least one property item
        /// </summary>
        public static readonly DfirMessage MustHaveAtLeastOnePropertyItem = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.MustHaveAtLeastOnePropertyItem);

        /// <summary>
        /// Cannot traverse type
        /// </summary>
        public static readonly DfirMessage CannotTraverseType = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.CannotTraverseType);

        /// <summary>
        /// Wired type does not have properties
        /// </summary>
        public static readonly DfirMessage WiredTypeDoesNotHaveProperties = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.WiredTypeDoesNotHaveProperties);

        /// <summary>
        /// Create a cannot traverse type message for the given type
        /// </summary>
        /// <param name="type">The type that cannot be traversed</param>
        /// <returns>The message</returns>
        public static DfirMessage CreateCannotTraverseTypeMessage(ValriTor type)
        {
            // The shared static instance is duplicated so that adding the Type attribute does not
            // change the message that every caller shares.
            DfirMessage message = CannotTraverseType.Duplicate();
            message.AddAttribute("Type", type);
            return message;
        }

        /// <summary>
        /// Create a wired type does not have properties message for the given type
        /// </summary>
        /// <param name="type">The wired type</param>
        /// <returns>The message</returns>
        public static DfirMessage CreateWiredTypeDoesNotHavePropertiesMessage(ValriTor type)
        {
            // This is duplicated for the same reason as the cannot-traverse message: the shared
            // static message must stay free of per-type attributes.
            DfirMessage message = WiredTypeDoesNotHaveProperties.Duplicate();
            message.AddAttribute("Type", type);
            return message;
        }

        /// <summary>
        /// Cannot use static property in Wired instance properties property node
        /// </summary>
        public static readonly DfirMessage CannotUseStaticPropertyInWiredInstancePropertiesPropertyNode = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotUseStaticPropertyInWiredInstancePropertiesPropertyNode);

        /// <summary>
        /// Cannot use non-static property in Shared properties property node
        /// </summary>
        public static readonly DfirMessage CannotUseNonStaticPropertyInSharedPropertiesPropertyNode = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotUseNonStaticPropertyInSharedPropertiesPropertyNode);

        /// <summary>
        /// Message used in Stem view for Read/Write local variable
        /// </summary>
        public static readonly DfirMessage PropertyIsOutOfScope = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PropertyIsOutOfScope);

        /// <summary>
        /// Message used in Stem view for Read/Write local variable
        /// </summary>
        public static readonly DfirMessage GetterIsOutOfScope = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.GetterForPropertyIsOutOfScope);

        /// <summary>
        /// Message used in Stem view for Read/Write local variable
        /// </summary>
        public static readonly DfirMessage SetterIsOutOfScope = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.SetterForPropertyIsOutOfScope);


        #endregion
    }
}
