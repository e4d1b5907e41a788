/*
 * Collects the string ids that conversion messages are identified by, as constants in a static
 * class with no state and no methods. In most entries the text equals the field's name, but a few
 * differ in wording or casing, and the text, not the field name, is the id. Each value is const,
 * so the compiler copies it into every assembly that reads it. A changed text therefore reaches
 * other assemblies only once they are rebuilt, and renaming a field without changing its text
 * leaves the id unchanged.
 */
using Microsoft.Win32;
using System;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Being static, the class has no instances, and all of its members are const. Reading an id
    /// therefore never runs a type initializer and needs no setup order.
    /// </summary>
    public static class ConversionMessageId
    {
        /// <summary>
        /// Conversion Tool messages id's.
        /// </summary>
        public const string AggregateOperationMayBeUnsupported = "AggregateOperationMayBeUnsupported";
        /// <summary>
        /// Only the entry above carries an XML summary; every other entry has the same shape, a
        /// string constant whose text is the id. Declaration order means nothing to the compiler,
        /// and the list is not strictly alphabetical, so a new id can go anywhere.
        /// </summary>
        public const string AmbiguousQualifiedNames = "AmbiguousQualifiedNames";
        public const string AmbiguousTypeDefinitionNameNotSupported = "AmbiguousTypeDefinitionNameNotSupported";
        public const string AmbiguousTypeDefinitionNameUsageDisconnected = "AmbiguousTypeDefinitionNameUsageDisconnected";
        public const string ArrayToClusterNamingChanged = "ArrayToClusterNamingChanged";
        public const string AssertStructuralTypeMatchNotSupported = "AssertStructuralTypeMatchNotSupported";
        public const string AttachedFreeLabelsNotSupported = "AttachedFreeLabelsNotSupported";
        public const string AutoAdaptOutputForFixedPointDisabled = "AutoAdaptOutputForFixedPointDisabled";
        public const string BlockDiagramAddedToVI = "BlockDiagramAddedToVI";
        public const string BooleanMechanicalActionLatchUntilReleasedNotSupported = "BooleanMechanicalActionLatchUntilReleasedNotSupported";
        public const string ByteArrayToStringChanged = "ByteArrayToStringChanged";
        /// <summary>
        /// The compiler does not require const values to be distinct, and the texts in this list
        /// are all different only because each was chosen so. A new id in this group or any other
        /// must not reuse an existing string, or two messages would carry the same id.
        /// </summary>
        public const string CallByReferenceInTimedLoopNotSupported = "CallByReferenceInTimedLoopNotSupported";
        public const string CallByReferenceStaticConfigurationNotSupported = "CallByReferenceStaticConfigurationNotSupported";
        public const string CallByReferenceConfiguredVINotFound = "CallByReferenceConfiguredVINotFound";
        public const string CallByReferenceConfiguredVINotSupported = "CallByReferenceConfiguredVINotSupported";
        public const string CallByReferenceConfiguredVIInRemovedAPI = "CallByReferenceConfiguredVIInRemovedAPI";
        public const string CallByReferenceConfiguredPrivateVINotSupported = "CallByReferenceConfiguredPrivateVINotSupported";
        public const string CallLibraryNodeParameterAdaptToTypeNotSupported = "CallLibraryNodeParameterAdaptToTypeNotSupported";
        public const string CallLibraryNodeCallingConventionNotSupported = "CallLibraryNodeCallingConventionNotSupported";
        public const string CallLibraryNodeErrorCheckingLevelNotSupported = "CallLibraryNodeErrorCheckingLevelNotSupported";
        public const string CallLibraryNodeExtensionReplacedWithWildcard = "CallLibraryNodeExtensionReplacedWithWildcard";
        public const string CallLibraryNodeInternalSettingNotSupported = "CallLibraryNodeInternalSettingNotSupported";
        public const string CallLibraryNodeMinimumSizedNotSupported = "CallLibraryNodeMinimumSizedNotSupported";
        /// <summary>
        /// Several ids come in a plain form and a ForStandaloneVI or AsStandaloneVI form, for
        /// example NodeNotSupported and NodeNotSupportedForStandaloneVI. They are separate strings
        /// with nothing linking them, so the code that reports a message has to pick one.
        /// </summary>
        public const string CallLibraryNodeNotSupportedForStandaloneVI = "CallLibraryNodeNotSupportedForStandaloneVI";
        public const string CallLibraryNodeParameterOptionsNotSupported = "CallLibraryNodeParameterOptionsNotSupported";
        public const string CallLibraryNodeParameterTypeNotSupported = "CallLibraryNodeParameterTypeNotSupported";
        public const string CallLibraryNodePathOnDiagramNotSupported = "CallLibraryNodePathOnDiagramNotSupported";
        public const string CallLibraryNodeRelativePathNotSupported = "CallLibraryNodeRelativePathNotSupported";
        public const string CallLibraryNodeThreadingConventionNotSupported = "CallLibraryNodeThreadingConventionNotSupported";
        public const string CallLibraryNodeUnableToResolveFunction = "CallLibraryNodeUnableToResolveFunction";
        public const string ChannelEndpointsNotSupportedForStandaloneVI = "ChannelEndpointsNotSupportedForStandaloneVI";
        public const string ClassAutomaticDowncastingNotSupported = "ClassAutomaticDowncastingNotSupported";
        public const string ClassBaseClassNotFound = "ClassBaseClassNotFound";
        public const string ClassDynamicDispatchNotSupported = "ClassDynamicDispatchNotSupported";
        public const string ClassFriendClassNotFound = "ClassFriendClassNotFound";
        public const string ClassFriendNotSupported = "ClassFriendNotSupported";
        public const string ClassMemberNotFound = "ClassMemberNotFound";
        public const string ClassMemberNotSupported = "ClassMemberNotSupported";
        public const string ClassMemberVINotSupportedAsStandaloneVI = "ClassMemberVINotSupportedAsStandaloneVI";
        public const string ClassMemberInliningNotSupported = "ClassMemberInliningNotSupported";
        public const string ClassNonDefaultValueConstantsNotSupported = "ClassNonDefaultValueConstantsNotSupported";
        public const string ClassNonDefaultValueControlsNotSupported = "ClassNonDefaultValueControlsNotSupported";
        public const string ClassPrivateDataTypeNotSupported = "ClassPrivateDataTypeNotSupported";
        public const string ClassPropertyRenamed = "ClassPropertyRenamed";
        public const string ClassToMoreSpecificNodesInserted = "ClassToMoreSpecificNodesInserted";
        public const string ClassWithParentInterfaceNotSupported = "ClassWithParentInterfaceNotSupported";
        public const string ClusterElementNameMustMatchDataType = "ClusterElementNameMustMatchDataType";
        public const string ClusterInputToJoinNumbersNotSupported = "ClusterInputToJoinNumbersNotSupported";
        public const string ClusterInputToSplitNumbersNotSupported = "ClusterInputToSplitNumbersNotSupported";
        public const string ClusterNameMismatchNotSupported = "ClusterNameMismatchNotSupported";
        public const string ColorBoxFormatChanged = "ColorBoxFormatChanged";
        public const string ColorBoxSymbolicColorsNotSupported = "ColorBoxSymbolicColorsNotSupported";
        public const string CommunityAccessScopeNotSupported = "CommunityAccessScopeNotSupported";
        public const string ComplexDoubleCoercionToDoubleNotSupported = "ComplexDoubleCoercionToDoubleNotSupported";
        public const string ComplexExtendedChangedToComplexDouble = "ComplexExtendedChangedToComplexDouble";
        public const string ComplexMatrixTypeUnsupported = "ComplexMatrixTypeUnsupported";
        public const string ComponentCreatedFromFilesSharedAmongLibraries = "ComponentCreatedFromFilesSharedAmongLibraries";
        public const string ComponentCreatedFromFilesSharedAmongTargets = "ComponentCreatedFromFilesSharedAmongTargets";
        public const string ComponentCreatedFromFilesUsedBySingleLibrary = "ComponentCreatedFromFilesUsedBySingleLibrary";
        public const string ComponentCreatedFromFilesUsedBySingleTarget = "ComponentCreatedFromFilesUsedBySingleTarget";
        public const string ComponentCreatedFromLooseFiles = "ComponentCreatedFromLooseFiles";
        public const string ComponentCreatedFromMergedLibraries = "ComponentCreatedFromMergedLibraries";
        public const string CompressedDigitalDataNotSupported = "CompressedDigitalDataNotSupported";
        public const string ConditionalDisableNotSupported = "ConditionalDisableNotSupported";
        public const string ConstantPropertyNotSupported = "ConstantPropertyNotSupported";
        public const string ConstantTypeNotSupported = "ConstantTypeNotSupported";
        public const string ControlDataBindingNotSupported = "ControlDataBindingNotSupported";
        public const string ControlKeyBindingNotSupported = "ControlKeyBindingNotSupported";
        public const string ControlNameChanged = "ControlNameChanged";
        /// <summary>
        /// The text here is ControlNotEquivalentForControlReference, not the field name. Anything
        /// that compares ids as text must use that string, and a search for the field name will not
        /// find it in logged output.
        /// </summary>
        public const string ControlReferenceClassChanged = "ControlNotEquivalentForControlReference";
        public const string ControlsMustBeNamed = "ControlsMustBeNamed";
        public const string ControlPropertyNotSupported = "ControlPropertyNotSupported";
        public const string ControlReferenceForControlNotSupported = "ControlReferenceForControlNotSupported";
        /// <summary>
        /// References to this field still compile, because the attribute is not marked as an error.
        /// They raise a compiler warning, and the id string itself stays the same.
        /// </summary>
        [Obsolete("Control references inside a typedef are now supported. 2/11/2019")]
        public const string ControlReferenceOfTypedefElementNotSupported = "ControlReferenceOfTypedefElementNotSupported";
        public const string ControlTypeNotSupported = "ControlTypeNotSupported";
        /// <summary>
        /// The text uses a lower-case x while the field name uses an upper-case X. An ordinal
        /// comparison against the field name's spelling would therefore not match.
        /// </summary>
        public const string Convert4XDataOptionNotSupported = "Convert4xDataOptionNotSupported";
        /// <summary>
        /// Same as the entry above: the text has a lower-case x, so it differs from the field name
        /// in casing.
        /// </summary>
        public const string Convert7XDataOptionNotSupported = "Convert7xDataOptionNotSupported";
        public const string CouldNotCreateControlForChannelType = "CouldNotCreateControlForChannelType";
        public const string CouldNotCreateControlForType = "CouldNotCreateControlForType";
        public const string CurrentVIPathNodeDeprecated = "CurrentVIPathNodeDeprecated";
        public const string CursorFontNotSupported = "CursorFontNotSupported";
        public const string CursorLineStyleNotSupported = "CursorLineStyleNotSupported";
        public const string CursorPointStyleNotSupported = "CursorPointStyleNotSupported";
        public const string CustomTimingSourceNameNotSupported = "CustomTimingSourceNameNotSupported";
        public const string CustomWindowPositionCoordinateSystemChanged = "CustomWindowPositionCoordinateSystemChanged";
        public const string DefaultValueConstantAddedToRecommendedTerminal = "DefaultValueConstantAddedToRecommendedTerminal";
        public const string DeprecatedAPI = "DeprecatedAPI";
        public const string DeprecatedNode = "DeprecatedNode";
        public const string DigitalGraphWithMultipleAxesNotSupported = "DigitalGraphWithMultipleAxesNotSupported";
        public const string DuplicateItemNamesInEnumNotSupported = "DuplicateItemNamesInEnumNotSupported";
        public const string DuplicateResourceNameConflict = "DuplicateResourceNameConflict";
        public const string DynamicDataTypeNotSupported = "DynamicDataTypeNotSupported";
        public const string DynamicDispatchTerminalsNotSupported = "DynamicDispatchTerminalsNotSupported";
        public const string DynamicEventNameNotFound = "DynamicEventNameNotFound";
        public const string EnumTypeCoercion = "EnumTypeCoercion";
        /// <summary>
        /// The ids beginning with Error are plain strings like the rest. Nothing in this class
        /// attaches a MessageLevel or MessageTag to any id, so severity and tags are set wherever a
        /// message is built.
        /// </summary>
        public const string ErrorAddingFileToProject = "ErrorAddingFileToProject";
        public const string ErrorAddingPackageReference = "ErrorAddingPackageReference";
        public const string ErrorConvertingConstant = "ErrorConvertingConstant";
        public const string ErrorConvertingControl = "ErrorConvertingControl";
        public const string ErrorConvertingEventCase = "ErrorConvertingEventCase";
        public const string ErrorConvertingFile = "ErrorConvertingFile";
        public const string ErrorConvertingObject = "ErrorConvertingObject";
        public const string ErrorConvertingProject = "ErrorConvertingProject";
        public const string ErrorConvertingProjectItem = "ErrorConvertingProjectItem";
        public const string ErrorConvertingStructure = "ErrorConvertingStructure";
        public const string ErrorCreatingLocalizationDictionary = "ErrorCreatingLocalizationDictionary";
        public const string ErrorCreatingLocalizationDictionaryDueToNonPrintableCharacters = "ErrorCreatingLocalizationDictionaryDueToNonPrintableCharacters";
        public const string ErrorCreatingWire = "ErrorCreatingWire";
        public const string ErrorInsertingNode = "ErrorInsertingNode";
        public const string ErrorLoadingFile = "ErrorLoadingFile";
        public const string ErrorRangesInCaseStructureNotSupported = "ErrorRangesInCaseStructureNotSupported";
        public const string ErrorResolvingSubVI = "ErrorResolvingSubVI";
        public const string ErrorSettingDefaultValue = "ErrorSettingDefaultValue";
        public const string ErrorSettingOverloadGroup = "ErrorSettingOverloadGroup";
        public const string ErrorSavingFile = "ErrorSavingFile";
        public const string EventNameNotFound = "EventNameNotFound";
        public const string EventParameterNameNotFound = "EventParameterNameNotFound";
        public const string EventSourceInsideClusterNotSupported = "EventSourceInsideClusterNotSupported";
        public const string EventSourceInUnplacedItemsNotSupported = "EventSourceInUnplacedItemsNotSupported";
        public const string EventTypeNotSupported = "EventTypeNotSupported";
        public const string ExistingFileNotConverted = "ExistingFileNotConverted";
        public const string ExpressVIConvertedToVI = "ExpressVIConvertedToVI";
        public const string ExpressVINotSupported = "ExpressVINotSupported";
        public const string ExpressVINotSupportedForStandaloneVI = "ExpressVINotSupportedForStandaloneVI";
        public const string ExpressVIPasswordProtected = "ExpressVIPasswordProtected";
        public const string ExtendedChangedToDouble = "ExtendedChangedToDouble";
        public const string FeedbackNodeInitializeOnCompileOrLoadNotSupported = "FeedbackNodeInitializeOnCompileOrLoadNotSupported";
        public const string FeedbackNodeLoopInitializerNotSupported = "FeedbackNodeLoopInitializerNotSupported";
        public const string FileAccessViolation = "FileAccessViolation";
        public const string FileConflictsWithExistingFile = "FileConflictsWithExistingFile";
        public const string FileFailedToLoad = "FileFailedToLoad";
        public const string FileInMultiplePalettesNotConverted = "FileInMultiplePalettesNotConverted";
        public const string FileIsLicensed = "FileIsLicensed";
        public const string FileNotFound = "FileNotFound";
        public const string FileOutputPathTooLong = "FileOutputPathTooLong";
        public const string FileOwnerNotConverted = "FileOwnerNotConverted";
        public const string FileOwnerDoesNotClaimThisFile = "FileOwnerDoesNotClaimThisFile";
        public const string FilePasswordMismatchWithLibrary = "FilePasswordMismatchWithLibrary";
        public const string FilePasswordMissingOrIncorrect = "FilePasswordMissingOrIncorrect";
        public const string FileTypeNotSupported = "FileTypeNotSupported";
        public const string FileUnderUnsupportedProjectItemNotConverted = "FileUnderUnsupportedProjectItemNotConverted";
        public const string FileVersionNotSupported = "FileVersionNotSupported";
        public const string FileWithInvalidFileNameCharactersRenamed = "FileWithInvalidFileNameCharactersRenamed";
        public const string FixedPointOver64BitNotSupported = "FixedPointOver64BitNotSupported";
        public const string FixedPointTypeMismatchNotCoerced = "FixedPointTypeMismatchNotCoerced";
        /// <summary>
        /// Like the other obsolete entry, references still compile with only a warning, and the
        /// text is kept unchanged.
        /// </summary>
        [Obsolete("Fixed-Point type with overflow is now supported in Monarch.")]
        public const string FixedPointWithOverflowNotSupported = "FixedPointWithOverflowNotSupported";
        /// <summary>
        /// This id and VariantToFlattenedStringReplaced further down have mirror-image names but
        /// distinct texts. The same holds for ByteArrayToStringChanged and
        /// StringToByteArrayChanged, so a reversed name selects a different id.
        /// </summary>
        public const string FlattenedStringToVariantReplaced = "FlattenedStringToVariantReplaced";
        public const string FlattenToStringReplacedByFlattenToByteArray = "FlattenToStringReplacedByFlattenToByteArray";
        public const string ForLoopTunnelAutomaticDowncastBehaviorChanged = "ForLoopTunnelAutomaticDowncastBehaviorChanged";
        public const string FormatValueReplacedByFormatIntoStringForStringInputs = "FormatValueReplacedByFormatIntoStringForStringInputs";
        public const string FrontPanelRequired = "FrontPanelRequired";
        public const string GetTypeInformationBehaviorChanged = "GetTypeInformationBehaviorChanged";
        public const string GlobalReferenceNotSupportedForStandaloneVI = "GlobalReferenceNotSupportedForStandaloneVI";
        public const string GlobalVIControlRenamed = "GlobalVIControlRenamed";
        public const string GlobalVIControlTypeNotSupported = "GlobalVIControlTypeNotSupported";
        public const string GlobalVIDuplicateControlsNotSupported = "GlobalVIDuplicateControlsNotSupported";
        public const string GlobalVINotSupportedAsStandaloneVI = "GlobalVINotSupportedAsStandaloneVI";
        public const string GraphAxesFormatsNotSupported = "GraphAxesFormatsNotSupported";
        public const string HiddenControlsMovedToUnplacedItems = "HiddenControlsMovedToUnplacedItems";
        public const string HorizontalBarsNotSupported = "HorizontalBarsNotSupported";
        public const string ImplicitTypeCoercionNotSupported = "ImplicitTypeCoercionNotSupported";
        public const string IncrementNodeDoesNotSupportTimestamp = "IncrementNodeDoesNotSupportTimestamp";
        public const string InputMappingFileDoesNotSpecifyAllTerminals = "InputMappingFileDoesNotSpecifyAllTerminals";
        public const string IntensityGraphColorScalePropertyNotSupported = "IntensityGraphColorScalePropertyNotSupported";
        public const string InterfacePropertyInstanceTypeNotSupported = "InterfacePropertyInstanceTypeNotSupported";
        public const string InvokeNodeMethodNotSupported = "InvokeNodeMethodNotSupported";
        public const string IsPrintableNodeDeprecated = "IsPrintableNodeDeprecated";
        public const string LatchedBooleanOnConnectorPaneNotSupported = "LatchedBooleanOnConnectorPaneNotSupported";
        public const string LibraryMemberVINotSupportedAsStandaloneVI = "LibraryMemberVINotSupportedAsStandaloneVI";
        public const string MalleableVICallNotSupportedForStandaloneVI = "MalleableVICallNotSupportedForStandaloneVI";
        public const string MappedPaletteItemNotSupported = "MappedPaletteItemNotSupported";
        public const string MathScriptCouldNotCopyMFile = "MathScriptCouldNotCopyMFile";
        public const string MathScriptMessage = "MathScriptMessage";
        public const string MathScriptTerminalTypeNotSupported = "MathScriptTerminalTypeNotSupported";
        public const string MD5SupportRequired = "MD5SupportRequired";
        /// <summary>
        /// The field name says Property, while the text says Properties. Code keyed by the text
        /// must use the plural form.
        /// </summary>
        public const string MeasurementFileExpressVIDAQmxPropertyNotSupported = "MeasurementFileExpressVIDAQmxPropertiesNotSupported";
        public const string MeasurementFileExpressVIFileFormatNotSupported = "MeasurementFileExpressVIFileFormatNotSupported";
        /// <summary>
        /// This is the only id declared internal rather than public. Other assemblies cannot name
        /// the field, though nothing stops them from using the same text as a literal.
        /// </summary>
        internal const string MechanicalActionNotSupported = "MechanicalActionNotSupported";
        public const string MenuFileApplicationItemsNotSupported = "MenuFileApplicationItemsNotSupported";
        public const string MenuFileKeyShortcutNotSupported = "MenuFileKeyShortcutNotSupported";
        public const string MenuFileReferenceNotFound = "MenuFileReferenceNotFound";
        public const string MenuFileReferenceNotSupportedForStandaloneVI = "MenuFileReferenceNotSupportedForStandaloneVI";
        public const string MenuFileSeparatorChildrenNotSupported = "MenuFileSeparatorChildrenNotSupported";
        public const string MergeErrorsInputNotSupported = "MergeErrorsInputNotSupported";
        public const string MissingEventFilterNode = "MissingEventFilterNode";
        public const string MultipleSlidersOrNeedlesNotSupported = "MultipleSlidersOrNeedlesNotSupported";
        public const string NecessaryPackageIsNotInstalled = "NecessaryPackageIsNotInstalled";
        public const string NecessaryPackageIsNotInstalledBeforeConversion = "NecessaryPackageIsNotInstalledBeforeConversion";
        public const string NodeBehaviorChanged = "NodeBehaviorChanged";
        public const string NodeConfigurationNotConverted = "NodeConfigurationNotConverted";
        public const string NodeConvertedToSubVI = "NodeConvertedToSubVI";
        public const string NodeDoesNotSupportArrayOfErrors = "NodeDoesNotSupportArrayOfErrors";
        public const string NodeInsertedToPreserveClusterNaming = "NodeInsertedToPreserveClusterNaming";
        public const string NodeNotSupported = "NodeNotSupported";
        public const string NodeNotSupportedForStandaloneVI = "NodeNotSupportedForStandaloneVI";
        public const string NodeFormattingNotSupported = "NodeFormattingNotSupported";
        public const string NodesInsertedToSupportWaveformOverload = "NodesInsertedToSupportWaveformOverload";
        public const string NonVIFileTypeNotSupportedAsStandaloneVI = "NonVIFileTypeNotSupportedAsStandaloneVI";
        /// <summary>
        /// This id and ObsoleteAPINoFixRequired differ only by the word No, so picking the wrong
        /// one still compiles. Both are separate from DeprecatedAPI and DeprecatedNode.
        /// </summary>
        public const string ObsoleteAPIFixRequired = "ObsoleteAPIFixRequired";
        public const string ObsoleteAPINoFixRequired = "ObsoleteAPINoFixRequired";
        public const string OpenVIReferenceBehaviorChanged = "OpenVIReferenceBehaviorChanged";
        public const string OwningTargetNotConverted = "OwningTargetNotConverted";
        public const string PackageReferenceAdded = "PackageReferenceAdded";
        public const string PaletteItemNotFound = "PaletteItemNotFound";
        public const string PaletteItemNotSupported = "PaletteItemNotSupported";
        public const string PaletteItemReplacedWithSnapshot = "PaletteItemReplacedWithSnapshot";
        public const string PasswordProtectionNotSupported = "PasswordProtectionNotSupported";
        public const string PathMayNeedToBeUpdated = "PathMayNeedToBeUpdated";
        public const string PathSelectionModeNotSupported = "PathSelectionModeNotSupported";
        public const string PictureTypeNotSupported = "PictureTypeNotSupported";
        public const string PlaySoundFileImplementationChanged = "PlaySoundFileImplementationChanged";
        public const string PlotFillToPlotNotSupported = "PlotFillToPlotNotSupported";
        public const string PlotPointStyleNotSupported = "PlotPointStyleNotSupported";
        public const string PlotPropertyNotSupported = "PlotPropertyNotSupported";
        /// <summary>
        /// The text starts with PolyVI rather than PolymorphicVI, so it does not match the field
        /// name.
        /// </summary>
        public const string PolymorphicVIAdaptToTypeChangedToOverloads = "PolyVIAdaptToTypeChangedToOverloads";
        public const string PolymorphicVIInstanceBelongsToMultiplePolymorphicVIs = "PolymorphicVIInstanceBelongsToMultiplePolymorphicVIs";
        public const string PolymorphicVIInstanceInvalid = "PolymorphicVIInstanceInvalid";
        /// <summary>
        /// As with the adapt-to-type entry above, the text is shortened to PolyVI and differs from
        /// the field name.
        /// </summary>
        public const string PolymorphicVIManualSelectionOnAdaptToTypeNotSupported = "PolyVIManualSelectionOnAdaptToTypeNotSupported";
        public const string PolymorphicVIMovedNextToClass = "PolymorphicVIMovedNextToClass";
        public const string PolymorphicVINotSupportedAsStandaloneVI = "PolymorphicVINotSupportedAsStandaloneVI";
        public const string PolymorphicVIPaletteItemReplacedWithInstance = "PolymorphicVIPaletteItemReplacedWithInstance";
        /// <summary>
        /// The text says BuiltInInstances while the field name says ExistingInstances. Code keyed
        /// by the text must use the BuiltIn spelling.
        /// </summary>
        public const string PolymorphicVIWithExistingInstancesNotConverted = "PolymorphicVIWithBuiltInInstancesNotConverted";
        public const string PrivateSubVINotSupported = "PrivateSubVINotSupported";
        public const string PropertyNodeInstanceNotWired = "PropertyNodeInstanceNotWired";
        public const string PropertyNodePropertyNotSupported = "PropertyNodePropertyNotSupported";
        public const string ProjectItemDeprecated = "ProjectItemDeprecated";
        public const string ProjectItemPathNotResolved = "ProjectItemPathNotResolved";
        public const string ProjectItemNotSupported = "ProjectItemNotSupported";
        public const string ProjectItemSettingDeprecated = "ProjectItemSettingDeprecated";
        public const string ProjectItemSettingNotSupported = "ProjectItemSettingNotSupported";
        public const string PropertyOnlySupportedForStrictReference = "PropertyOnlySupportedForStrictReference";
        public const string PseudopathNotSupported = "PseudopathNotSupported";
        public const string PythonNodeNumPyMarshallingNotSupported = "PythonNodeNumPyMarshallingNotSupported";
        public const string RadioButtonAllowNoSelection = "RadioButtonAllowNoSelection";
        public const string RadioButtonItemPropertyNotSupported = "RadioButtonItemPropertyNotSupported";
        public const string RadioButtonDuplicateItemNamesNotSupported = "RadioButtonDuplicateItemNamesNotSupported";
        public const string RadioButtonItemTextAlignmentNotSupported = "RadioButtonItemTextAlignmentNotSupported";
        public const string RemoteNativeTargetNotRegistered = "RemoteNativeTargetNotRegistered";
        public const string RemoteNativeTargetPropertiesNotConverted = "RemoteNativeTargetPropertiesNotConverted";
        public const string ReplacedTextNodeWithCNode = "ReplacedTextNodeWithCNode";
        public const string RightDataNodeNotSupported = "RightDataNodeNotSupported";
        public const string RingStyleNotSupported = "RingStyleNotSupported";
        public const string ScalePropertyNotSupported = "ScalePropertyNotSupported";
        public const string SequenceStructureIsRemovedInsideClockDrivenLogicOrLoop = "SequenceStructureIsRemovedInsideClockDrivenLogicOrLoop";
        public const string SharedLibraryCopiedOnDisk = "SharedLibraryCopiedOnDisk";
        public const string StackedSequenceReplacedByFlatSequence = "StackedSequenceReplacedByFlatSequence";
        public const string StaticVIReferenceNotFound = "StaticVIReferenceNotFound";
        public const string StringControlPasswordDisplayNotSupported = "StringControlPasswordDisplayNotSupported";
        public const string StringControlHexadecimalDisplayNotSupported = "StringControlHexadecimalDisplayNotSupported";
        public const string StringToByteArrayChanged = "StringToByteArrayChanged";
        public const string StringTypeReadAndWriteBinaryFileNotSupported = "StringTypeReadAndWriteBinaryFileNotSupported";
        public const string StringUsedAsPathMayNeedToBeUpdated = "StringUsedAsPathMayNeedToBeUpdated";
        public const string SubVIConnectorPaneDoesNotMatchCall = "SubVIConnectorPaneDoesNotMatchCall";
        public const string SubVIInRemovedAPI = "SubVIInRemovedAPI";
        public const string SubVINotFound = "SubVINotFound";
        public const string SubVINotSupported = "SubVINotSupported";
        public const string SubVINotSupportedForStandaloneVI = "SubVINotSupportedForStandaloneVI";
        public const string SubVIReplacedWithPlaceholderNode = "SubVIReplacedWithPlaceholderNode";
        public const string SwapBytesSwapWordsRemoved = "SwapBytesSwapWordsRemoved";
        public const string SpecialCharactersInEnumsNotSupported = "SpecialCharactersInEnumsNotSupported";
        public const string TabControlDataTypeChanged = "TabControlDataTypeChanged";
        public const string TableColumnWidthTooSmall = "TableColumnWidthTooSmall";
        public const string TargetNotSupported = "TargetNotSupported";
        public const string TerminalTypeNotSupported = "TerminalTypeNotSupported";
        public const string TestMessage = "TestMessage";
        public const string TimedStructureInputOutputNodeNotSupported = "TimedStructureInputOutputNodeNotSupported";
        public const string TimingSourceNotSupported = "TimingSourceNotSupported";
        public const string ToExtendedPrecisionComplexNotSupported = "ToExtendedPrecisionComplexNotSupported";
        public const string ToExtendedPrecisionFloatNotSupported = "ToExtendedPrecisionFloatNotSupported";
        public const string TunnelNotSupported = "TunnelNotSupported";
        public const string TypecastDefaultTypeChanged = "TypecastDefaultTypeChanged";
        public const string TypedefOfControlTypeNotSupported = "TypedefOfControlTypeNotSupported";
        public const string TypeDefinitionChangesNotApplied = "TypeDefinitionChangesNotApplied";
        public const string TypeDefinitionForConstantCouldNotBeResolved = "TypeDefinitionForConstantCouldNotBeResolved";
        public const string TypeDefinitionForControlCouldNotBeResolved = "TypeDefinitionForControlCouldNotBeResolved";
        public const string TypeDefinitionNotConvertedForStandaloneVI = "TypeDefinitionNotConvertedForStandaloneVI";
        public const string TypeDefinitionOfTypeUnsupported = "TypeDefinitionOfTypeUnsupported";
        public const string TypeDefinitionTypeUnsupported = "TypeDefinitionTypeUnsupported";
        public const string TypeDefinitionWithMultipleControlsNotSupported = "TypeDefinitionWithMultipleControlsNotSupported";
        public const string TypeMismatchNotCoerced = "TypeMismatchNotCoerced";
        public const string TypeNotSupportedForControl = "TypeNotSupportedForControl";
        public const string TypeOnNodeNotSupported = "TypeOnNodeNotSupported";
        public const string TypeSpecializationStructureNotSupported = "TypeSpecializationStructureNotSupported";
        public const string UnconfiguredLocalVariableNotSupported = "UnconfiguredLocalVariableNotSupported";
        public const string UnitsMovedToAnnotations = "UnitsMovedToAnnotations";
        public const string UnflattenFromStringReplacedByUnflattenFromByteArray = "UnflattenFromStringReplacedByUnflattenFromByteArray";
        public const string UseCurrentWindowPositionNotSupported = "UseCurrentWindowPositionNotSupported";
        public const string ValueOfTypeNotSupported = "ValueOfTypeNotSupported";
        public const string ValueOfTypedefNotSupported = "ValueOfTypedefNotSupported";
        public const string VariantToFlattenedStringReplaced = "VariantToFlattenedStringReplaced";
        public const string VILibOrAlrirenLibFileNotConverted = "VILibOrAlrirenLibFileNotConverted";
        public const string VIPriorityNotSupported = "VIPriorityNotSupported";
        public const string WaveformCoercionToNumericNotSupported = "WaveformCoercionToNumericNotSupported";
        public const string WiredTerminalNoLongerExists = "WiredTerminalNoLongerExists";
        public const string XControlAbilityVINotSupportedAsStandaloneVI = "XControlAbilityVINotSupportedAsStandaloneVI";
    }
}
