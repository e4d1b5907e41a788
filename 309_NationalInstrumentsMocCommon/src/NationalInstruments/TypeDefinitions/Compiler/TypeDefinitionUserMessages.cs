using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Messages that are specific to type definition uses.
    /// </summary>
    public static class TypeDefinitionUserMessages
    {
        #region Constant strings used for message descriptors
        /// <summary>
        /// Attribute key shared by both control-targeted factory methods below, so consumers can
        /// read the offending control from either message under one name.
        /// </summary>
        internal const string ControlIdentifierAttributeName = "ControlIdentifier";
        #endregion

        #region Pseudo messages

        /// <summary>
        /// DfirMessage indicating that type definition could not be updated for the specified control.
        /// </summary>
        public static readonly DfirMessage TypeDefinitionUpdateRejectedByLiteralToPreserveValues =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.TypeDefinitionUpdateRejectedByLiteralToPreserveValues);

        /// <summary>
        /// DfirMessage indicating that control hierarchy is no longer valid within a control.
        /// </summary>
        public static readonly DfirMessage TypeDefinitionUpdateRejectedByLiteralToMaintainValidControlHierarchy =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.TypeDefinitionUpdateRejectedByLiteralToMaintainValidControlHierarchy);

        /// <summary>
        /// DfirMessage indicating that type definition cannot be used to build
        /// since it has export event notifications deferred.
        /// </summary>
        public static readonly DfirMessage TypeDefinitionDeferringExportsChangedNotifications =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.TypeDefinitionDeferringExportsChangedNotifications);


        /// <summary>
        /// DfirMessage indicating that class cannot be used to build
        /// since it has export event notifications deferred.
        /// </summary>
        public static readonly DfirMessage ClassDeferringExportsChangedNotifications =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.ClassDeferringExportsChangedNotifications);

        /// <summary>
        /// DfirMessage indicating that a method parameter name does not match the parameter name of the base method.
        /// </summary>
        public static DfirMessage CreateMemberParameterNameErrorMessage(string currentMethodParameterName, string baseMethodParameterName, MessageDescriptor errorDescriptor)
        {
            // Severity and category are fixed here; only the descriptor varies, so one factory
            // serves every parameter-name mismatch rule the caller chooses to report.
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, errorDescriptor);
            // Attribute keys are literal strings, so any message template or consumer reading them
            // must use the same spelling.
            message.AddAttribute("CurrentMethodParameterName", currentMethodParameterName);
            message.AddAttribute("BaseMethodParameterName", baseMethodParameterName);
            return message;
        }

        /// <summary>
        /// DfirMessage indicating that a control definition update was rejected for the specified control
        /// to keep its control hierarchy valid.
        /// </summary>
        public static DfirMessage CreateControlDefinitionUpdateRejectedToMaintainValidControlHierarchyMessage(ContentId controlIdentifier)
        {
            // Builds a fresh message per call because each carries its own control identifier; a
            // shared static instance could not hold per-control data.
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.ControlDefinitionUpdateRejectedToMaintainValidControlHierarchy);
            // The third argument is false here and in the factory below; both control messages
            // pass the identifier the same way, so keep them consistent if one changes.
            message.AddAttribute(ControlIdentifierAttributeName, controlIdentifier, false);
            return message;
        }

        /// <summary>
        /// DfirMessage indicating that a type definition update was rejected by the specified control to preserve its values.
        /// </summary>
        public static DfirMessage CreateTypeDefinitionUpdateRejectedByControlToPreserveValues(ContentId controlIdentifier)
        {
            // Same shape as the hierarchy message above but with the preserve-values descriptor;
            // both attach the control under ControlIdentifierAttributeName.
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.TypeDefinitionUpdateRejectedByControlToPreserveValues);
            message.AddAttribute(ControlIdentifierAttributeName, controlIdentifier, false);
            return message;
        }

        #endregion

        #region Semantic Errors

        /// <summary>
        /// DfirMessage indicating that there are mismatched accessor types.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyWithMismatchedAccessorTypes =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.InvalidPropertyWithMismatchedAccessorTypes);

        /// <summary>
        /// DfirMessage indicating that there is a void data type defining the element.
        /// </summary>
        public static readonly DfirMessage VoidType =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.TypeDefinitionCannotBeVoid);

        /// <summary>
        /// DfirMessage indicating that there are an invalid number of root controls.
        /// </summary>
        public static readonly DfirMessage InvalidRootControlCount =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidRootControlCountInTypeDefinition);

        /// <summary>
        /// DfirMessage indicating that there are no root controls.
        /// </summary>
        public static readonly DfirMessage ZeroRootControls =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.ZeroRootControlsInTypeDefinition);

        /// <summary>
        /// DfirMessage indicating that the control definition has a dependency on a top level type definition.
        /// </summary>
        public static readonly DfirMessage ControlDefinitionHasTopLevelTypeDefinitionDependency =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.ControlDefinitionHasTopLevelTypeDefinitionDependency);

        /// <summary>
        /// DfirMessage indicating that the control definition as an unsupported top level type.
        /// </summary>
        public static readonly DfirMessage UnsupportedTopLevelType =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.ControlDefinitionHasUnsupportedTypeAsTopLevelControl);

        /// <summary>
        /// DfirMessage indicating a property accessor exists but the matching accessor is missing on disk.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyAccessorMissingFromDisk =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyAccessorMissingFromDisk);

        /// <summary>
        /// DfirMessage indicating a property dataitem has been placed inside a class.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyAccessorClassPlacement =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyAccessorClassPlacement);

        /// <summary>
        /// DfirMessage indicating a property dataitem has been placed inside an element that reports errors.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyAccessorErrorPlacement =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyAccessorErrorPlacement);

        /// <summary>
        /// DfirMessage indicating a property dataitem has an invalid read/write cardinality when analyzed
        /// for a vi as interface model.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyAccessorReadWriteCardinality =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyAccessorReadWriteCardinality);

        /// <summary>
        /// DfirMessage indicating a property dataitem has an invalid instance output dispatch setting.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyAccessorInstanceOutputDispatchSetting =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyAccessorInstanceOutputDispatchSetting);

        /// <summary>
        /// DfirMessage indicating a property dataitem has an invalid thralling setting.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyAccessorThralling =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyAccessorThralling);

        /// <summary>
        /// DfirMessage indicating a property dataitem does not have any accessors.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyWithNoAccessors =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyWithNoAccessors);

        /// <summary>
        /// DfirMessage indicating a property dataitem does has reads and writes with mixed moc types.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyWithMixedAccessorMocs =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyWithMixedAccessorMocs);

        /// <summary>
        /// DfirMessage indicating a property dataitem has multiple getters.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyWithMultipleGetters =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyWithMultipleGetters);

        /// <summary>
        /// DfirMessage indicating a property dataitem has multiple setters.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyWithMultipleSetters =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyWithMultipleSetters);

        /// <summary>
        /// DfirMessage indicating a the name of the property accessor does not match the name of the accessor owner.
        /// </summary>
        public static readonly DfirMessage InvalidPropertyAccessorDoesNotMatchAncestorName =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPropertyAccessorDoesNotMatchAncestorName);

        /// <summary>
        /// DfirMessage indicating a buffered data item variable has been placed improperly.
        /// </summary>
        public static readonly DfirMessage InvalidBufferedDataItem =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidBufferedDataItem);


        /// <summary>
        /// DfirMessage indicating that an element of a fixed point type fails to validate because the "Maximum Word Length" field is not sufficient.
        /// </summary>
        public static DfirMessage CreateFixedPointTypeExceededMaximumWordLengthMessage(ValriTor type)
        {
            // Reported under the Semantic category, unlike the DfirBuild pseudo messages above.
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.FixedPointTypeExceededMaximumWordLengthInTypeDefinition);
            // Names only the first over-length fixed point type found within the given type, so a
            // type with several offenders yields one message that names a single one.
            message.AddAttribute(LocalizedStrings.TypeDefinitionUserMessages_FixedPointType, type.GetFirstOverLengthFixedPointType());
            // The reported limit is fixed at 64 and does not depend on the type passed in;
            // changing the limit means changing it here.
            const int fpgaMaximumWordLength = 64;
            // Both attribute keys are localized strings, so their text varies with the UI
            // language, unlike the literal keys used by the other factories.
            message.AddAttribute(LocalizedStrings.TypeDefinitionUserMessages_MaximumWordLength, fpgaMaximumWordLength);
            return message;
        }

        /// <summary>
        /// DfirMessage indicating that a control definition element does not contain a value for a required data item override.
        /// </summary>
        public static DfirMessage CreateMissingOverrideMessage(string missingOverride)
        {
            // A new message per call so each missing override is reported with its own name.
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.MissingRequiredOverride);
            message.AddAttribute("MissingOverride", missingOverride);
            return message;
        }

        /// <summary>
        /// DfirMessage indicating that type definition references itself forming a loop.
        /// </summary>
        public static DfirMessage CreateTypeDefinitionCannotBeRecursiveMessage(string transformCategory)
        {
            // The category comes from the caller rather than a built-in category, so the same
            // error can be reported by whichever transform detects the loop.
            return new DfirMessage(MessageSeverity.Error, transformCategory, AllModelsOfComputationErrorMessages.TypeDefinitionCannotBeRecursive);
        }

        /// <summary>
        /// DfirMessage indicating that type definition decorations are being dropped
        /// </summary>
        public static DfirMessage CreateDecorationsWillNotBePlacedWithTypeDefinitionMessage(string transformCategory)
        {
            // The only Information severity in this file; it reports dropped decorations without
            // failing the build.
            return new DfirMessage(MessageSeverity.Information, transformCategory, AllModelsOfComputationErrorMessages.DecorationsWillNotBePlacedWithTypeDefinitions);
        }

        /// <summary>
        /// DfirMessage indicating that base type must be a class type.
        /// </summary>
        public static DfirMessage CreateBaseTypeMustBeClassMessage(string transformCategory)
        {
            // Caller supplies the category, as with the other transform-reported messages in this
            // region.
            return new DfirMessage(MessageSeverity.Error, transformCategory, AllModelsOfComputationErrorMessages.BaseTypeMustBeClass);
        }

        /// <summary>
        /// DfirMessage indicating that base type definition is invalid because it forms a hierarchy loop.
        /// </summary>
        public static DfirMessage CreateBaseTypeFormsCyclicHierarchyMessage(string transformCategory)
        {
            // Cycle detection lives with the caller; this only packages the error under the
            // supplied category.
            return new DfirMessage(MessageSeverity.Error, transformCategory, AllModelsOfComputationErrorMessages.BaseTypeFormsCyclicHierarchy);
        }

        #endregion

        #region Warnings

        /// <summary>
        /// Gets a message indicating that a restricted reference was used in a VI, Class, or Library.
        /// </summary>
        public static readonly DfirMessage RestrictedReference =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.TypeDefinitionRestrictedReference);

        #endregion
    }
}
