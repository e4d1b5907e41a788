using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using Direction = NationalInstruments.Dfir.Direction;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// This class contains common messages that are displayed to users about terminal description.
    /// </summary>
    public static class TerminalUserMessages
    {
        /// <summary>
        /// Creates a recommended unconnected message for the specified terminal.
        /// </summary>
        /// <param name="terminalDirection">The direction of the terminal.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateRecommendedTerminalUnconnectedMessage(Direction terminalDirection)
        {
            // Every direction other than Input gets the output warning. The severity is Warning,
            // so an unwired recommended terminal does not produce an error.
            return new DfirMessage(MessageSeverity.Warning, SemanticAnalysisMessageCategories.Connection,
                terminalDirection == Direction.Input
                ? AllModelsOfComputationErrorMessages.InputUnwiredWarning
                : AllModelsOfComputationErrorMessages.OutputUnwiredWarning
            );
        }

        /// <summary>
        /// Creates the type coercion message.
        /// </summary>
        /// <param name="wiredType">The wired type.</param>
        /// <param name="expectedType">The expected type.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateTypeCoercionMessage(ValriTor wiredType,
            ValriTor expectedType)
        {
            // The attribute names come from the shared helper: "WiredType" and "TerminalType".
            return CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity.Warning, AllModelsOfComputationErrorMessages.TypeCoercionWarning, wiredType, expectedType, BuiltInMessageCategory.Semantic);
        }

        /// <summary>
        /// Create the type coertion message with a specified expected type descriptor
        /// </summary>
        /// <param name="wiredType">Type of the wired</param>
        /// <param name="expectedType">Type of the expected</param>
        /// <param name="expectedTypeDescriptor">The type descriptor to show in the error message dialog.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateTypeCoercionMessage(ValriTor wiredType,
            ValriTor expectedType, string expectedTypeDescriptor)
        {
            // The caller-supplied descriptor replaces "TerminalType" as the attribute name for the
            // expected type. The wired type is still stored under "WiredType".
            return CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity.Warning, AllModelsOfComputationErrorMessages.TypeCoercionWarning, wiredType, expectedType, expectedTypeDescriptor, BuiltInMessageCategory.Semantic);
        }

        /// <summary>
        /// Creates the class conflict message.
        /// </summary>
        /// <param name="wiredType">The wired type.</param>
        /// <param name="expectedType">The expected type.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateClassConflictMessage(ValriTor wiredType,
            ValriTor expectedType)
        {
            // Class and type conflicts are Errors in the WireBreaking category, unlike type
            // coercion, which is a Semantic Warning.
            return CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity.Error, AllModelsOfComputationErrorMessages.ClassConflict, wiredType, expectedType, BuiltInMessageCategory.WireBreaking);
        }

        /// <summary>
        /// Creates the type conflict message.
        /// </summary>
        /// <param name="wiredType">The wired type.</param>
        /// <param name="expectedType">The expected type.</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateTypeConflictMessage(ValriTor wiredType,
            ValriTor expectedType)
        {
            return CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity.Error, AllModelsOfComputationErrorMessages.TypeConflict, wiredType, expectedType, BuiltInMessageCategory.WireBreaking);
        }

        /// <summary>
        /// Creates the type conflict message for refnum.
        /// </summary>
        /// <param name="wiredType">The type of the wire connected to the refnum terminal</param>
        /// <returns>Returns the message.</returns>
        public static DfirMessage CreateRefnumTypeConflictMessage(ValriTor wiredType)
        {
            // Only the wired type is recorded. There is no expected type attribute, unlike the
            // general type conflict message.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.RefnumTypeConflict);
            msg.AddAttribute("WiredType", wiredType);
            return msg;
        }
        /// <summary>
        /// Creates dimension conflict message.
        /// </summary>
        /// <param name="wiredType">Type of the wired.</param>
        /// <param name="expectedType">Type of the expected.</param>
        /// <returns>Returns the message</returns>
        public static DfirMessage CreateDimensionConflictMessage(ValriTor wiredType, ValriTor expectedType)
        {
            // This overload defaults the category to WireBreaking. Use the overload that takes a
            // category to report a dimension conflict under a different category.
            return CreateDimensionConflictMessage(wiredType, expectedType, BuiltInMessageCategory.WireBreaking);
        }

        /// <summary>
        /// Creates dimension conflict message.
        /// </summary>
        /// <param name="wiredType">Type of the wired.</param>
        /// <param name="expectedType">Type of the expected.</param>
        /// <param name="transformCategory">The transform category to set the message to.</param>
        /// <returns>Returns the message</returns>
        public static DfirMessage CreateDimensionConflictMessage(ValriTor wiredType, ValriTor expectedType, string transformCategory)
        {
            // The category string is passed straight through as the message category.
            return CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity.Error, AllModelsOfComputationErrorMessages.DimensionConflict, wiredType, expectedType, transformCategory);
        }

        /// <summary>
        /// Creates fixed size conflict message.
        /// </summary>
        /// <param name="wiredType">Type of the wired.</param>
        /// <param name="expectedType">Type of the expected.</param>
        /// <returns>Returns the message</returns>
        public static DfirMessage CreateFixedSizeConflictMessage(ValriTor wiredType, ValriTor expectedType)
        {
            return CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity.Error, AllModelsOfComputationErrorMessages.FixedSizeConflict, wiredType, expectedType, BuiltInMessageCategory.WireBreaking);
        }

        /// <summary>
        /// Creates scalar to array conflict message.
        /// </summary>
        /// <param name="wiredType">Type of the wired.</param>
        /// <param name="expectedType">Type of the expected.</param>
        /// <returns>Returns the message</returns>
        public static DfirMessage CreateScalarToArrayConflictMessage(ValriTor wiredType, ValriTor expectedType)
        {
            return CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity.Error, AllModelsOfComputationErrorMessages.ScalarToArrayTypeConflict, wiredType, expectedType, BuiltInMessageCategory.WireBreaking);
        }

        /// <summary>
        /// Creates cluster size conflict message
        /// </summary>
        /// <param name="wiredClusterType">cluster terminal type</param>
        /// <param name="expectedClusterType">wire type</param>
        /// <returns> cluster size conflict message</returns>
        public static DfirMessage CreateClusterSizeConflictMessage(ValriTor wiredClusterType, ValriTor expectedClusterType)
        {
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.ClusterSizeConflict);
            // The whole cluster types are stored under the "WireSize" and "TerminalSize" attribute
            // names; no size number is computed here.
            msg.AddAttribute("WireSize", wiredClusterType);
            msg.AddAttribute("TerminalSize", expectedClusterType);
            return msg;
        }

        /// <summary>
        /// Creates clusters elements conflict message
        /// </summary>
        /// <param name="wiredClusterElementType">cluster element type at entry location</param> 
        /// <param name="expectedClusterElementType">cluster element expected type</param> 
        /// <returns>clusters elements conflict message</returns>
        public static DfirMessage CreateClusterElementsConflictMessage(ValriTor wiredClusterElementType, ValriTor expectedClusterElementType)
        {
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.ClusterElementsConflict);
            // These keys differ from "WiredType" and "TerminalType", so consumers must read them
            // by these exact names.
            msg.AddAttribute("ConflictingWireElementType", wiredClusterElementType);
            msg.AddAttribute("ConflictingTerminalElementType", expectedClusterElementType);
            return msg;
        }

        /// <summary>
        /// Applies a Polymorphic Type Conflict message to the input terminal 
        /// </summary>
        /// <param name="terminal">The terminal to report the error on.</param>
        /// <param name="wiredType">The type of the attempted extern terminal.</param>
        public static void SetTypeConflictGeneralPolymorphicTerminalError(Terminal terminal, ValriTor wiredType)
        {
            // IsConnectedInput is tested first so that ConnectedTerminal is read only for a
            // connected input. When a void type is wired in, no polymorphic conflict is reported
            // here.
            if (terminal.IsConnectedInput && terminal.ConnectedTerminal.DataType.IsVoid())
            {
                return;
            }

            // Unlike the Create methods, this method attaches the message to the terminal itself
            // instead of returning it.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.PolymorphicTypeConflict);
            msg.AddAttribute("WiredType", wiredType);
            DfirMessageHelper.SetDfirMessage(terminal, msg);
        }

        /// <summary>
        /// Creates a message that the polymorphic terminal does not complex error on the function terminal
        /// </summary>
        public static DfirMessage CreateNumericPolymorphicTerminalDoesNotAcceptComplexError()
        {
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.NumericPolymorphicTerminalDoesNotAcceptComplex);
        }

        /// <summary>
        /// Applies a class g type cannot be passsed and attempted extern error to the input terminal 
        /// </summary>
        /// <param name="terminal">The terminal to report the error on.</param>
        /// <param name="wiredType">The type of the attempted extern terminal.</param>
        public static void SetTerminalCannotAcceptClassGTypeError(Terminal terminal, ValriTor wiredType)
        {
            // This message is attached directly to the terminal. The wired type is recorded under
            // "WiredType".
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.TerminalCannotAcceptClassGType);
            msg.AddAttribute("WiredType", wiredType);
            DfirMessageHelper.SetDfirMessage(terminal, msg);                
        }

        /// <summary>
        /// Creates the reinterpret number word lengths mismatch error message and sets it on the node.  
        /// </summary>
        /// <param name="node">The node to set the error message on.</param>
        /// <param name="wiredType">The type of the attempted cast type.</param>
        /// <param name="requiredWordLength">The word length for the cast type.</param>
        public static void SetReinterpretNumberWordLengthMismatchErrorMessage(ReinterpretNumber node, ValriTor wiredType, uint requiredWordLength)
        {
            // The attribute keys contain spaces and must be matched exactly by anything that reads
            // them.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.ReinterpretNumberWordLengthMismatch);
            msg.AddAttribute("Typecast requested type", wiredType);
            // The word length is stored as a uint, as passed in, with no conversion.
            msg.AddAttribute("Required word length", requiredWordLength);
            DfirMessageHelper.SetDfirMessage(node, msg);
        }

        /// <summary>
        /// Creates the message that the word length exceeds the maximum word length
        /// </summary>
        /// <param name="wiredType">The fixed point type with incorrect word length</param>
        /// <param name="maximumWordLength">The maximum word length of the fixed point type</param>
        /// <returns>The error message</returns>
        public static DfirMessage CreateFixedPointTypeExceededMaximumWordLengthMessage(ValriTor wiredType, int maximumWordLength)
        {
            // This is a Semantic message, not WireBreaking, even though it concerns a wired
            // fixed-point type.
            var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.FixedPointTypeExceededMaximumWordLength);
            msg.AddAttribute("WiredType", wiredType);
            msg.AddAttribute("MaximumWordLength", maximumWordLength);
            return msg;
        }

        /// <summary>
        /// Creates a DFIR message using the provided MessageDescriptor and generates an DFIR message with the wiredType and expectedType as attributes
        /// </summary>
        /// <param name="severity">The message type.</param>
        /// <param name="messageDescriptor">The message text.</param>
        /// <param name="wiredType">The type of the wire.</param>
        /// <param name="terminalType">The type of the terminal.</param>
        /// <param name="transformCategory">The transform category.</param>
        public static DfirMessage CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity severity, MessageDescriptor messageDescriptor, ValriTor wiredType, ValriTor terminalType, string transformCategory)
        {
            // "TerminalType" is the default attribute name used for the expected type throughout
            // this class.
            return CreateTypeMessageSpecifiedByMessageDescriptor(severity, messageDescriptor, wiredType, terminalType, "TerminalType", transformCategory);
        }

        /// <summary>
        /// Creates a DFIR message using the provided MessageDescriptor and generates an DFIR message with the wiredType and expectedType as attributes.
        /// </summary>
        /// <param name="severity">The message type.</param>
        /// <param name="messageDescriptor">The message text.</param>
        /// <param name="wiredType">The type of the wire.</param>
        /// <param name="terminalType">The type of the terminal.</param>
        /// <param name="terminalTypeDescriptor">The type descriptor of the terminal.</param>
        /// <param name="transformCategory">The transform category.</param>
        public static DfirMessage CreateTypeMessageSpecifiedByMessageDescriptor(MessageSeverity severity, MessageDescriptor messageDescriptor, ValriTor wiredType, ValriTor terminalType, string terminalTypeDescriptor, string transformCategory)
        {
            // The severity and category come from the caller, so the same builder serves both
            // Warnings and Errors.
            var msg = new DfirMessage(severity, transformCategory, messageDescriptor);
            msg.AddAttribute("WiredType", wiredType);
            // If terminalTypeDescriptor equals "WiredType", both attributes share one key.
            msg.AddAttribute(terminalTypeDescriptor, terminalType);
            return msg;
        }

        /// <summary>
        /// Compose cluster user's interface error message without type.
        /// </summary>
        /// <returns>The cluster user's interface error message without type</returns>
        public static DfirMessage CreateSpecializedClusterTypeConflictMessageWithoutType()
        {
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.SpecializedClusterTypeConflictMessage);
        }

        /// <summary>
        /// Compose unary user's interface error message without type
        /// </summary>
        /// <returns>The unary user's interface error message without type.</returns>
        public static DfirMessage CreateSpecializedUnaryTypeConflictMessageWithoutType()
        {
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.SpecializedUnaryTypeConflictMessage);
        }

        /// <summary>
        /// Compose scalar user's interface error message without type
        /// </summary>
        /// <returns>Scalar user's interface error message without type</returns>
        public static DfirMessage CreateSpecializedScalarTypeConflictMessageWithoutType()
        {
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.SpecializedScalarTypeConflictMessage);
        }

        /// <summary>
        /// Compose unsupported type on polymorphic terminal error message
        /// </summary>
        /// <returns>Unsupported type on polymorphic terminal error message</returns>
        public static DfirMessage CreateUnsupportedTypeOnPolymorphicTerminalErrorMessage()
        {
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.UnsupportedTypeOnPolymorphicTerminal);
        }

        /// <summary>
        /// Add the type not comparable error message to the specified input terminal.
        /// </summary>
        /// <param name="inputTerminal">The input terminal to report the error on.</param>
        /// <param name="type">The invalid type connected to the terminal.</param>
        public static void AddTypeNotComparableErrorOnTerminal(Terminal inputTerminal, ValriTor type)
        {
            // An existing InputNotComparable message on the terminal is reused, so repeated calls
            // add more "Type" attributes to that one message instead of creating a second one.
            // Only the first match is taken.
            DfirMessage errorMsg = (from DfirMessage message in DfirMessageHelper.GetDfirMessages(inputTerminal)
                                    where message.Descriptor == AllModelsOfComputationErrorMessages.InputNotComparable
                                    select message).FirstOrDefault();
            // A new message is created only when the terminal has no InputNotComparable message
            // yet.
            if (errorMsg == null)
            {
                errorMsg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.InputNotComparable);
            }

            // The type is added before the message is set again, so a reused message carries every
            // type reported so far.
            errorMsg.AddAttribute("Type", type);
            DfirMessageHelper.SetDfirMessage(inputTerminal, errorMsg);
        }

        /// <summary>
        /// Add fixed point error attributes in the specified input terminal.
        /// </summary>
        /// <param name="errorMessageInfo">The error message context</param>
        /// <param name="inputTerminal">The input terminal to report the error on.</param>
        public static void AddFixedPointErrorOnTerminal(ISimpleMessageInfo errorMessageInfo, Terminal inputTerminal)
        {
            DfirMessage message = CreateFixedPointErrorMessage(errorMessageInfo);
            DfirMessageHelper.SetDfirMessage(inputTerminal, message);
        }

        /// <summary>
        /// Create the fixed point dfir message using the error context and the severity to set.
        /// </summary>
        /// <param name="errorMessageInfo">The error message context</param>
        /// <returns>The generated fixed point DFIR message</returns>
        private static DfirMessage CreateFixedPointErrorMessage(ISimpleMessageInfo errorMessageInfo)
        {
            // Semantic is the fallback category for every fixed-point descriptor not listed below.
            string errorCategoryString = BuiltInMessageCategory.Semantic;

            // These input-shape violations (word lengths, signedness, fractional parts, clusters,
            // complex) break the wire. Any descriptor not listed here stays Semantic.
            if (errorMessageInfo.Descriptor == FixedPointCommonErrorMessage.MaximumWordLengthExceededOnInput ||
                errorMessageInfo.Descriptor == FixedPointCommonErrorMessage.MinimumWordLengthNotReached ||
                errorMessageInfo.Descriptor == FixedPointCommonErrorMessage.IntegerWordLengthExceededOnInput ||
                errorMessageInfo.Descriptor == FixedPointCommonErrorMessage.FixedPointFractionalNotAllowed ||
                errorMessageInfo.Descriptor == FixedPointCommonErrorMessage.InputShouldBeUnsigned ||
                errorMessageInfo.Descriptor == FixedPointCommonErrorMessage.FixedPointInClusterNotAllowed ||
                errorMessageInfo.Descriptor == FixedPointCommonErrorMessage.ComplexFixedPointNotAllowed)
            {
                errorCategoryString = BuiltInMessageCategory.WireBreaking;
            }

            // The severity is taken from errorMessageInfo, not fixed here, so fixed-point issues
            // can be warnings as well as errors.
            DfirMessage errorMessage = new DfirMessage(
                errorMessageInfo.Severity,
                errorCategoryString,
                errorMessageInfo.Descriptor);

            // Attributes are copied in the order the message info enumerates them, with their
            // names and values unchanged.
            foreach (Tuple<string, object> attribute in errorMessageInfo.Attributes)
            {
                errorMessage.AddAttribute(attribute.Item1, attribute.Item2);
            }

            return errorMessage;
        }

        #region Cycle Placement

        /// <summary>
        /// Set the error on nodes in a cycle
        /// </summary>
        public static readonly DfirMessage MemberOfCycle = new DfirMessage(
            MessageSeverity.Error, SemanticAnalysisMessageCategories.Cycle, AllModelsOfComputationErrorMessages.MemberOfCycle);

        #endregion

        #region IO Resolution

        /// <summary>
        /// Set this error on required unconnected terminals (inputs). These terminals need a wire in order to use the <see cref="Block"/>.
        /// </summary>
        public static readonly DfirMessage RequiredTerminalUnconnected = new DfirMessage(
            MessageSeverity.Error, SemanticAnalysisMessageCategories.Connection, AllModelsOfComputationErrorMessages.RequiredTerminalUnconnected);

        #endregion

        #region Type Resolution
        
        /// <summary>
        /// Set this error when an incoming fixed point type conflicts with the terminal's supported types (after it has tried to resolve polymorphism).
        /// </summary>
        public static readonly DfirMessage FixedPointTypeConflict = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.PolymorphicTypeConflictFixedPoint);
        #endregion

        /// <summary>
        /// Indicates that a plugin node has a bad terminal name / type.
        /// </summary>
        public static readonly DfirMessage PluginNodeTerminalBad = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PluginNodeTerminalBad);

        /// <summary>
        /// Set this error when a Void type is not supported.
        /// </summary>
        public static readonly DfirMessage VoidTypeTerminal = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.VoidTypeTerminal);

        /// <summary>
        /// Type Conflict Enumeration Message
        /// </summary>
        public static readonly DfirMessage EnumerationConflict = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.EnumerationConflict);
    }
}
