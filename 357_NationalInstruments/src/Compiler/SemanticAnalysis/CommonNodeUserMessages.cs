using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.ErrorStrings;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Contains a set user messages that will be used across many blocks.
    /// </summary>
    public static class CommonNodeUserMessages
    {
        /// <summary>
        /// Create an error report when a fixed point type exceeds the maximum word length.
        /// </summary>
        /// <param name="outputType">The output type</param>
        /// <param name="maximumWordLength">The maximum word length</param>
        public static DfirMessage CreateFixedPointTypeExceededMaximumWordLengthMessage(ValriTor outputType,
                                                                                             int maximumWordLength)
        {
            // Each call builds a new message so the specific type and the word length limit can be
            // attached as attributes.
            DfirMessage message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.FixedPointTypeExceededMaximumWordLength);
            message.AddAttribute("Type", outputType);
            message.AddAttribute("Maximum Word Length", maximumWordLength);
            return message;
        }

        /// <summary>
        /// Create an error report when a fixed point type exceeds the max data range.
        /// </summary>
        /// <param name="outputType">The invalid output type</param>
        /// <param name="coercedType">The coerced type</param>
        public static DfirMessage CreateFixedPointExceededDynamicRangeMessage(ValriTor outputType,
                                                                                    ValriTor coercedType)
        {
            // This message uses the WireBreaking category, unlike the other fixed point messages
            // here, which use Semantic.
            DfirMessage message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.WireBreaking,
                AllModelsOfComputationErrorMessages.FixedPointExceededDynamicRange);
            message.AddAttribute("Invalid Type", outputType);
            message.AddAttribute("Coerced Type", coercedType);
            return message;
        }

        /// <summary>
        /// Create an error report when the computed type for a node still exceeds the
        /// max word length of the target after rounding.  This does not introduce a wire breaking issue
        /// because we rounded as much as possible currently
        /// </summary>
        /// <param name="computedType">The computed type still is out of the wordlength of the target</param>
        /// <param name="maximumWordLength">The maximum allowable word length</param>
        public static DfirMessage CreateInternalFixedPointTypeExceededTargetMaximumWordLengthMessage(ValriTor computedType,
                                                                                                          int maximumWordLength)
        {
            // Like the other internal fixed point messages, this reports a type the compiler
            // computed, not one the user wrote.
            DfirMessage message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.InternalFixedPointTypeExceededTargetMaximumWordLength);
            message.AddAttribute("Computed Type", computedType);
            message.AddAttribute("Maximum Word Length", maximumWordLength);
            return message;
        }

        /// <summary>
        /// Create an error report when the computed word length still exceeds the hardware max.
        /// </summary>
        /// <param name="computedType">The computed type still is out of the wordlength of the hardware</param>
        public static DfirMessage CreateInternalFixedPointTypeExceededMaximumInputWordLengthMessage(ValriTor computedType)
        {
            // No limit is attached as an attribute, so the message carries only the computed type.
            DfirMessage message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.InternalFixedPointTypeExceededMaximumInputWordLength);
            message.AddAttribute("Computed Type", computedType);
            return message;
        }

        /// <summary>
        /// user message when the computed type exceeds the hardware maximum accuulator size.
        /// </summary>
        /// <param name="computedType">The computed type</param>
        /// <param name="maximumAccumulatorSize">The maximum accumulator size</param>
        public static DfirMessage CreateInternalFixedPointTypeExceededMaximumAccumulatorSizeMessage(ValriTor computedType, int maximumAccumulatorSize)
        {
            // This message is a Warning, unlike the other fixed point messages here, which are
            // errors.
            DfirMessage message = new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.InternalFixedPointTypeExceededMaximumAccumulatorSize);
            // The attribute keys here contain no spaces, unlike those in most other messages in
            // this class.
            message.AddAttribute("ComputedType", computedType);
            message.AddAttribute("MaximumAccumulatorSize", maximumAccumulatorSize);
            return message;
        }

        /// <summary>
        /// An error report for when a feedback node has effectively diverging types
        /// because the wordlength is growing as a result of cycle feedback.
        /// </summary>
        /// <param name="outputType">The output type of the node</param>
        /// <param name="maximumWordLength">The maximum word length allowed</param>
        public static DfirMessage CreateFixedPointCyclicTypeGrowthMessage(ValriTor outputType,
                                                                                         int maximumWordLength)
        {
            // This reports word length that keeps growing around a feedback cycle, so the output
            // type cannot settle on a fixed width.
            DfirMessage message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.FixedPointCyclicTypeGrowth);
            message.AddAttribute("Type", outputType);
            message.AddAttribute("MaximumWordLength", maximumWordLength);
            return message;
        }

        /// <summary>
        /// User message for types exceeding the maximum complexity
        /// </summary>
        /// <param name="computedComplexity">The computed complexity of the type</param>
        /// <param name="maximumClusterComplexity">The maximum cluster complexity</param>
        public static DfirMessage CreateTypesExceedsMaximumClusterComplexityMessage(int computedComplexity,
                                                                                          int maximumClusterComplexity)
        {
            DfirMessage message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.TypeExceedsMaximumClusterComplexity);
            message.AddAttribute("Computed Cluster Complexity", computedComplexity);
            message.AddAttribute("Maximum Cluster Complexity", maximumClusterComplexity);
            return message;
        }

        /// <summary>
        /// User message for failing to resolve type dependencies
        /// </summary>
        public static DfirMessage CreateFailedToResolveTypeDependencyMessage(string transformCategory, QualifiedName typeName)
        {
            // The category is supplied by the caller, not fixed here, so the message is filed
            // under whichever transform failed to resolve the type dependency.
            DfirMessage message = new DfirMessage(MessageSeverity.Error, transformCategory, AllModelsOfComputationErrorMessages.FailedToResolveTypeDependencies);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.Name, typeName);
            return message;
        }

        /// <summary>
        /// User message used when a node is a member of a dataflow cycle.
        /// </summary>
        public static readonly DfirMessage MemberOfDataCycle =
            new DfirMessage(
                MessageSeverity.Error,
                SemanticAnalysisMessageCategories.Cycle,
                AllModelsOfComputationErrorMessages.CycleDetected);

        /// <summary>
        /// User message used for direction problems on a node.
        /// </summary>
        public static readonly DfirMessage UnexpectedDirectionProblem =
            new DfirMessage(
                MessageSeverity.Error,
                SemanticAnalysisMessageCategories.Direction,
                AllModelsOfComputationErrorMessages.DirectionProblemOnNode);

        /// <summary>
        /// User message used for nodes that are not support by the compiler.
        /// </summary>
        public static readonly DfirMessage UnsupportedNode =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.NodeUnsupportedByCompiler);

        /// <summary>
        /// User message used for nodes that are not supported by the compiler with inline into caller.
        /// </summary>
        public static readonly DfirMessage IncompatibleNodeWithInlineIntoCaller =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.NodeIncompatibleWithInlineIntoCaller);

        /// <summary>
        /// User message to describe express data cycles.
        /// </summary>
        public static readonly DfirMessage MemberOfExpressDataCycle =
            new DfirMessage(
                MessageSeverity.Error,
                SemanticAnalysisMessageCategories.Cycle,
                AllModelsOfComputationErrorMessages.ExpressCycleDetected);

        /// <summary>
        /// User message used when a class input does not originate at a dyanmic control..
        /// </summary>
        public static readonly DfirMessage ClassInputDoesNotOriginateAtDynamicControl =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.OneClassInputDoesNotOriginateAtDynamicControl);

        /// <summary>
        /// User message used for node type cast incompatibility.
        /// </summary>
        public static readonly DfirMessage CannotCastToDifferentTypedReference =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.WireBreaking,
                AllModelsOfComputationErrorMessages.CannotCastToDifferentTypedReference);
    }
}
