using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// This class contains messages that are displayed to users about target restrictions.
    /// </summary>
    public static class TargetRestrictionSpecificUserMessages
    {
        /// <summary>
        /// Creates the data item type support error message for the specified type.
        /// </summary>
        /// <param name="type">The type that is not supported.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateUnsupportedTypeDataItemOnTargetMessage(ValriTor type)
        {
            // A new message is built on every call, so the "Type" attribute attached here belongs
            // to this call's message only. The other factory methods in this class follow the same
            // pattern.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnsupportedTypeDataItemOnTarget);
            // The attribute key is "Type", the same key used by every factory in this class, so
            // consumers can read the offending type the same way for each of these messages.
            msg.AddAttribute("Type", type);
            return msg;
        }

        /// <summary>
        /// Creates the terminal type support error message for the specified type.
        /// </summary>
        /// <param name="type">The type that is not supported.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateUnsupportedTypeTerminalOnTargetMessage(ValriTor type)
        {
            // Same shape as the data item message, but it uses the terminal descriptor; only the
            // descriptor differs between these factories.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnsupportedTypeOnTerminalForTarget);
            msg.AddAttribute("Type", type);
            return msg;
        }

        /// <summary>
        /// Creates the constant type support error message for the specified type.
        /// </summary>
        /// <param name="type">The type that is not supported.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateUnsupportedTypeConstantOnTargetMessage(ValriTor type)
        {
            // Constants are reported with their own descriptor, separate from data items and
            // terminals, while keeping the same "Type" attribute key.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnsupportedConstantOnTarget);
            msg.AddAttribute("Type", type);
            return msg;
        }

        /// <summary>
        /// Creates the type definition support error message for the specified type.
        /// </summary>
        /// <param name="type">The type definition that is not supported.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateUnsupportedTypeDefinitionOnTargetMessage(ValriTor type)
        {
            // A type definition is passed as an ValriTor and stored under the same "Type" key as the
            // other target restriction messages.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnsupportedTypeDefinitionOnTarget);
            msg.AddAttribute("Type", type);
            return msg;
        }

        /// <summary>
        /// Creates the message for the unsupported of property node instance data item on a target
        /// </summary>
        /// <param name="type">Data item type to reference in the error message</param>
        /// <returns>Returns the created message</returns>
        public static DfirMessage CreateUnsupportedPropertyNodeInstanceTypeOnTargetMessage(ValriTor type)
        {
            // Property node instance types also use the CompileTarget category, like the other
            // unsupported-type messages in this class.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnsupportedPropertyNodeInstanceType);
            msg.AddAttribute("Type", type);
            return msg;
        }

        /// <summary>
        /// Showed when the subvi path is empty on a library vi  because it's impossible to locate the subvi.
        /// </summary>
        public static readonly DfirMessage EmptyPathOnLibrary = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EmptyPathOnLibrary);

        /// <summary>
        /// Indicates a data item of a type that is unknown, meaning the actual type could not be resolved during compile.
        /// This most likely happens only when the VI is broken.
        /// </summary>
        public static readonly DfirMessage UnknownTypeDataItem = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnknownTypeDataItemOnTarget);

        /// <summary>
        /// Indicates a terminal of a type that is unknown, meaning the actual type could not be resolved during compile.
        /// This most likely happens only when the VI is broken.
        /// </summary>
        public static readonly DfirMessage UnknownTypeTerminal = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnknownTypeTerminalOnTarget);

        /// <summary>
        /// Indicates that a node is not supported for compilation on a target.
        /// </summary>
        public static readonly DfirMessage UnsupportedNode = new DfirMessage(
          MessageSeverity.Error, BuiltInMessageCategory.CompileTarget, AllModelsOfComputationErrorMessages.UnsupportedNodeOnTarget);
    }
}
