using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.Dfir;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Message Provider for Array Node and its related messages.
    /// </summary>
    public static class ArrayNodeSpecificUserMessages
    {
        /// <summary>
        /// Indicates that there is a problem with the Array
        /// </summary>
        public static readonly DfirMessage UnconfiguredArray =
          new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.UnconfiguredArrayControlType);

        /// <summary>
        /// Represents invalid wire to index terminal of array node
        /// </summary>
        public static readonly DfirMessage InvalidIndexWired =
          new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Connection, AllModelsOfComputationErrorMessages.InvalidIndexWired);

        /// <summary>
        /// Represents more than one wires on index terminal 
        /// </summary>
        public static readonly DfirMessage MoreThanOneIndexIsWired =
          new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Connection, AllModelsOfComputationErrorMessages.OnlyOneIndexWireable);

        /// <summary>
        /// Message Provider for Array Value and Type Mismatch Message
        /// </summary>
        public static readonly DfirMessage ArrayTypeAndValueMismatch =
          new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Connection, AllModelsOfComputationErrorMessages.ArrayTypeAndValueMismatch);

        /// <summary>
        /// Message Provider for an input array terminal that exceeds the maximum number of dimensions
        /// </summary>
        public static readonly DfirMessage InputArrayTerminalExceededMaximumDimensions =
          new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.InputArrayTerminalExceededMaximumDimensions);
    }
}
