using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// This class contains messages that are displayed to users about structure-specific information.
    /// </summary>
    public static class StructureSpecificUserMessages
    {
        #region WhileLoop

        /// <summary>
        /// Message to represent infinite while loops.
        /// </summary>
        public static readonly DfirMessage NoLoopLimit = new DfirMessage(
            MessageSeverity.Error, SemanticAnalysisMessageCategories.Connection, AllModelsOfComputationErrorMessages.NoLoopLimit);

        #endregion

        #region Case

        /// <summary>
        /// Indicates that a range is found that does not match the type of the selector.
        /// </summary>
        public static readonly DfirMessage RangeCaseSelectorTypeMismatch = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.RangeCaseSelectorTypeMismatch);

        /// <summary>
        /// Indicates that parts of the incoming data are claimed by multiple diagrams.
        /// </summary>
        public static readonly DfirMessage CaseRangeOverlap = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CaseRangeOverlap);

        /// <summary>
        /// Indicates that the structure has no default diagram, but not all of the their possible selector values
        /// are handled in the specified case diagrams.
        /// </summary>
        public static readonly DfirMessage CaseMissingRangeValueAndNoDefaultDiagram = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CaseMissingRangeValueAndNoDefaultDiagram);

        /// <summary>
        /// Indicates that at least one diagram has no valid range inputs.
        /// </summary>
        public static readonly DfirMessage CaseWithNoRange = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CaseWithNoRange);

        /// <summary>
        /// The Case structure needs at least one diagram.
        /// </summary>
        public static readonly DfirMessage CaseMissingNecessaryDiagrams = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CaseMissingNecessaryDiagrams);

        #endregion

        #region Disable Structure

        /// <summary>
        /// If at least one of the boolean conditions is true, the structure activates the associated
        /// frame, allowing data to flow in and out of the selected frame, and does not evaluate
        /// the boolean conditions of the succeeding cases.
        /// Otherwise, activates the Default frame, if it exists; otherwise, the structure does
        /// not activate any frames when all specified Boolean conditions are false and no default case exists.
        /// </summary>
        public static readonly DfirMessage DisableIdenticalExpression = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DisableIdenticalExpression);

        /// <summary>
        /// If at least one of the boolean conditions is true, the structure activates the first associated
        /// frame encountered, allowing data to flow in and out of the selected frame. The structure does
        /// not evaluate the boolean conditions of the succeeding cases.
        /// </summary>
        public static readonly DfirMessage DisableMultipleTrueConditions = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DisableMultipleTrueConditions);

        /// <summary>
        /// Message to indicate that the selected frame is not defined and there is no default frame defined.
        /// </summary>
        public static readonly DfirMessage DisableMissingActiveFrameAndNoDefault = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DisableMissingActiveFrameAndNoDefault);

        /// <summary>
        /// Message to indicate that the selected frame is not defined.
        /// </summary>
        public static readonly DfirMessage DisableMissingActiveFrame = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DisableMissingActiveFrame);

        /// <summary>
        /// Indicates that a condition has a DFIR expression that the compiler is unable to map to a frame or condition.
        /// </summary>
        public static readonly DfirMessage DisableInvalidExpression = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DisableStructureInvalidExpression);

        /// <summary>
        /// Indicates that a conditional disable structure does not define a default diagram
        /// and the incoming data is not the whole set of allowed values.
        /// </summary>
        public static readonly DfirMessage ConditionalDisableNoDefault = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.ConditionalDisableNoDefault);

        #endregion

        #region Event Structure

        /// <summary>
        /// Indicates that an event specified on an event diagram is not valid. 
        /// </summary>
        public static readonly DfirMessage EventStructureInvalidDynamicEvent = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EventStructureInvalidDynamicEvent);

        /// <summary>
        /// The event structure needs at least one event diagram.
        /// </summary>
        public static readonly DfirMessage EventStructureNoEventForDiagram = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EventStructureNoEventForDiagram);

        /// <summary>
        /// Indicates the connected event is not of the expected type. 
        /// </summary>
        public static readonly DfirMessage EventStructureInvalidSourceEvent = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EventStructureInvalidSourceEvent);

        /// <summary>
        /// Indicates that two event diagrams handle the same event.
        /// </summary>
        public static readonly DfirMessage EventStructureDuplicateEventHandlers = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EventStructureDuplicateEventHandlers);

        /// <summary>
        /// Indicates that an event diagram handles both filterable and non-filterable events. 
        /// </summary>
        public static readonly DfirMessage EventStructureCaseWithFilterableAndNonFilterableEvents = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EventStructureCaseWithFilterableAndNonFilterableEvents);

        /// <summary>
        /// Indicates that a diagram no longer handles all of the events it handled previously.
        /// </summary>
        public static readonly DfirMessage EventStructureCaseWithIncompatibleFilterableEvents = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EventStructureCaseWithIncompatibleFilterableEvents);

        /// <summary>
        /// Indicates that a diagram is configured for an control that isn't placed on the panel. 
        /// </summary>
        public static readonly DfirMessage EventStructureCaseConfiguredForUnplacedItemsControl = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.EventStructureCaseConfiguredForUnplacedControl);
        #endregion
    }
}
