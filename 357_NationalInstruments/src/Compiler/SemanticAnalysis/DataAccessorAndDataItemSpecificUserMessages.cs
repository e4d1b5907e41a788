using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// The messages semantic analysis reports on data items (a panel's controls and indicators, a graph's parameters)
    /// and the data accessors (terminals) bound to them.
    /// </summary>
    public static class DataAccessorAndDataItemSpecificUserMessages
    {
        /// <summary>A data accessor bound to no data item.</summary>
        public static readonly DfirMessage NoDataItemForAccessor =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DataAccessorHasNoBinding);

        /// <summary>An unwired control's terminal.</summary>
        public static readonly DfirMessage UnwiredControlWarning =
            new DfirMessage(MessageSeverity.Warning, SemanticAnalysisMessageCategories.Connection, AllModelsOfComputationErrorMessages.ControlIsUnwired);

        /// <summary>An unwired indicator's terminal.</summary>
        public static readonly DfirMessage UnwiredIndicatorWarning =
            new DfirMessage(MessageSeverity.Warning, SemanticAnalysisMessageCategories.Connection, AllModelsOfComputationErrorMessages.IndicatorIsUnwired);

        /// <summary>A latched Boolean's data item bound to other properties too.</summary>
        public static readonly DfirMessage TooManyBindingsOnLatchedDataItem =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.LatchedBooleanCannotBindOtherProperties);

        /// <summary>A latched Boolean's data item with more than one terminal.</summary>
        public static readonly DfirMessage TooManyDataAccessorsOnLatchedDataItem =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.OnlyOneTerminalPerLatchedBoolean);

        /// <summary>A latched Boolean's data item on the connector pane.</summary>
        public static readonly DfirMessage LatchedDataItemCannotBeOnTheConnectorPane =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.LatchedBooleanCannotBeOnConPane);

        /// <summary>A terminal the connector pane doesn't support.</summary>
        public static readonly DfirMessage UnsupportedTerminalOnConnectorPane =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.UnsupportedTerminalOnConnectorPane);

        /// <summary>A control the target doesn't support.</summary>
        public static readonly DfirMessage UnsupportedControl =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.UnsupportedControl);

        /// <summary>An indicator the target doesn't support.</summary>
        public static readonly DfirMessage UnsupportedIndicator =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.UnsupportedIndicator);

        /// <summary>A data item whose type is void.</summary>
        public static readonly DfirMessage VoidTypeDataItem =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.VoidTypeDataItem);

        /// <summary>A dynamic dispatch graph with more than one dynamic dispatch input.</summary>
        public static readonly DfirMessage DynamicDispatchOnlyOneInput =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicDispatchOnlyOneInput);

        /// <summary>A dynamic dispatch graph that keeps state between calls.</summary>
        public static readonly DfirMessage DynamicDispatchCannotBeStateful =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicDispatchCannotBeStateful);

        /// <summary>A dynamic dispatch data item outside a class.</summary>
        public static readonly DfirMessage DynamicDispatchMustBeClassMember =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicDispatchMustBeClassMember);

        /// <summary>A dynamic dispatch data item of another type than its class.</summary>
        public static readonly DfirMessage DynamicDispatchDataItemMustMatchClassType =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicDispatchMustMatchClass);

        /// <summary>A dynamic dispatch output not thralled to the dynamic dispatch input.</summary>
        public static readonly DfirMessage DynamicDispatchOutputMustThrallToDynamicDispatchInput =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicDispatchOutputMustThrallToDynamicDispatchInput);

        /// <summary>A dynamically called graph with more parameters than a dynamic call passes.</summary>
        public static readonly DfirMessage DynamicCallVIHasTooManyParameters =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicCallVIHasTooManyParameters);

        /// <summary>A private dynamic dispatch graph.</summary>
        public static readonly DfirMessage DynamicDispatchVICannotBePrivate =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicDispatchVICannotBePrivate);

        /// <summary>A community-scoped dynamic dispatch graph.</summary>
        public static readonly DfirMessage DynamicDispatchVICannotBeCommunity =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DynamicDispatchVICannotBeCommunity);

        /// <summary>An override without a dynamic dispatch terminal.</summary>
        public static readonly DfirMessage OverrideWithNoDynamicDispatchTerminal =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.OverrideWithNoDynamicDispatchTerminal);

        /// <summary>
        /// Creates the message of a data item bound to a property that no longer exists or has no accessor for the
        /// binding's mode.
        /// </summary>
        /// <param name="controlName">The control's name.</param>
        /// <param name="propertyName">The property's name.</param>
        /// <returns>The message.</returns>
        public static DfirMessage CreateInvalidControlPropertyBoundToDataItemUserMessage(QualifiedName controlName, string propertyName)
        {
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DataItemBoundToInvalidProperty);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.ControlName, controlName);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.PropertyName, propertyName);
            return message;
        }

        /// <summary>
        /// Creates the message of a data item whose type a bound property rejects.
        /// </summary>
        /// <param name="controlName">The control's name.</param>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="type">The data item's type.</param>
        /// <param name="isBuffered">Whether the data item is buffered.</param>
        /// <returns>The message.</returns>
        public static DfirMessage CreatePropertyConflictsWithDataItemTypeUserMessage(QualifiedName controlName, string propertyName, ValriTor type, bool isBuffered)
        {
            var message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.WireBreaking,
                isBuffered ? AllModelsOfComputationErrorMessages.PropertyRejectsTypeBuffered : AllModelsOfComputationErrorMessages.PropertyRejectsTypeUnbuffered);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.ControlName, controlName);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.PropertyName, propertyName);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.Type, type);
            return message;
        }

        /// <summary>
        /// Creates the message of a property whose entangled properties, updated in turn, come back to it.
        /// </summary>
        /// <param name="controlName">The control's name.</param>
        /// <param name="propertyName">The property's name.</param>
        /// <returns>The message.</returns>
        public static DfirMessage CreateCycleOfEntangledPropertiesDataItemUserMessage(QualifiedName controlName, string propertyName)
        {
            var message = new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Cycle, AllModelsOfComputationErrorMessages.DataItemPropertyFormsInvalidCycle);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.ControlName, controlName);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.PropertyName, propertyName);
            return message;
        }

        /// <summary>
        /// Creates the message of a data item whose type an entangled property of its control can't take.
        /// </summary>
        /// <param name="controlName">The control's name.</param>
        /// <param name="propertyName">The entangled property's name.</param>
        /// <param name="propertyType">The type the property would take.</param>
        /// <returns>The message.</returns>
        public static DfirMessage CreateEntangledPropertyDataItemConflictUserMessage(QualifiedName controlName, string propertyName, ValriTor propertyType)
        {
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.PropertyChangingTypeError);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.ControlName, controlName);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.PropertyName, propertyName);
            message.AddAttribute(AllModelsOfComputationAttributeTitles.PropertyType, propertyType);
            return message;
        }
    }
}
