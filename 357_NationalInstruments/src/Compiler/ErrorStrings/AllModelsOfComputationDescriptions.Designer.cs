namespace NationalInstruments.Compiler.ErrorStrings {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AllModelsOfComputationDescriptions {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AllModelsOfComputationDescriptions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("NationalInstruments.Compiler.ErrorStrings.AllModelsOfComputationDescriptio" +
                            "ns", typeof(AllModelsOfComputationDescriptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AmbiguousProperty {
            get {
                return ResourceManager.GetString("AmbiguousProperty", resourceCulture);
            }
        }
        
        internal static string ArrayTypeAndValueMismatch {
            get {
                return ResourceManager.GetString("ArrayTypeAndValueMismatch", resourceCulture);
            }
        }
        
        internal static string BaseTypeFormsCyclicHierarchy {
            get {
                return ResourceManager.GetString("BaseTypeFormsCyclicHierarchy", resourceCulture);
            }
        }
        
        internal static string BaseTypeMustBeClass {
            get {
                return ResourceManager.GetString("BaseTypeMustBeClass", resourceCulture);
            }
        }
        
        internal static string CallByReferenceConfiguredForDynamicDispatchMethod {
            get {
                return ResourceManager.GetString("CallByReferenceConfiguredForDynamicDispatchMethod", resourceCulture);
            }
        }
        
        internal static string CannotCastToDifferentTypedReference {
            get {
                return ResourceManager.GetString("CannotCastToDifferentTypedReference", resourceCulture);
            }
        }
        
        internal static string CannotLoadDllBitSize {
            get {
                return ResourceManager.GetString("CannotLoadDllBitSize", resourceCulture);
            }
        }
        
        internal static string CannotLoadDllFunction {
            get {
                return ResourceManager.GetString("CannotLoadDllFunction", resourceCulture);
            }
        }
        
        internal static string CannotLoadDllFunctionAbort {
            get {
                return ResourceManager.GetString("CannotLoadDllFunctionAbort", resourceCulture);
            }
        }
        
        internal static string CannotLoadDllFunctionReserve {
            get {
                return ResourceManager.GetString("CannotLoadDllFunctionReserve", resourceCulture);
            }
        }
        
        internal static string CannotLoadDllFunctionUnreserve {
            get {
                return ResourceManager.GetString("CannotLoadDllFunctionUnreserve", resourceCulture);
            }
        }
        
        internal static string CannotLoadDllGeneral {
            get {
                return ResourceManager.GetString("CannotLoadDllGeneral", resourceCulture);
            }
        }
        
        internal static string CannotTraverseType {
            get {
                return ResourceManager.GetString("CannotTraverseType", resourceCulture);
            }
        }
        
        internal static string CannotUseDollarModifier {
            get {
                return ResourceManager.GetString("CannotUseDollarModifier", resourceCulture);
            }
        }
        
        internal static string CannotUseNonStaticPropertyInSharedPropertiesPropertyNode {
            get {
                return ResourceManager.GetString("CannotUseNonStaticPropertyInSharedPropertiesPropertyNode", resourceCulture);
            }
        }
        
        internal static string CannotUseStaticPropertyInWiredInstancePropertiesPropertyNode {
            get {
                return ResourceManager.GetString("CannotUseStaticPropertyInWiredInstancePropertiesPropertyNode", resourceCulture);
            }
        }
        
        internal static string CaretSpecifierWarning {
            get {
                return ResourceManager.GetString("CaretSpecifierWarning", resourceCulture);
            }
        }
        
        internal static string CaseMissingNecessaryDiagrams {
            get {
                return ResourceManager.GetString("CaseMissingNecessaryDiagrams", resourceCulture);
            }
        }
        
        internal static string CaseMissingRangeValueAndNoDefaultDiagram {
            get {
                return ResourceManager.GetString("CaseMissingRangeValueAndNoDefaultDiagram", resourceCulture);
            }
        }
        
        internal static string CaseRangeOverlap {
            get {
                return ResourceManager.GetString("CaseRangeOverlap", resourceCulture);
            }
        }
        
        internal static string CaseWithNoRange {
            get {
                return ResourceManager.GetString("CaseWithNoRange", resourceCulture);
            }
        }
        
        internal static string ChannelCannotConnectToTerminal {
            get {
                return ResourceManager.GetString("ChannelCannotConnectToTerminal", resourceCulture);
            }
        }
        
        internal static string ChannelDataAccessorMustBeInTopLevelDiagram {
            get {
                return ResourceManager.GetString("ChannelDataAccessorMustBeInTopLevelDiagram", resourceCulture);
            }
        }
        
        internal static string ChannelDataAccessorMustBeOnConnectorPane {
            get {
                return ResourceManager.GetString("ChannelDataAccessorMustBeOnConnectorPane", resourceCulture);
            }
        }
        
        internal static string ChannelDataAccessorMustBeUnique {
            get {
                return ResourceManager.GetString("ChannelDataAccessorMustBeUnique", resourceCulture);
            }
        }
        
        internal static string ChannelNeedsAtLeastOneReader {
            get {
                return ResourceManager.GetString("ChannelNeedsAtLeastOneReader", resourceCulture);
            }
        }
        
        internal static string ChannelNeedsAtLeastOneWriter {
            get {
                return ResourceManager.GetString("ChannelNeedsAtLeastOneWriter", resourceCulture);
            }
        }
        
        internal static string ChannelTerminalMustBeWired {
            get {
                return ResourceManager.GetString("ChannelTerminalMustBeWired", resourceCulture);
            }
        }
        
        internal static string ChannelTerminalNotMaintainedOnAllOverloads {
            get {
                return ResourceManager.GetString("ChannelTerminalNotMaintainedOnAllOverloads", resourceCulture);
            }
        }
        
        internal static string ChannelTunnelAtLeastOneInsideMustBeWired {
            get {
                return ResourceManager.GetString("ChannelTunnelAtLeastOneInsideMustBeWired", resourceCulture);
            }
        }
        
        internal static string ChannelTunnelCannotBeIndexingConcatenatingOrConditional {
            get {
                return ResourceManager.GetString("ChannelTunnelCannotBeIndexingConcatenatingOrConditional", resourceCulture);
            }
        }
        
        internal static string ChannelTypeCannotBeAConstant {
            get {
                return ResourceManager.GetString("ChannelTypeCannotBeAConstant", resourceCulture);
            }
        }
        
        internal static string ChannelWireCannotEnterAndLeaveStructure {
            get {
                return ResourceManager.GetString("ChannelWireCannotEnterAndLeaveStructure", resourceCulture);
            }
        }
        
        internal static string ChannelWireCannotEnterAndLeaveVI {
            get {
                return ResourceManager.GetString("ChannelWireCannotEnterAndLeaveVI", resourceCulture);
            }
        }
        
        internal static string ChannelWireInstantiateFunctionIsBroken {
            get {
                return ResourceManager.GetString("ChannelWireInstantiateFunctionIsBroken", resourceCulture);
            }
        }
        
        internal static string ChannelWireTooManyReaders {
            get {
                return ResourceManager.GetString("ChannelWireTooManyReaders", resourceCulture);
            }
        }
        
        internal static string ChannelWireTooManyWriters {
            get {
                return ResourceManager.GetString("ChannelWireTooManyWriters", resourceCulture);
            }
        }
        
        internal static string ClassConflict {
            get {
                return ResourceManager.GetString("ClassConflict", resourceCulture);
            }
        }
        
        internal static string ClassDeferringExportsChangedNotifications {
            get {
                return ResourceManager.GetString("ClassDeferringExportsChangedNotifications", resourceCulture);
            }
        }
        
        internal static string ClassObjectInsideReferenceCannotBeExchangedWithAnotherClass {
            get {
                return ResourceManager.GetString("ClassObjectInsideReferenceCannotBeExchangedWithAnotherClass", resourceCulture);
            }
        }
        
        internal static string ClusterElementHasEmptyName {
            get {
                return ResourceManager.GetString("ClusterElementHasEmptyName", resourceCulture);
            }
        }
        
        internal static string ClusterElementsConflict {
            get {
                return ResourceManager.GetString("ClusterElementsConflict", resourceCulture);
            }
        }
        
        internal static string ClusterElementsHaveDuplicateNames {
            get {
                return ResourceManager.GetString("ClusterElementsHaveDuplicateNames", resourceCulture);
            }
        }
        
        internal static string ClusterSizeConflict {
            get {
                return ResourceManager.GetString("ClusterSizeConflict", resourceCulture);
            }
        }
        
        internal static string ConditionalDisableNoDefault {
            get {
                return ResourceManager.GetString("ConditionalDisableNoDefault", resourceCulture);
            }
        }
        
        internal static string ConstantIsUnwired {
            get {
                return ResourceManager.GetString("ConstantIsUnwired", resourceCulture);
            }
        }
        
        internal static string ControlDefinitionHasTopLevelTypeDefinitionDependency {
            get {
                return ResourceManager.GetString("ControlDefinitionHasTopLevelTypeDefinitionDependency", resourceCulture);
            }
        }
        
        internal static string ControlDefinitionHasUnsupportedTypeAsTopLevelControl {
            get {
                return ResourceManager.GetString("ControlDefinitionHasUnsupportedTypeAsTopLevelControl", resourceCulture);
            }
        }
        
        internal static string ControlDefinitionUpdateRejectedToMaintainValidControlHierarchy {
            get {
                return ResourceManager.GetString("ControlDefinitionUpdateRejectedToMaintainValidControlHierarchy", resourceCulture);
            }
        }
        
        internal static string ControlIsUnwired {
            get {
                return ResourceManager.GetString("ControlIsUnwired", resourceCulture);
            }
        }
        
        internal static string CycleDetected {
            get {
                return ResourceManager.GetString("CycleDetected", resourceCulture);
            }
        }
        
        internal static string DataAccessorHasNoBinding {
            get {
                return ResourceManager.GetString("DataAccessorHasNoBinding", resourceCulture);
            }
        }
        
        internal static string DataItemBoundToInvalidProperty {
            get {
                return ResourceManager.GetString("DataItemBoundToInvalidProperty", resourceCulture);
            }
        }
        
        internal static string DataItemPropertyFormsInvalidCycle {
            get {
                return ResourceManager.GetString("DataItemPropertyFormsInvalidCycle", resourceCulture);
            }
        }
        
        internal static string DecorationsWillNotBePlacedWithTypeDefinitions {
            get {
                return ResourceManager.GetString("DecorationsWillNotBePlacedWithTypeDefinitions", resourceCulture);
            }
        }
        
        internal static string DimensionConflict {
            get {
                return ResourceManager.GetString("DimensionConflict", resourceCulture);
            }
        }
        
        internal static string DirectionProblemOnNode {
            get {
                return ResourceManager.GetString("DirectionProblemOnNode", resourceCulture);
            }
        }
        
        internal static string DisableIdenticalExpression {
            get {
                return ResourceManager.GetString("DisableIdenticalExpression", resourceCulture);
            }
        }
        
        internal static string DisableMissingActiveFrame {
            get {
                return ResourceManager.GetString("DisableMissingActiveFrame", resourceCulture);
            }
        }
        
        internal static string DisableMissingActiveFrameAndNoDefault {
            get {
                return ResourceManager.GetString("DisableMissingActiveFrameAndNoDefault", resourceCulture);
            }
        }
        
        internal static string DisableMultipleTrueConditions {
            get {
                return ResourceManager.GetString("DisableMultipleTrueConditions", resourceCulture);
            }
        }
        
        internal static string DisableStructureInvalidExpression {
            get {
                return ResourceManager.GetString("DisableStructureInvalidExpression", resourceCulture);
            }
        }
        
        internal static string DottedPropertyIsWriteOnly {
            get {
                return ResourceManager.GetString("DottedPropertyIsWriteOnly", resourceCulture);
            }
        }
        
        internal static string DoubleWithFixedPointLimits {
            get {
                return ResourceManager.GetString("DoubleWithFixedPointLimits", resourceCulture);
            }
        }
        
        internal static string DynamicCallVIHasTooManyParameters {
            get {
                return ResourceManager.GetString("DynamicCallVIHasTooManyParameters", resourceCulture);
            }
        }
        
        internal static string DynamicDispatchCannotBeStateful {
            get {
                return ResourceManager.GetString("DynamicDispatchCannotBeStateful", resourceCulture);
            }
        }
        
        internal static string DynamicDispatchMustBeClassMember {
            get {
                return ResourceManager.GetString("DynamicDispatchMustBeClassMember", resourceCulture);
            }
        }
        
        internal static string DynamicDispatchMustMatchClass {
            get {
                return ResourceManager.GetString("DynamicDispatchMustMatchClass", resourceCulture);
            }
        }
        
        internal static string DynamicDispatchOnlyOneInput {
            get {
                return ResourceManager.GetString("DynamicDispatchOnlyOneInput", resourceCulture);
            }
        }
        
        internal static string DynamicDispatchOutputMustThrallToDynamicDispatchInput {
            get {
                return ResourceManager.GetString("DynamicDispatchOutputMustThrallToDynamicDispatchInput", resourceCulture);
            }
        }
        
        internal static string DynamicDispatchVICannotBeCommunity {
            get {
                return ResourceManager.GetString("DynamicDispatchVICannotBeCommunity", resourceCulture);
            }
        }
        
        internal static string DynamicDispatchVICannotBePrivate {
            get {
                return ResourceManager.GetString("DynamicDispatchVICannotBePrivate", resourceCulture);
            }
        }
        
        internal static string EmptyClusterControlType {
            get {
                return ResourceManager.GetString("EmptyClusterControlType", resourceCulture);
            }
        }
        
        internal static string EmptyClusterType {
            get {
                return ResourceManager.GetString("EmptyClusterType", resourceCulture);
            }
        }
        
        internal static string EmptyPathOnLibrary {
            get {
                return ResourceManager.GetString("EmptyPathOnLibrary", resourceCulture);
            }
        }
        
        internal static string EmptyTimeFormat {
            get {
                return ResourceManager.GetString("EmptyTimeFormat", resourceCulture);
            }
        }
        
        internal static string EnumerationConflict {
            get {
                return ResourceManager.GetString("EnumerationConflict", resourceCulture);
            }
        }
        
        internal static string EventSourceHasNoEvents {
            get {
                return ResourceManager.GetString("EventSourceHasNoEvents", resourceCulture);
            }
        }
        
        internal static string EventStructureCaseConfiguredForUnplacedControl {
            get {
                return ResourceManager.GetString("EventStructureCaseConfiguredForUnplacedControl", resourceCulture);
            }
        }
        
        internal static string EventStructureCaseWithFilterableAndNonFilterableEvents {
            get {
                return ResourceManager.GetString("EventStructureCaseWithFilterableAndNonFilterableEvents", resourceCulture);
            }
        }
        
        internal static string EventStructureCaseWithIncompatibleFilterableEvents {
            get {
                return ResourceManager.GetString("EventStructureCaseWithIncompatibleFilterableEvents", resourceCulture);
            }
        }
        
        internal static string EventStructureDuplicateEventHandlers {
            get {
                return ResourceManager.GetString("EventStructureDuplicateEventHandlers", resourceCulture);
            }
        }
        
        internal static string EventStructureInvalidDynamicEvent {
            get {
                return ResourceManager.GetString("EventStructureInvalidDynamicEvent", resourceCulture);
            }
        }
        
        internal static string EventStructureInvalidSourceEvent {
            get {
                return ResourceManager.GetString("EventStructureInvalidSourceEvent", resourceCulture);
            }
        }
        
        internal static string EventStructureNoEventForDiagram {
            get {
                return ResourceManager.GetString("EventStructureNoEventForDiagram", resourceCulture);
            }
        }
        
        internal static string ExpressCycleDetected {
            get {
                return ResourceManager.GetString("ExpressCycleDetected", resourceCulture);
            }
        }
        
        internal static string FailedToResolveTypeDependencies {
            get {
                return ResourceManager.GetString("FailedToResolveTypeDependencies", resourceCulture);
            }
        }
        
        internal static string FixedPointCyclicTypeGrowth {
            get {
                return ResourceManager.GetString("FixedPointCyclicTypeGrowth", resourceCulture);
            }
        }
        
        internal static string FixedPointExceededDynamicRange {
            get {
                return ResourceManager.GetString("FixedPointExceededDynamicRange", resourceCulture);
            }
        }
        
        internal static string FixedPointTypeExceededConfiguredWordLengthLimit {
            get {
                return ResourceManager.GetString("FixedPointTypeExceededConfiguredWordLengthLimit", resourceCulture);
            }
        }
        
        internal static string FixedPointTypeExceededMaximumWordLength {
            get {
                return ResourceManager.GetString("FixedPointTypeExceededMaximumWordLength", resourceCulture);
            }
        }
        
        internal static string FixedPointTypeExceededMaximumWordLengthInTypeDefinition {
            get {
                return ResourceManager.GetString("FixedPointTypeExceededMaximumWordLengthInTypeDefinition", resourceCulture);
            }
        }
        
        internal static string FixedSizeConflict {
            get {
                return ResourceManager.GetString("FixedSizeConflict", resourceCulture);
            }
        }
        
        internal static string FormatModifiersWillBeIgnored {
            get {
                return ResourceManager.GetString("FormatModifiersWillBeIgnored", resourceCulture);
            }
        }
        
        internal static string FormatSpecifierTypeMismatch {
            get {
                return ResourceManager.GetString("FormatSpecifierTypeMismatch", resourceCulture);
            }
        }
        
        internal static string GetterForPropertyIsOutOfScope {
            get {
                return ResourceManager.GetString("GetterForPropertyIsOutOfScope", resourceCulture);
            }
        }
        
        internal static string IgnoringOutputOverride {
            get {
                return ResourceManager.GetString("IgnoringOutputOverride", resourceCulture);
            }
        }
        
        internal static string IndicatorIsUnwired {
            get {
                return ResourceManager.GetString("IndicatorIsUnwired", resourceCulture);
            }
        }
        
        internal static string InlineIntoCallerIncompatibleWithReentrancy {
            get {
                return ResourceManager.GetString("InlineIntoCallerIncompatibleWithReentrancy", resourceCulture);
            }
        }
        
        internal static string InputArrayTerminalExceededMaximumDimensions {
            get {
                return ResourceManager.GetString("InputArrayTerminalExceededMaximumDimensions", resourceCulture);
            }
        }
        
        internal static string InputNotComparable {
            get {
                return ResourceManager.GetString("InputNotComparable", resourceCulture);
            }
        }
        
        internal static string InputUnwiredWarning {
            get {
                return ResourceManager.GetString("InputUnwiredWarning", resourceCulture);
            }
        }
        
        internal static string InternalFixedPointTypeExceededMaximumAccumulatorSize {
            get {
                return ResourceManager.GetString("InternalFixedPointTypeExceededMaximumAccumulatorSize", resourceCulture);
            }
        }
        
        internal static string InternalFixedPointTypeExceededMaximumInputWordLength {
            get {
                return ResourceManager.GetString("InternalFixedPointTypeExceededMaximumInputWordLength", resourceCulture);
            }
        }
        
        internal static string InternalFixedPointTypeExceededTargetMaximumWordLength {
            get {
                return ResourceManager.GetString("InternalFixedPointTypeExceededTargetMaximumWordLength", resourceCulture);
            }
        }
        
        internal static string InvalidBufferedDataItem {
            get {
                return ResourceManager.GetString("InvalidBufferedDataItem", resourceCulture);
            }
        }
        
        internal static string InvalidCommunityAccess {
            get {
                return ResourceManager.GetString("InvalidCommunityAccess", resourceCulture);
            }
        }
        
        internal static string InvalidDllFunctionNoName {
            get {
                return ResourceManager.GetString("InvalidDllFunctionNoName", resourceCulture);
            }
        }
        
        internal static string InvalidElementWired {
            get {
                return ResourceManager.GetString("InvalidElementWired", resourceCulture);
            }
        }
        
        internal static string InvalidExternalDataValueReferenceType {
            get {
                return ResourceManager.GetString("InvalidExternalDataValueReferenceType", resourceCulture);
            }
        }
        
        internal static string InvalidFormatSpecifier {
            get {
                return ResourceManager.GetString("InvalidFormatSpecifier", resourceCulture);
            }
        }
        
        internal static string InvalidGenericType {
            get {
                return ResourceManager.GetString("InvalidGenericType", resourceCulture);
            }
        }
        
        internal static string InvalidIndexWired {
            get {
                return ResourceManager.GetString("InvalidIndexWired", resourceCulture);
            }
        }
        
        internal static string InvalidInternalAccess {
            get {
                return ResourceManager.GetString("InvalidInternalAccess", resourceCulture);
            }
        }
        
        internal static string InvalidPrivateAccess {
            get {
                return ResourceManager.GetString("InvalidPrivateAccess", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyAccessorClassPlacement {
            get {
                return ResourceManager.GetString("InvalidPropertyAccessorClassPlacement", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyAccessorDoesNotMatchAncestorName {
            get {
                return ResourceManager.GetString("InvalidPropertyAccessorDoesNotMatchAncestorName", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyAccessorErrorPlacement {
            get {
                return ResourceManager.GetString("InvalidPropertyAccessorErrorPlacement", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyAccessorInstanceOutputDispatchSetting {
            get {
                return ResourceManager.GetString("InvalidPropertyAccessorInstanceOutputDispatchSetting", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyAccessorMissingFromDisk {
            get {
                return ResourceManager.GetString("InvalidPropertyAccessorMissingFromDisk", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyAccessorReadWriteCardinality {
            get {
                return ResourceManager.GetString("InvalidPropertyAccessorReadWriteCardinality", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyAccessorThralling {
            get {
                return ResourceManager.GetString("InvalidPropertyAccessorThralling", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyWithMismatchedAccessorTypes {
            get {
                return ResourceManager.GetString("InvalidPropertyWithMismatchedAccessorTypes", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyWithMixedAccessorMocs {
            get {
                return ResourceManager.GetString("InvalidPropertyWithMixedAccessorMocs", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyWithMultipleGetters {
            get {
                return ResourceManager.GetString("InvalidPropertyWithMultipleGetters", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyWithMultipleSetters {
            get {
                return ResourceManager.GetString("InvalidPropertyWithMultipleSetters", resourceCulture);
            }
        }
        
        internal static string InvalidPropertyWithNoAccessors {
            get {
                return ResourceManager.GetString("InvalidPropertyWithNoAccessors", resourceCulture);
            }
        }
        
        internal static string InvalidProtectedAccess {
            get {
                return ResourceManager.GetString("InvalidProtectedAccess", resourceCulture);
            }
        }
        
        internal static string InvalidRegisterForEventsTerminalWired {
            get {
                return ResourceManager.GetString("InvalidRegisterForEventsTerminalWired", resourceCulture);
            }
        }
        
        internal static string InvalidRootControlCountInTypeDefinition {
            get {
                return ResourceManager.GetString("InvalidRootControlCountInTypeDefinition", resourceCulture);
            }
        }
        
        internal static string InvalidSharedLibraryPath {
            get {
                return ResourceManager.GetString("InvalidSharedLibraryPath", resourceCulture);
            }
        }
        
        internal static string InvalidSubItems {
            get {
                return ResourceManager.GetString("InvalidSubItems", resourceCulture);
            }
        }
        
        internal static string InvalidTimeSpecifierWarning {
            get {
                return ResourceManager.GetString("InvalidTimeSpecifierWarning", resourceCulture);
            }
        }
        
        internal static string LatchedBooleanCannotBeOnConPane {
            get {
                return ResourceManager.GetString("LatchedBooleanCannotBeOnConPane", resourceCulture);
            }
        }
        
        internal static string LatchedBooleanCannotBindOtherProperties {
            get {
                return ResourceManager.GetString("LatchedBooleanCannotBindOtherProperties", resourceCulture);
            }
        }
        
        internal static string LatchedBooleanTerminalMustBeReadOnly {
            get {
                return ResourceManager.GetString("LatchedBooleanTerminalMustBeReadOnly", resourceCulture);
            }
        }
        
        internal static string MemberOfCycle {
            get {
                return ResourceManager.GetString("MemberOfCycle", resourceCulture);
            }
        }
        
        internal static string MethodCallHasTooManyTerminals {
            get {
                return ResourceManager.GetString("MethodCallHasTooManyTerminals", resourceCulture);
            }
        }
        
        internal static string MethodCallHasUnknownAccessScope {
            get {
                return ResourceManager.GetString("MethodCallHasUnknownAccessScope", resourceCulture);
            }
        }
        
        internal static string MethodCallInaccessible {
            get {
                return ResourceManager.GetString("MethodCallInaccessible", resourceCulture);
            }
        }
        
        internal static string MethodCallSignatureMismatch {
            get {
                return ResourceManager.GetString("MethodCallSignatureMismatch", resourceCulture);
            }
        }
        
        internal static string MinusWithoutWidthWarning {
            get {
                return ResourceManager.GetString("MinusWithoutWidthWarning", resourceCulture);
            }
        }
        
        internal static string MissingRequiredOverride {
            get {
                return ResourceManager.GetString("MissingRequiredOverride", resourceCulture);
            }
        }
        
        internal static string MustHaveAtLeastOnePropertyItem {
            get {
                return ResourceManager.GetString("MustHaveAtLeastOnePropertyItem", resourceCulture);
            }
        }
        
        internal static string NoChosenOverrideForMethodCall {
            get {
                return ResourceManager.GetString("NoChosenOverrideForMethodCall", resourceCulture);
            }
        }
        
        internal static string NodeIncompatibleWithInlineIntoCaller {
            get {
                return ResourceManager.GetString("NodeIncompatibleWithInlineIntoCaller", resourceCulture);
            }
        }
        
        internal static string NodeUnsupportedByCompiler {
            get {
                return ResourceManager.GetString("NodeUnsupportedByCompiler", resourceCulture);
            }
        }
        
        internal static string NoLoopLimit {
            get {
                return ResourceManager.GetString("NoLoopLimit", resourceCulture);
            }
        }
        
        internal static string NonexistentTerminalOnMethodCall {
            get {
                return ResourceManager.GetString("NonexistentTerminalOnMethodCall", resourceCulture);
            }
        }
        
        internal static string NotAllTerminalsAssigned {
            get {
                return ResourceManager.GetString("NotAllTerminalsAssigned", resourceCulture);
            }
        }
        
        internal static string NoValidCallParentMethodTarget {
            get {
                return ResourceManager.GetString("NoValidCallParentMethodTarget", resourceCulture);
            }
        }
        
        internal static string NoValidMethodCallTarget {
            get {
                return ResourceManager.GetString("NoValidMethodCallTarget", resourceCulture);
            }
        }
        
        internal static string NumericPolymorphicTerminalDoesNotAcceptComplex {
            get {
                return ResourceManager.GetString("NumericPolymorphicTerminalDoesNotAcceptComplex", resourceCulture);
            }
        }
        
        internal static string Obsolete {
            get {
                return ResourceManager.GetString("Obsolete", resourceCulture);
            }
        }
        
        internal static string ObsoleteMethodOrProperty {
            get {
                return ResourceManager.GetString("ObsoleteMethodOrProperty", resourceCulture);
            }
        }
        
        internal static string OneClassInputDoesNotOriginateAtDataValueReferenceReadPoser {
            get {
                return ResourceManager.GetString("OneClassInputDoesNotOriginateAtDataValueReferenceReadPoser", resourceCulture);
            }
        }
        
        internal static string OneClassInputDoesNotOriginateAtDynamicControl {
            get {
                return ResourceManager.GetString("OneClassInputDoesNotOriginateAtDynamicControl", resourceCulture);
            }
        }
        
        internal static string OnlyOneIndexWireable {
            get {
                return ResourceManager.GetString("OnlyOneIndexWireable", resourceCulture);
            }
        }
        
        internal static string OnlyOneTerminalPerLatchedBoolean {
            get {
                return ResourceManager.GetString("OnlyOneTerminalPerLatchedBoolean", resourceCulture);
            }
        }
        
        internal static string OnlySupportFixedPointAndInteger {
            get {
                return ResourceManager.GetString("OnlySupportFixedPointAndInteger", resourceCulture);
            }
        }
        
        internal static string OutputUnwiredWarning {
            get {
                return ResourceManager.GetString("OutputUnwiredWarning", resourceCulture);
            }
        }
        
        internal static string OverriddenDynamicDispatchTerminalNotSetToDynamicDispatch {
            get {
                return ResourceManager.GetString("OverriddenDynamicDispatchTerminalNotSetToDynamicDispatch", resourceCulture);
            }
        }
        
        internal static string OverriddenNonDynamicDispatchTerminalSetToDynamicDispatch {
            get {
                return ResourceManager.GetString("OverriddenNonDynamicDispatchTerminalSetToDynamicDispatch", resourceCulture);
            }
        }
        
        internal static string OverriddenNonRequiredTerminalSetToRequired {
            get {
                return ResourceManager.GetString("OverriddenNonRequiredTerminalSetToRequired", resourceCulture);
            }
        }
        
        internal static string OverriddenRequiredTerminalNotSetToRequired {
            get {
                return ResourceManager.GetString("OverriddenRequiredTerminalNotSetToRequired", resourceCulture);
            }
        }
        
        internal static string OverrideAndBaseMethodReentrancyMismatch {
            get {
                return ResourceManager.GetString("OverrideAndBaseMethodReentrancyMismatch", resourceCulture);
            }
        }
        
        internal static string OverrideAndBaseMethodTerminalDataTypeMismatch {
            get {
                return ResourceManager.GetString("OverrideAndBaseMethodTerminalDataTypeMismatch", resourceCulture);
            }
        }
        
        internal static string OverrideAndBaseMethodTerminalDirectionMismatch {
            get {
                return ResourceManager.GetString("OverrideAndBaseMethodTerminalDirectionMismatch", resourceCulture);
            }
        }
        
        internal static string OverrideDoesNotUnconditionallyCallParent {
            get {
                return ResourceManager.GetString("OverrideDoesNotUnconditionallyCallParent", resourceCulture);
            }
        }
        
        internal static string OverrideHasIncorrectThrallingToCallParent {
            get {
                return ResourceManager.GetString("OverrideHasIncorrectThrallingToCallParent", resourceCulture);
            }
        }
        
        internal static string OverrideHasWrongNumberOfCallParent {
            get {
                return ResourceManager.GetString("OverrideHasWrongNumberOfCallParent", resourceCulture);
            }
        }
        
        internal static string OverrideScopeDoesNotMatchBaseMethod {
            get {
                return ResourceManager.GetString("OverrideScopeDoesNotMatchBaseMethod", resourceCulture);
            }
        }
        
        internal static string OverrideSignatureDoesNotMatchBaseMethod {
            get {
                return ResourceManager.GetString("OverrideSignatureDoesNotMatchBaseMethod", resourceCulture);
            }
        }
        
        internal static string OverrideWithNoDynamicDispatchTerminal {
            get {
                return ResourceManager.GetString("OverrideWithNoDynamicDispatchTerminal", resourceCulture);
            }
        }
        
        internal static string PlaceholderNodeAdded {
            get {
                return ResourceManager.GetString("PlaceholderNodeAdded", resourceCulture);
            }
        }
        
        internal static string PlaceholderStructureAdded {
            get {
                return ResourceManager.GetString("PlaceholderStructureAdded", resourceCulture);
            }
        }
        
        internal static string PlaceholderTunnelAdded {
            get {
                return ResourceManager.GetString("PlaceholderTunnelAdded", resourceCulture);
            }
        }
        
        internal static string PluginNodeTerminalBad {
            get {
                return ResourceManager.GetString("PluginNodeTerminalBad", resourceCulture);
            }
        }
        
        internal static string PolymorphicTypeConflict {
            get {
                return ResourceManager.GetString("PolymorphicTypeConflict", resourceCulture);
            }
        }
        
        internal static string PolymorphicTypeConflictFixedPoint {
            get {
                return ResourceManager.GetString("PolymorphicTypeConflictFixedPoint", resourceCulture);
            }
        }
        
        internal static string PoundWithIntegerWarning {
            get {
                return ResourceManager.GetString("PoundWithIntegerWarning", resourceCulture);
            }
        }
        
        internal static string ProfilingNotSupportedOnStatelessAndNoneReentrant {
            get {
                return ResourceManager.GetString("ProfilingNotSupportedOnStatelessAndNoneReentrant", resourceCulture);
            }
        }
        
        internal static string PropertyChangingTypeError {
            get {
                return ResourceManager.GetString("PropertyChangingTypeError", resourceCulture);
            }
        }
        
        internal static string PropertyDoesNotExist {
            get {
                return ResourceManager.GetString("PropertyDoesNotExist", resourceCulture);
            }
        }
        
        internal static string PropertyExistsButNotInFilter {
            get {
                return ResourceManager.GetString("PropertyExistsButNotInFilter", resourceCulture);
            }
        }
        
        internal static string PropertyIsNotResettable {
            get {
                return ResourceManager.GetString("PropertyIsNotResettable", resourceCulture);
            }
        }
        
        internal static string PropertyIsOutOfScope {
            get {
                return ResourceManager.GetString("PropertyIsOutOfScope", resourceCulture);
            }
        }
        
        internal static string PropertyIsReadOnly {
            get {
                return ResourceManager.GetString("PropertyIsReadOnly", resourceCulture);
            }
        }
        
        internal static string PropertyIsWriteOnly {
            get {
                return ResourceManager.GetString("PropertyIsWriteOnly", resourceCulture);
            }
        }
        
        internal static string PropertyPathNotSet {
            get {
                return ResourceManager.GetString("PropertyPathNotSet", resourceCulture);
            }
        }
        
        internal static string PropertyRejectsTypeBuffered {
            get {
                return ResourceManager.GetString("PropertyRejectsTypeBuffered", resourceCulture);
            }
        }
        
        internal static string PropertyRejectsTypeUnbuffered {
            get {
                return ResourceManager.GetString("PropertyRejectsTypeUnbuffered", resourceCulture);
            }
        }
        
        internal static string RangeCaseSelectorTypeMismatch {
            get {
                return ResourceManager.GetString("RangeCaseSelectorTypeMismatch", resourceCulture);
            }
        }
        
        internal static string RecursiveCycleDoesNotConverge {
            get {
                return ResourceManager.GetString("RecursiveCycleDoesNotConverge", resourceCulture);
            }
        }
        
        internal static string RefnumTypeConflict {
            get {
                return ResourceManager.GetString("RefnumTypeConflict", resourceCulture);
            }
        }
        
        internal static string RegisterEventCallbackNoEventSelected {
            get {
                return ResourceManager.GetString("RegisterEventCallbackNoEventSelected", resourceCulture);
            }
        }
        
        internal static string ReinterpretNumberWordLengthMismatch {
            get {
                return ResourceManager.GetString("ReinterpretNumberWordLengthMismatch", resourceCulture);
            }
        }
        
        internal static string RequiredTerminalUnconnected {
            get {
                return ResourceManager.GetString("RequiredTerminalUnconnected", resourceCulture);
            }
        }
        
        internal static string ScalarToArrayTypeConflict {
            get {
                return ResourceManager.GetString("ScalarToArrayTypeConflict", resourceCulture);
            }
        }
        
        internal static string ScriptedNodeHasErrors {
            get {
                return ResourceManager.GetString("ScriptedNodeHasErrors", resourceCulture);
            }
        }
        
        internal static string ScriptedTypeError {
            get {
                return ResourceManager.GetString("ScriptedTypeError", resourceCulture);
            }
        }
        
        internal static string SetterForPropertyIsOutOfScope {
            get {
                return ResourceManager.GetString("SetterForPropertyIsOutOfScope", resourceCulture);
            }
        }
        
        internal static string SpecializedClusterTypeConflictMessage {
            get {
                return ResourceManager.GetString("SpecializedClusterTypeConflictMessage", resourceCulture);
            }
        }
        
        internal static string SpecializedScalarTypeConflictMessage {
            get {
                return ResourceManager.GetString("SpecializedScalarTypeConflictMessage", resourceCulture);
            }
        }
        
        internal static string SpecializedUnaryTypeConflictMessage {
            get {
                return ResourceManager.GetString("SpecializedUnaryTypeConflictMessage", resourceCulture);
            }
        }
        
        internal static string StringConstantHasNonAsciiCharacter {
            get {
                return ResourceManager.GetString("StringConstantHasNonAsciiCharacter", resourceCulture);
            }
        }
        
        internal static string SubItemTerminalNotSupported {
            get {
                return ResourceManager.GetString("SubItemTerminalNotSupported", resourceCulture);
            }
        }
        
        internal static string TerminalCannotAcceptClassGType {
            get {
                return ResourceManager.GetString("TerminalCannotAcceptClassGType", resourceCulture);
            }
        }
        
        internal static string TerminalMustBeDisconnected {
            get {
                return ResourceManager.GetString("TerminalMustBeDisconnected", resourceCulture);
            }
        }
        
        internal static string TooFewFormatSpecifiers {
            get {
                return ResourceManager.GetString("TooFewFormatSpecifiers", resourceCulture);
            }
        }
        
        internal static string TooManyFormatSpecifiers {
            get {
                return ResourceManager.GetString("TooManyFormatSpecifiers", resourceCulture);
            }
        }
        
        internal static string TunnelHasNoSource {
            get {
                return ResourceManager.GetString("TunnelHasNoSource", resourceCulture);
            }
        }
        
        internal static string TunnelHasTooManySources {
            get {
                return ResourceManager.GetString("TunnelHasTooManySources", resourceCulture);
            }
        }
        
        internal static string TypeCannotGoIntoCluster {
            get {
                return ResourceManager.GetString("TypeCannotGoIntoCluster", resourceCulture);
            }
        }
        
        internal static string TypeCoercionWarning {
            get {
                return ResourceManager.GetString("TypeCoercionWarning", resourceCulture);
            }
        }
        
        internal static string TypeConflict {
            get {
                return ResourceManager.GetString("TypeConflict", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionCannotBeRecursive {
            get {
                return ResourceManager.GetString("TypeDefinitionCannotBeRecursive", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionCannotBeVoid {
            get {
                return ResourceManager.GetString("TypeDefinitionCannotBeVoid", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionCannotCompileWithoutLoadedMembers {
            get {
                return ResourceManager.GetString("TypeDefinitionCannotCompileWithoutLoadedMembers", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionDeferringExportsChangedNotifications {
            get {
                return ResourceManager.GetString("TypeDefinitionDeferringExportsChangedNotifications", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionRestrictedReference {
            get {
                return ResourceManager.GetString("TypeDefinitionRestrictedReference", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionUpdateRejectedByControlToPreserveValues {
            get {
                return ResourceManager.GetString("TypeDefinitionUpdateRejectedByControlToPreserveValues", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionUpdateRejectedByLiteralToMaintainValidControlHierarchy {
            get {
                return ResourceManager.GetString("TypeDefinitionUpdateRejectedByLiteralToMaintainValidControlHierarchy", resourceCulture);
            }
        }
        
        internal static string TypeDefinitionUpdateRejectedByLiteralToPreserveValues {
            get {
                return ResourceManager.GetString("TypeDefinitionUpdateRejectedByLiteralToPreserveValues", resourceCulture);
            }
        }
        
        internal static string TypeExceedsMaximumClusterComplexity {
            get {
                return ResourceManager.GetString("TypeExceedsMaximumClusterComplexity", resourceCulture);
            }
        }
        
        internal static string TypePropagationCouldNotConverge {
            get {
                return ResourceManager.GetString("TypePropagationCouldNotConverge", resourceCulture);
            }
        }
        
        internal static string TypePropagationNeverExecuted {
            get {
                return ResourceManager.GetString("TypePropagationNeverExecuted", resourceCulture);
            }
        }
        
        internal static string UnconfiguredArrayControlType {
            get {
                return ResourceManager.GetString("UnconfiguredArrayControlType", resourceCulture);
            }
        }
        
        internal static string UnknownContent {
            get {
                return ResourceManager.GetString("UnknownContent", resourceCulture);
            }
        }
        
        internal static string UnknownDirectionProblem {
            get {
                return ResourceManager.GetString("UnknownDirectionProblem", resourceCulture);
            }
        }
        
        internal static string UnknownTypeDataItemOnTarget {
            get {
                return ResourceManager.GetString("UnknownTypeDataItemOnTarget", resourceCulture);
            }
        }
        
        internal static string UnknownTypeTerminalOnTarget {
            get {
                return ResourceManager.GetString("UnknownTypeTerminalOnTarget", resourceCulture);
            }
        }
        
        internal static string UnsupportedConstantOnTarget {
            get {
                return ResourceManager.GetString("UnsupportedConstantOnTarget", resourceCulture);
            }
        }
        
        internal static string UnsupportedControl {
            get {
                return ResourceManager.GetString("UnsupportedControl", resourceCulture);
            }
        }
        
        internal static string UnsupportedDocumentTypeOnTarget {
            get {
                return ResourceManager.GetString("UnsupportedDocumentTypeOnTarget", resourceCulture);
            }
        }
        
        internal static string UnsupportedIndicator {
            get {
                return ResourceManager.GetString("UnsupportedIndicator", resourceCulture);
            }
        }
        
        internal static string UnsupportedNodeOnTarget {
            get {
                return ResourceManager.GetString("UnsupportedNodeOnTarget", resourceCulture);
            }
        }
        
        internal static string UnsupportedPropertyNodeInstanceType {
            get {
                return ResourceManager.GetString("UnsupportedPropertyNodeInstanceType", resourceCulture);
            }
        }
        
        internal static string UnsupportedTerminalOnConnectorPane {
            get {
                return ResourceManager.GetString("UnsupportedTerminalOnConnectorPane", resourceCulture);
            }
        }
        
        internal static string UnsupportedTypeDataItemOnTarget {
            get {
                return ResourceManager.GetString("UnsupportedTypeDataItemOnTarget", resourceCulture);
            }
        }
        
        internal static string UnsupportedTypeDefinitionOnTarget {
            get {
                return ResourceManager.GetString("UnsupportedTypeDefinitionOnTarget", resourceCulture);
            }
        }
        
        internal static string UnsupportedTypeForGrowableAddNode {
            get {
                return ResourceManager.GetString("UnsupportedTypeForGrowableAddNode", resourceCulture);
            }
        }
        
        internal static string UnsupportedTypeForGrowableMultiplyNode {
            get {
                return ResourceManager.GetString("UnsupportedTypeForGrowableMultiplyNode", resourceCulture);
            }
        }
        
        internal static string UnsupportedTypeOnPolymorphicTerminal {
            get {
                return ResourceManager.GetString("UnsupportedTypeOnPolymorphicTerminal", resourceCulture);
            }
        }
        
        internal static string UnsupportedTypeOnTerminalForTarget {
            get {
                return ResourceManager.GetString("UnsupportedTypeOnTerminalForTarget", resourceCulture);
            }
        }
        
        internal static string ValuesNotComparable {
            get {
                return ResourceManager.GetString("ValuesNotComparable", resourceCulture);
            }
        }
        
        internal static string VoidTypeConstant {
            get {
                return ResourceManager.GetString("VoidTypeConstant", resourceCulture);
            }
        }
        
        internal static string VoidTypeControl {
            get {
                return ResourceManager.GetString("VoidTypeControl", resourceCulture);
            }
        }
        
        internal static string VoidTypeDataItem {
            get {
                return ResourceManager.GetString("VoidTypeDataItem", resourceCulture);
            }
        }
        
        internal static string VoidTypeInputTerminal {
            get {
                return ResourceManager.GetString("VoidTypeInputTerminal", resourceCulture);
            }
        }
        
        internal static string VoidTypeOnShiftRegister {
            get {
                return ResourceManager.GetString("VoidTypeOnShiftRegister", resourceCulture);
            }
        }
        
        internal static string VoidTypeTerminal {
            get {
                return ResourceManager.GetString("VoidTypeTerminal", resourceCulture);
            }
        }
        
        internal static string WidthSmallerThanPrecisionWarning {
            get {
                return ResourceManager.GetString("WidthSmallerThanPrecisionWarning", resourceCulture);
            }
        }
        
        internal static string WidthSmallerThanSignificantDigitsWarning {
            get {
                return ResourceManager.GetString("WidthSmallerThanSignificantDigitsWarning", resourceCulture);
            }
        }
        
        internal static string WireAsynchronousMismatch {
            get {
                return ResourceManager.GetString("WireAsynchronousMismatch", resourceCulture);
            }
        }
        
        internal static string WireDirectionConflictError {
            get {
                return ResourceManager.GetString("WireDirectionConflictError", resourceCulture);
            }
        }
        
        internal static string WiredTypeDoesNotHaveProperties {
            get {
                return ResourceManager.GetString("WiredTypeDoesNotHaveProperties", resourceCulture);
            }
        }
        
        internal static string WireLooseEnds {
            get {
                return ResourceManager.GetString("WireLooseEnds", resourceCulture);
            }
        }
        
        internal static string WireNoSource {
            get {
                return ResourceManager.GetString("WireNoSource", resourceCulture);
            }
        }
        
        internal static string WireTooManySources {
            get {
                return ResourceManager.GetString("WireTooManySources", resourceCulture);
            }
        }
        
        internal static string ZeroRootControlsInTypeDefinition {
            get {
                return ResourceManager.GetString("ZeroRootControlsInTypeDefinition", resourceCulture);
            }
        }
        
        internal static string ZeroWithMinusWarning {
            get {
                return ResourceManager.GetString("ZeroWithMinusWarning", resourceCulture);
            }
        }
        
        internal static string ZeroWithoutWidthWarning {
            get {
                return ResourceManager.GetString("ZeroWithoutWidthWarning", resourceCulture);
            }
        }
    }
}
