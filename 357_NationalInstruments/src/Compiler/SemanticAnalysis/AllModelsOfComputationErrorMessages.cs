using NationalInstruments.CommonModel;

#pragma warning disable 1591  // For field Xml Comments
namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Messages for all models of computation.
    /// Model-specific error messages may be defined in additional classes.
    /// </summary>
    public static class AllModelsOfComputationErrorMessages
    {
        /// <summary>String.ResourceDictionaryName</summary>
        public const string ResourceDictionaryName = "NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputation";

        /// <summary>
        /// Convenience method for creating message descriptors.
        /// </summary>
        /// <param name="messageKey"></param>
        /// <returns></returns>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            // Every descriptor in this class is built here, so all of them share the same resource
            // dictionary and differ only by the key string. ResourceDictionaryName is a const, so
            // its value is fixed at compile time and is available no matter which static field
            // initializer runs first. If it were turned into a static readonly field declared
            // after the descriptors, it could still be null when they are built. The key is passed
            // through exactly as written, and by convention each key repeats its field's name.
            // Renaming a field therefore leaves its key unchanged, while editing a key string
            // requires a matching entry in the localized dictionary. Nothing here checks for
            // duplicate or empty keys, so two fields given the same key would point at the same
            // localized message.
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// The direction of a block diagram object cannot be determined.
        /// </summary>
        public static readonly MessageDescriptor UnknownDirectionProblem = CreateMessageDescriptor("UnknownDirectionProblem");

        /// <summary>
        /// There is too much feedback in the network of downsizes, probably due to a cycle with downsize / upsize.
        /// </summary>
        public static readonly MessageDescriptor TypePropagationCouldNotConverge = CreateMessageDescriptor("TypePropagationCouldNotConverge");

        /// <summary>
        /// A block diagram was unable to execute.
        /// This is possible when a wire is missing a source.
        /// </summary>
        public static readonly MessageDescriptor TypePropagationNeverExecuted = CreateMessageDescriptor("TypePropagationNeverExecuted");

        /// <summary>
        /// An indexing block diagram object has an indexing terminal
        /// that is not wireable due to data communications constraints.
        /// </summary>
        public static readonly MessageDescriptor InvalidIndexWired = CreateMessageDescriptor("InvalidIndexWired");

        /// <summary>
        /// An indexing block diagram object has too many indexing terminals wired.
        /// </summary>
        public static readonly MessageDescriptor OnlyOneIndexWireable = CreateMessageDescriptor("OnlyOneIndexWireable");

        /// <summary>
        /// The Element type of an indexing node is a type that cannot go inside a cluster.  This can happen if the element type contains a type with no default value (a void, file refnum, etc.)
        /// </summary>
        public static readonly MessageDescriptor TypeCannotGoIntoCluster = CreateMessageDescriptor("TypeCannotGoIntoCluster");

        /// <summary>
        /// Not all comparable terminals are connected to a value of the same comparable class (both real or both integer)  
        /// </summary>
        public static readonly MessageDescriptor ValuesNotComparable = CreateMessageDescriptor("ValuesNotComparable");

        /// <summary>
        /// A cycle of wires in the block diagram has been detected and ignored.
        /// </summary>
        public static readonly MessageDescriptor CycleDetected = CreateMessageDescriptor("CycleDetected");

        /// <summary>
        /// The direction of something on node is unknown. 
        /// </summary>
        public static readonly MessageDescriptor DirectionProblemOnNode = CreateMessageDescriptor("DirectionProblemOnNode");

        /// <summary>
        /// A node in the block diagram is not supported by the compiler.
        /// </summary>
        public static readonly MessageDescriptor NodeUnsupportedByCompiler = CreateMessageDescriptor("NodeUnsupportedByCompiler");

        /// <summary>
        /// A constant is unwired.
        /// </summary>
        public static readonly MessageDescriptor ConstantIsUnwired = CreateMessageDescriptor("ConstantIsUnwired");

        /// <summary>
        /// A <see cref="DataAccessor"/> with a variable reference binding has no target assigned.
        /// </summary>
        public static readonly MessageDescriptor DataAccessorHasNoBinding = CreateMessageDescriptor("DataAccessorHasNoBinding");
        /// <summary>
        /// Same as <see cref="ConstantIsUnwired"/> but with a different error message usable for controls.
        /// </summary>
        public static readonly MessageDescriptor ControlIsUnwired = CreateMessageDescriptor("ControlIsUnwired");
        /// <summary>
        /// Same as <see cref="ConstantIsUnwired"/> but with a different error message usable for indicators.
        /// </summary>
        public static readonly MessageDescriptor IndicatorIsUnwired = CreateMessageDescriptor("IndicatorIsUnwired");

        /// <summary>
        /// A latched boolean may not bind another property if the target takes a non-boolean value.
        /// </summary>
        public static readonly MessageDescriptor LatchedBooleanCannotBindOtherProperties = CreateMessageDescriptor("LatchedBooleanCannotBindOtherProperties");
        /// <summary>
        /// The data item acting as a latched boolean may only have one terminal in the diagram.
        /// </summary>
        public static readonly MessageDescriptor OnlyOneTerminalPerLatchedBoolean = CreateMessageDescriptor("OnlyOneTerminalPerLatchedBoolean");
        /// <summary>
        /// The terminal on the diagram must be an output, not an input.
        /// </summary>
        public static readonly MessageDescriptor LatchedBooleanTerminalMustBeReadOnly = CreateMessageDescriptor("LatchedBooleanTerminalMustBeReadOnly");
        /// <summary>
        /// A latched boolean may not be defined on the connector pane, only as a data accessor node on the diagram.
        /// </summary>
        public static readonly MessageDescriptor LatchedBooleanCannotBeOnConPane = CreateMessageDescriptor("LatchedBooleanCannotBeOnConPane");

        /// <summary>
        /// Some <see cref="DataItem"/> object is bound to a property that no longer exists,
        /// or no longer has a getter and/or a setter corresponding to the bound mode.
        /// </summary>
        public static readonly MessageDescriptor DataItemBoundToInvalidProperty = CreateMessageDescriptor("DataItemBoundToInvalidProperty");
        /// <summary>
        /// The type implied by the path binding on some <see cref="DataItem"/> forms a cycle.
        /// </summary>
        public static readonly MessageDescriptor DataItemPropertyFormsInvalidCycle = CreateMessageDescriptor("DataItemPropertyFormsInvalidCycle");

        /// <summary>
        /// Some property node is wired with a pass-through that changes types.
        /// </summary>
        public static readonly MessageDescriptor PropertyChangingTypeError = CreateMessageDescriptor("PropertyChangingTypeError");
        /// <summary>
        /// A property rejects the wired type on an unbuffered pass-through.
        /// </summary>
        public static readonly MessageDescriptor PropertyRejectsTypeUnbuffered = CreateMessageDescriptor("PropertyRejectsTypeUnbuffered");

        /// <summary>
        /// A property rejects the wired type on a buffered pass-through.
        /// </summary>
        public static readonly MessageDescriptor PropertyRejectsTypeBuffered = CreateMessageDescriptor("PropertyRejectsTypeBuffered");

        /// <summary>
        /// A method call has no chosen override.
        /// </summary>
        public static readonly MessageDescriptor NoChosenOverrideForMethodCall = CreateMessageDescriptor("NoChosenOverrideForMethodCall");

        /// <summary>
        /// The path to a shared library is invalid.
        /// </summary>
        public static readonly MessageDescriptor InvalidSharedLibraryPath = CreateMessageDescriptor("InvalidSharedLibraryPath");

        /// <summary>
        /// A generic type is invalid.
        /// </summary>
        public static readonly MessageDescriptor InvalidGenericType = CreateMessageDescriptor("InvalidGenericType");

        /// <summary>
        /// One or more <see cref="CallNode"/> terminals does not correspond to the VI being called in the diagram
        /// </summary>
        public static readonly MessageDescriptor MethodCallSignatureMismatch = CreateMessageDescriptor("MethodCallSignatureMismatch");

        /// <summary>
        /// A method call has no target or the specified target no longer exists.
        /// </summary>
        public static readonly MessageDescriptor NoValidMethodCallTarget = CreateMessageDescriptor("NoValidMethodCallTarget");

        /// <summary>
        /// One or more scripted nodes have errors.
        /// </summary>
        public static readonly MessageDescriptor ScriptedNodeHasErrors = CreateMessageDescriptor("ScriptedNodeHasErrors");

        /// <summary>
        /// A scripted node has a type error.
        /// </summary>
        public static readonly MessageDescriptor ScriptedTypeError = CreateMessageDescriptor("ScriptedTypeError");

        /// <summary>
        /// Informs user that the node is incomplete.
        /// </summary>
        public static readonly MessageDescriptor PropertyPathNotSet = CreateMessageDescriptor("PropertyPathNotSet");

        /// <summary>
        /// Issues an error that the bound property path refers to a property that does not exist.
        /// </summary>
        public static readonly MessageDescriptor PropertyDoesNotExist = CreateMessageDescriptor("PropertyDoesNotExist");

        /// <summary>
        /// Issues an error that the bound property path refers to a property that is write-only.
        /// </summary>
        public static readonly MessageDescriptor PropertyIsWriteOnly = CreateMessageDescriptor("PropertyIsWriteOnly");

        /// <summary>
        /// Issues an error that a component of the bound dotted property path is write-only.
        /// </summary>
        public static readonly MessageDescriptor DottedPropertyIsWriteOnly = CreateMessageDescriptor("DottedPropertyIsWriteOnly");

        /// <summary>
        /// Issues an error that the bound property path refers to a property that is read-only.
        /// </summary>
        public static readonly MessageDescriptor PropertyIsReadOnly = CreateMessageDescriptor("PropertyIsReadOnly");


        /// <summary>
        /// Issues an error that the bound property name matches multiple properties.
        /// </summary>
        public static readonly MessageDescriptor AmbiguousProperty = CreateMessageDescriptor("AmbiguousProperty");

        /// <summary>
        /// Issues an error because a property node has 0 property items.
        /// </summary>
        public static readonly MessageDescriptor MustHaveAtLeastOnePropertyItem = CreateMessageDescriptor("MustHaveAtLeastOnePropertyItem");
        /// <summary>
        /// Issues an error because a property node is processing a type that does not have properties.
        /// </summary>
        public static readonly MessageDescriptor CannotTraverseType = CreateMessageDescriptor("CannotTraverseType");

        /// <summary>
        /// Issues an error because the type wired to a property node does not have properties.
        /// </summary>
        public static readonly MessageDescriptor WiredTypeDoesNotHaveProperties = CreateMessageDescriptor("WiredTypeDoesNotHaveProperties");

        /// <summary>
        /// Too few format specifiers in the format string.
        /// </summary>
        public static readonly MessageDescriptor TooFewFormatSpecifiers = CreateMessageDescriptor("TooFewFormatSpecifiers");

        /// <summary>
        /// Too many format specifiers in the format string.
        /// </summary>
        public static readonly MessageDescriptor TooManyFormatSpecifiers = CreateMessageDescriptor("TooManyFormatSpecifiers");

        /// <summary>
        /// Not all terminals are assigned a format specifier.
        /// </summary>
        public static readonly MessageDescriptor NotAllTerminalsAssigned = CreateMessageDescriptor("NotAllTerminalsAssigned");

        /// <summary>
        /// An invalid element is wired to a string node.
        /// </summary>
        public static readonly MessageDescriptor InvalidElementWired = CreateMessageDescriptor("InvalidElementWired");

        /// <summary>
        /// Specified format specifier is invalid.
        /// </summary>
        public static readonly MessageDescriptor InvalidFormatSpecifier = CreateMessageDescriptor("InvalidFormatSpecifier");

        /// <summary>
        /// Format specifier does not match the data type of argument that format specifier refers to.
        /// </summary>
        public static readonly MessageDescriptor FormatSpecifierTypeMismatch = CreateMessageDescriptor("FormatSpecifierTypeMismatch");

        /// <summary>
        /// A time format contains no parts used to create the time string.  This is an error.
        /// </summary>
        public static readonly MessageDescriptor EmptyTimeFormat = CreateMessageDescriptor("EmptyTimeFormat");

        /// <summary>
        /// The dollar modifier cannot be used.
        /// </summary>
        public static readonly MessageDescriptor CannotUseDollarModifier = CreateMessageDescriptor("CannotUseDollarModifier");

        /// <summary>
        /// Signals that modifiers in the format specifier will be ignored.
        /// </summary>
        public static readonly MessageDescriptor FormatModifiersWillBeIgnored = CreateMessageDescriptor("FormatModifiersWillBeIgnored");

        /// <summary>
        ///   Caret format specifier warning.
        /// </summary>
        public static readonly MessageDescriptor CaretSpecifierWarning = CreateMessageDescriptor("CaretSpecifierWarning");

        /// <summary>
        ///   Minus modifier is specified without width on the node instance.
        /// </summary>
        public static readonly MessageDescriptor MinusWithoutWidthWarning = CreateMessageDescriptor("MinusWithoutWidthWarning");

        /// <summary>
        ///   Zero modifier is specified without width on the node instance.
        /// </summary>
        public static readonly MessageDescriptor ZeroWithoutWidthWarning = CreateMessageDescriptor("ZeroWithoutWidthWarning");

        /// <summary>
        ///   Zero and minus modifiers are specified together on the node instance.
        /// </summary>
        public static readonly MessageDescriptor ZeroWithMinusWarning = CreateMessageDescriptor("ZeroWithMinusWarning");

        /// <summary>
        ///   Pound sign is specified on the integer terminal.
        /// </summary>
        public static readonly MessageDescriptor PoundWithIntegerWarning = CreateMessageDescriptor("PoundWithIntegerWarning");

        /// <summary>
        ///   Width is smaller than precision for the node instance.
        /// </summary>
        public static readonly MessageDescriptor WidthSmallerThanPrecisionWarning = CreateMessageDescriptor("WidthSmallerThanPrecisionWarning");

        /// <summary>
        ///   Width is smaller than significant digits for the node instance.
        /// </summary>
        public static readonly MessageDescriptor WidthSmallerThanSignificantDigitsWarning = CreateMessageDescriptor("WidthSmallerThanSignificantDigitsWarning");

        /// <summary>
        ///   Not consistent data type and format specifier is detected for time.
        /// </summary>
        public static readonly MessageDescriptor InvalidTimeSpecifierWarning = CreateMessageDescriptor("InvalidTimeSpecifierWarning");

        /// <summary>
        /// A loop has no loop limit.
        /// </summary>
        public static readonly MessageDescriptor NoLoopLimit = CreateMessageDescriptor("NoLoopLimit");

        /// <summary>
        /// The type of a case range does not match the selector type.
        /// </summary>
        public static readonly MessageDescriptor RangeCaseSelectorTypeMismatch = CreateMessageDescriptor("RangeCaseSelectorTypeMismatch");

        /// <summary>
        /// At least one case range overlaps another range.
        /// </summary>
        public static readonly MessageDescriptor CaseRangeOverlap = CreateMessageDescriptor("CaseRangeOverlap");

        /// <summary>
        /// The case selector does not cover all values and has no default diagram.
        /// </summary>
        public static readonly MessageDescriptor CaseMissingRangeValueAndNoDefaultDiagram = CreateMessageDescriptor("CaseMissingRangeValueAndNoDefaultDiagram");

        /// <summary>
        /// A case diagram does not have a selector range
        /// </summary>
        public static readonly MessageDescriptor CaseWithNoRange = CreateMessageDescriptor("CaseWithNoRange");

        /// <summary>
        /// A block diagram object is involved in a cycle.  The type of this or these objects cannot be inferred automatically.
        /// </summary>
        public static readonly MessageDescriptor MemberOfCycle = CreateMessageDescriptor("MemberOfCycle");

        /// <summary>
        /// The run-time type is not the same as what is stated in the diagram.  Type conversion will occur.
        /// </summary>
        public static readonly MessageDescriptor TypeCoercionWarning = CreateMessageDescriptor("TypeCoercionWarning");

        /// <summary>
        /// A required terminal is not connected.
        /// </summary>
        public static readonly MessageDescriptor RequiredTerminalUnconnected = CreateMessageDescriptor("RequiredTerminalUnconnected");

        /// <summary>
        /// Input to a method call or node is not wired.
        /// </summary>
        public static readonly MessageDescriptor InputUnwiredWarning = CreateMessageDescriptor("InputUnwiredWarning");

        /// <summary>
        /// Output to a method call or node is not wired.
        /// </summary>
        public static readonly MessageDescriptor OutputUnwiredWarning = CreateMessageDescriptor("OutputUnwiredWarning");

        /// <summary>A numeric type could not be resolved to simple fixed-point, floating-point, or integer types.</summary>
        public static readonly MessageDescriptor PolymorphicTypeConflictFixedPoint = CreateMessageDescriptor("PolymorphicTypeConflictFixedPoint");

        /// <summary>A class conversion is not agreed to by the involved polymorphic type.</summary>
        public static readonly MessageDescriptor ClassConflict = CreateMessageDescriptor("ClassConflict");

        /// <summary>
        /// One or more terminal's types conflict.
        /// </summary>        
        public static readonly MessageDescriptor TypeConflict = CreateMessageDescriptor("TypeConflict");

        /// <summary>
        /// One or more array terminals have conflicting dimensions.
        /// </summary>
        public static readonly MessageDescriptor DimensionConflict = CreateMessageDescriptor("DimensionConflict");

        /// <summary>
        /// One or more cluster terminals hold clusters with conflicting elements.
        /// </summary>
        public static readonly MessageDescriptor ClusterElementsConflict = CreateMessageDescriptor("ClusterElementsConflict");

        /// <summary>A plugin node has a terminal that cannot be plugged in.</summary>
        public static readonly MessageDescriptor PluginNodeTerminalBad = CreateMessageDescriptor("PluginNodeTerminalBad");

        /// <summary>A (required) terminal was void, and no action was taken because it has no value.</summary>
        public static readonly MessageDescriptor VoidTypeTerminal = CreateMessageDescriptor("VoidTypeTerminal");

        /// <summary>A terminal uses a type that is not supported for the target.</summary>
        public static readonly MessageDescriptor UnsupportedTypeOnTerminalForTarget = CreateMessageDescriptor("UnsupportedTypeOnTerminalForTarget");

        /// <summary>
        /// A tunnel has no source.
        /// </summary>
        public static readonly MessageDescriptor TunnelHasNoSource = CreateMessageDescriptor("TunnelHasNoSource");

        /// <summary>
        /// A tunnel has too many sources.
        /// </summary>
        public static readonly MessageDescriptor TunnelHasTooManySources = CreateMessageDescriptor("TunnelHasTooManySources");

        /// <summary>
        /// A wire has no sources.
        /// </summary>
        public static readonly MessageDescriptor WireNoSource = CreateMessageDescriptor("WireNoSource");

        /// <summary>
        /// A wire has too many sources.
        /// </summary>
        public static readonly MessageDescriptor WireTooManySources = CreateMessageDescriptor("WireTooManySources");

        /// <summary>
        /// A wire has loose ends.
        /// </summary>
        public static readonly MessageDescriptor WireLooseEnds = CreateMessageDescriptor("WireLooseEnds");

        /// <summary>
        /// A wire connects terminals with mismatched synchronization.
        /// </summary>
        public static readonly MessageDescriptor WireAsynchronousMismatch = CreateMessageDescriptor("WireAsynchronousMismatch");

        /// <summary>
        /// A wire has a direction conflict.
        /// </summary>
        public static readonly MessageDescriptor WireDirectionConflictError = CreateMessageDescriptor("WireDirectionConflictError");

        /// <summary>
        /// Obsolete method or property referenced by a diagram node.
        /// </summary>
        public static readonly MessageDescriptor ObsoleteMethodOrProperty = CreateMessageDescriptor("ObsoleteMethodOrProperty");

        /// <summary>A data item of an unsupported type is on the target.</summary>
        public static readonly MessageDescriptor UnsupportedTypeDataItemOnTarget = CreateMessageDescriptor("UnsupportedTypeDataItemOnTarget");

        /// <summary>A data item of unknown type is on the target.</summary>
        public static readonly MessageDescriptor UnknownTypeDataItemOnTarget = CreateMessageDescriptor("UnknownTypeDataItemOnTarget");

        /// <summary>A terminal of unknown type is on the target.</summary>
        public static readonly MessageDescriptor UnknownTypeTerminalOnTarget = CreateMessageDescriptor("UnknownTypeTerminalOnTarget");

        /// <summary>An unsupported node is on the target.</summary>
        public static readonly MessageDescriptor UnsupportedNodeOnTarget = CreateMessageDescriptor("UnsupportedNodeOnTarget");

        /// <summary>An unsupported constant is on the target.</summary>
        public static readonly MessageDescriptor UnsupportedConstantOnTarget = CreateMessageDescriptor("UnsupportedConstantOnTarget");

        /// <summary>An unsupported type definition is on the target.</summary>
        public static readonly MessageDescriptor UnsupportedTypeDefinitionOnTarget = CreateMessageDescriptor("UnsupportedTypeDefinitionOnTarget");

        /// <summary>A recursive cycle does not converge.</summary>
        public static readonly MessageDescriptor RecursiveCycleDoesNotConverge = CreateMessageDescriptor("RecursiveCycleDoesNotConverge");

        /// <summary>Several <see cref="Terminal"/> are polymorphic, but the types conflict.  
        /// </summary>
        public static readonly MessageDescriptor PolymorphicTypeConflict = CreateMessageDescriptor("PolymorphicTypeConflict");

        /// <summary>A numeric polymorphic terminal does not accept complex types.</summary>
        public static readonly MessageDescriptor NumericPolymorphicTerminalDoesNotAcceptComplex = CreateMessageDescriptor("NumericPolymorphicTerminalDoesNotAcceptComplex");

        /// <summary>A terminal cannot accept a class type.</summary>
        public static readonly MessageDescriptor TerminalCannotAcceptClassGType = CreateMessageDescriptor("TerminalCannotAcceptClassGType");

        /// <summary>A fixed-point type exceeds the maximum word length.</summary>
        public static readonly MessageDescriptor FixedPointTypeExceededMaximumWordLength = CreateMessageDescriptor("FixedPointTypeExceededMaximumWordLength");

        /// <summary>A fixed-point type exceeds the maximum word length in the type definition.</summary>
        public static readonly MessageDescriptor FixedPointTypeExceededMaximumWordLengthInTypeDefinition = CreateMessageDescriptor("FixedPointTypeExceededMaximumWordLengthInTypeDefinition");

        /// <summary>
        /// A data item has void type.
        /// </summary>
        public static readonly MessageDescriptor VoidTypeDataItem = CreateMessageDescriptor("VoidTypeDataItem");

        /// <summary>
        /// Issued when a cluster type is empty.
        /// </summary>
        public static readonly MessageDescriptor EmptyClusterType = CreateMessageDescriptor("EmptyClusterType");
        /// <summary>
        /// A cluster control has no elements.
        /// </summary>
        public static readonly MessageDescriptor EmptyClusterControlType = CreateMessageDescriptor("EmptyClusterControlType");

        /// <summary>
        /// An array control has not been configured.
        /// </summary>
        public static readonly MessageDescriptor UnconfiguredArrayControlType = CreateMessageDescriptor("UnconfiguredArrayControlType");


        /// <summary>An array type and its corresponding array value do not match.</summary>
        public static readonly MessageDescriptor ArrayTypeAndValueMismatch = CreateMessageDescriptor("ArrayTypeAndValueMismatch");


        /// <summary>Cluster elements have duplicate names.</summary>
        public static readonly MessageDescriptor ClusterElementsHaveDuplicateNames = CreateMessageDescriptor("ClusterElementsHaveDuplicateNames");

        /// <summary>
        /// All Cluster elements must have valid non-empty names.
        /// </summary>
        public static readonly MessageDescriptor ClusterElementHasEmptyName = CreateMessageDescriptor("ClusterElementHasEmptyName");

        /// <summary>Enumeration types conflict.</summary>
        public static readonly MessageDescriptor EnumerationConflict = CreateMessageDescriptor("EnumerationConflict");

        /// <summary>
        /// issued when inputs to a comparison node are not comparable.
        /// </summary>
        public static readonly MessageDescriptor InputNotComparable = CreateMessageDescriptor("InputNotComparable");

        /// <summary>Add a message when unsupported types are wired into an add growable node.</summary>
        public static readonly MessageDescriptor UnsupportedTypeForGrowableAddNode = CreateMessageDescriptor("UnsupportedTypeForGrowableAddNode");

        /// <summary>Add a message when unsupported types are wired into a multiply growable node.</summary>
        public static readonly MessageDescriptor UnsupportedTypeForGrowableMultiplyNode = CreateMessageDescriptor("UnsupportedTypeForGrowableMultiplyNode");

        /// <summary>A floating-point type has fixed-point limits.</summary>
        public static readonly MessageDescriptor DoubleWithFixedPointLimits = CreateMessageDescriptor("DoubleWithFixedPointLimits");


        /// <summary>A fixed-point type exceeded the configured word length limit.</summary>
        public static readonly MessageDescriptor FixedPointTypeExceededConfiguredWordLengthLimit = CreateMessageDescriptor("FixedPointTypeExceededConfiguredWordLengthLimit");


        /// <summary>An internal fixed-point type exceeded the target's maximum word length.</summary>
        public static readonly MessageDescriptor InternalFixedPointTypeExceededTargetMaximumWordLength = CreateMessageDescriptor("InternalFixedPointTypeExceededTargetMaximumWordLength");

        /// <summary>A string constant has a non-ASCII character.</summary>
        public static readonly MessageDescriptor StringConstantHasNonAsciiCharacter = CreateMessageDescriptor("StringConstantHasNonAsciiCharacter");

        /// <summary>When reinterpreting a number, the from and to type must have the same word length.</summary>
        public static readonly MessageDescriptor ReinterpretNumberWordLengthMismatch = CreateMessageDescriptor("ReinterpretNumberWordLengthMismatch");

        /// <summary>
        /// Fixed sizes conflict.
        /// </summary>
        public static readonly MessageDescriptor FixedSizeConflict = CreateMessageDescriptor("FixedSizeConflict");

        /// <summary>
        /// Fixed point cyclic type growth is unable to find the correct type.
        /// </summary>
        public static readonly MessageDescriptor FixedPointCyclicTypeGrowth = CreateMessageDescriptor("FixedPointCyclicTypeGrowth");


        /// <summary>An internal fixed-point type exceeded the maximum input word length.</summary>
        public static readonly MessageDescriptor InternalFixedPointTypeExceededMaximumInputWordLength = CreateMessageDescriptor("InternalFixedPointTypeExceededMaximumInputWordLength");

        /// <summary>An internal fixed-point type exceeded the maximum accumulator size.</summary>
        public static readonly MessageDescriptor InternalFixedPointTypeExceededMaximumAccumulatorSize = CreateMessageDescriptor("InternalFixedPointTypeExceededMaximumAccumulatorSize");

        /// <summary>A case structure is missing necessary diagrams.</summary>
        public static readonly MessageDescriptor CaseMissingNecessaryDiagrams = CreateMessageDescriptor("CaseMissingNecessaryDiagrams");

        /// <summary>A constant has void type.</summary>
        public static readonly MessageDescriptor VoidTypeConstant = CreateMessageDescriptor("VoidTypeConstant");

        /// <summary>There is a conflict between a scalar and an array type.</summary>
        public static readonly MessageDescriptor ScalarToArrayTypeConflict = CreateMessageDescriptor("ScalarToArrayTypeConflict");

        /// <summary>A control has void type.</summary>
        public static readonly MessageDescriptor VoidTypeControl = CreateMessageDescriptor("VoidTypeControl");

        /// <summary>Cluster sizes conflict.</summary>
        public static readonly MessageDescriptor ClusterSizeConflict = CreateMessageDescriptor("ClusterSizeConflict");

        /// <summary>Too many terminals to a method call.</summary>
        public static readonly MessageDescriptor MethodCallHasTooManyTerminals = CreateMessageDescriptor("MethodCallHasTooManyTerminals");

        /// <summary>A placeholder node was added to the block diagram.</summary>
        public static readonly MessageDescriptor PlaceholderNodeAdded = CreateMessageDescriptor("PlaceholderNodeAdded");

        /// <summary>A fixed point type does not have the dynamic range required.</summary>
        public static readonly MessageDescriptor FixedPointExceededDynamicRange = CreateMessageDescriptor("FixedPointExceededDynamicRange");

        /// <summary>Only fixed-point and integer numbers are supported.</summary>
        public static readonly MessageDescriptor OnlySupportFixedPointAndInteger = CreateMessageDescriptor("OnlySupportFixedPointAndInteger");

        /// <summary>A placeholder tunnel was added to the block diagram.</summary>
        public static readonly MessageDescriptor PlaceholderTunnelAdded = CreateMessageDescriptor("PlaceholderTunnelAdded");

        /// <summary>An input array terminal exceeds the maximum number of dimensions.</summary>
        public static readonly MessageDescriptor InputArrayTerminalExceededMaximumDimensions = CreateMessageDescriptor("InputArrayTerminalExceededMaximumDimensions");

        /// <summary>The instance type of a property node is unsupported.</summary>
        public static readonly MessageDescriptor UnsupportedPropertyNodeInstanceType = CreateMessageDescriptor("UnsupportedPropertyNodeInstanceType");

        /// <summary>Shift registers may not have void type.</summary>
        public static readonly MessageDescriptor VoidTypeOnShiftRegister = CreateMessageDescriptor("VoidTypeOnShiftRegister");
        /// <summary>
        /// Profiling is not supported on stateless and non-reentrant VIs.
        /// </summary>
        public static readonly MessageDescriptor ProfilingNotSupportedOnStatelessAndNoneReentrant = CreateMessageDescriptor("ProfilingNotSupportedOnStatelessAndNoneReentrant");

        /// <summary>
        /// Too 'complex' type - too deep cluster nesting - too many cluster elements.
        /// </summary>
        public static readonly MessageDescriptor TypeExceedsMaximumClusterComplexity = CreateMessageDescriptor("TypeExceedsMaximumClusterComplexity");

        /// <summary>A conditional disable structure has no active frame and no default.</summary>
        public static readonly MessageDescriptor DisableMissingActiveFrameAndNoDefault = CreateMessageDescriptor("DisableMissingActiveFrameAndNoDefault");

        /// <summary>Dynamic conditional disable has identical expressions.</summary>
        public static readonly MessageDescriptor DisableIdenticalExpression = CreateMessageDescriptor("DisableIdenticalExpression");

        /// <summary>A conditional disable structure has more than 1 true condition.</summary>
        public static readonly MessageDescriptor DisableMultipleTrueConditions = CreateMessageDescriptor("DisableMultipleTrueConditions");

        /// <summary>A terminal must be disconnected.</summary>
        public static readonly MessageDescriptor TerminalMustBeDisconnected = CreateMessageDescriptor("TerminalMustBeDisconnected");

        /// <summary>A placeholder structure was added to the block diagram.</summary>
        public static readonly MessageDescriptor PlaceholderStructureAdded = CreateMessageDescriptor("PlaceholderStructureAdded");

        /// <summary>Issues an error for a DllFunction with a generic error.</summary>
        public static readonly MessageDescriptor CannotLoadDllGeneral = CreateMessageDescriptor("CannotLoadDllGeneral");

        /// <summary>Issues an error for a DllFunction bitsize</summary>
        public static readonly MessageDescriptor CannotLoadDllBitSize = CreateMessageDescriptor("CannotLoadDllBitSize");

        /// <summary>Issues an error that a function of a DLL cannot be loaded.</summary>
        public static readonly MessageDescriptor CannotLoadDllFunction = CreateMessageDescriptor("CannotLoadDllFunction");

        /// <summary>Issues an error that the abort function of a DLL cannot be loaded.</summary>
        public static readonly MessageDescriptor CannotLoadDllFunctionAbort = CreateMessageDescriptor("CannotLoadDllFunctionAbort");

        /// <summary>Issues an error that the reserve function of a DLL cannot be loaded.</summary>
        public static readonly MessageDescriptor CannotLoadDllFunctionReserve = CreateMessageDescriptor("CannotLoadDllFunctionReserve");

        /// <summary>Issues an error that the unreserve function of a DLL cannot be loaded.</summary>
        public static readonly MessageDescriptor CannotLoadDllFunctionUnreserve = CreateMessageDescriptor("CannotLoadDllFunctionUnreserve");

        /// <summary>A static property is used in a property node for wired instance properties.</summary>
        public static readonly MessageDescriptor CannotUseStaticPropertyInWiredInstancePropertiesPropertyNode = CreateMessageDescriptor("CannotUseStaticPropertyInWiredInstancePropertiesPropertyNode");
        /// <summary>A non-static property is used in a property node for shared properties.</summary>
        public static readonly MessageDescriptor CannotUseNonStaticPropertyInSharedPropertiesPropertyNode = CreateMessageDescriptor("CannotUseNonStaticPropertyInSharedPropertiesPropertyNode");

        /// <summary>Issues an error that the property is not resettable.</summary>
        public static readonly MessageDescriptor PropertyIsNotResettable = CreateMessageDescriptor("PropertyIsNotResettable");

        /// <summary>An external data value reference type is invalid.</summary>
        public static readonly MessageDescriptor InvalidExternalDataValueReferenceType = CreateMessageDescriptor("InvalidExternalDataValueReferenceType");

        /// <summary>A reference cannot be cast to a differently typed reference.</summary>
        public static readonly MessageDescriptor CannotCastToDifferentTypedReference = CreateMessageDescriptor("CannotCastToDifferentTypedReference");

        /// <summary>
        /// The DllFunction doesn't have a function name or ordinal specified. 
        /// </summary>
        public static readonly MessageDescriptor InvalidDllFunctionNoName = CreateMessageDescriptor("InvalidDllFunctionNoName");

        /// <summary>A specialized node has a cluster type conflict.</summary>
        public static readonly MessageDescriptor SpecializedClusterTypeConflictMessage = CreateMessageDescriptor("SpecializedClusterTypeConflictMessage");

        /// <summary>A specialized unary node has a type conflict.
        /// </summary>
        public static readonly MessageDescriptor SpecializedUnaryTypeConflictMessage = CreateMessageDescriptor("SpecializedUnaryTypeConflictMessage");

        /// <summary>A specialized node has a type conflict because it must have a scalar.
        /// </summary>
        public static readonly MessageDescriptor SpecializedScalarTypeConflictMessage = CreateMessageDescriptor("SpecializedScalarTypeConflictMessage");

        /// <summary>An event structure has an invalid dynamic event.
        /// </summary>
        public static readonly MessageDescriptor EventStructureInvalidDynamicEvent = CreateMessageDescriptor("EventStructureInvalidDynamicEvent");

        /// <summary>Each event diagram must have an event.</summary>
        public static readonly MessageDescriptor EventStructureNoEventForDiagram = CreateMessageDescriptor("EventStructureNoEventForDiagram");

        /// <summary>An event structure has an invalid event source.</summary>
        public static readonly MessageDescriptor EventStructureInvalidSourceEvent = CreateMessageDescriptor("EventStructureInvalidSourceEvent");

        /// <summary>A disable structure has an invalid expression.</summary>
        public static readonly MessageDescriptor DisableStructureInvalidExpression = CreateMessageDescriptor("DisableStructureInvalidExpression");

        /// <summary>The specified terminal does not exist on the method call.</summary>
        public static readonly MessageDescriptor NonexistentTerminalOnMethodCall = CreateMessageDescriptor("NonexistentTerminalOnMethodCall");

        /// <summary>The property exists, but it is not in the filter.</summary>
        public static readonly MessageDescriptor PropertyExistsButNotInFilter = CreateMessageDescriptor("PropertyExistsButNotInFilter");

        /// <summary>
        /// Issued when a sub item terminal is not supported.
        /// </summary>
        public static readonly MessageDescriptor SubItemTerminalNotSupported = CreateMessageDescriptor("SubItemTerminalNotSupported");

        /// <summary>
        /// Issued when sub items are invalid.
        /// </summary>
        public static readonly MessageDescriptor InvalidSubItems = CreateMessageDescriptor("InvalidSubItems");

        /// <summary>
        /// Issued when a type definition has no root control.
        /// </summary>
        public static readonly MessageDescriptor ZeroRootControlsInTypeDefinition = CreateMessageDescriptor("ZeroRootControlsInTypeDefinition");

        /// <summary>
        /// Issued when a type definition has an invalid number of root controls.
        /// </summary>
        public static readonly MessageDescriptor InvalidRootControlCountInTypeDefinition = CreateMessageDescriptor("InvalidRootControlCountInTypeDefinition");
        /// <summary>
        /// Issued when a type definition has a void type.
        /// </summary>
        public static readonly MessageDescriptor TypeDefinitionCannotBeVoid = CreateMessageDescriptor("TypeDefinitionCannotBeVoid");

        /// <summary>
        /// An override has no dynamic dispatch terminal.
        /// </summary>
        public static readonly MessageDescriptor OverrideWithNoDynamicDispatchTerminal = CreateMessageDescriptor("OverrideWithNoDynamicDispatchTerminal");
        /// <summary>
        /// Issued when a type definition is recursive on itself.
        /// </summary>
        public static readonly MessageDescriptor TypeDefinitionCannotBeRecursive = CreateMessageDescriptor("TypeDefinitionCannotBeRecursive");

        /// <summary>
        /// Issued when decorations will not be placed with type definitions.
        /// </summary>
        public static readonly MessageDescriptor DecorationsWillNotBePlacedWithTypeDefinitions = CreateMessageDescriptor("DecorationsWillNotBePlacedWithTypeDefinitions");
        /// <summary>
        /// A base type must be a class.
        /// </summary>
        public static readonly MessageDescriptor BaseTypeMustBeClass = CreateMessageDescriptor("BaseTypeMustBeClass");
        /// <summary>
        /// Issued when a base type forms a cyclic hierarchy.
        /// </summary>
        public static readonly MessageDescriptor BaseTypeFormsCyclicHierarchy = CreateMessageDescriptor("BaseTypeFormsCyclicHierarchy");


        /// <summary>
        /// A property accessor is missing from disk.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyAccessorMissingFromDisk = CreateMessageDescriptor("InvalidPropertyAccessorMissingFromDisk");
        /// <summary>
        /// Class is not the right placement for the given property accessor type.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyAccessorClassPlacement = CreateMessageDescriptor("InvalidPropertyAccessorClassPlacement");
        /// <summary>
        /// Error is not the right placement for the given property accessor type.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyAccessorErrorPlacement = CreateMessageDescriptor("InvalidPropertyAccessorErrorPlacement");
        /// <summary>
        /// A property accessor has an invalid read/write cardinality.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyAccessorReadWriteCardinality = CreateMessageDescriptor("InvalidPropertyAccessorReadWriteCardinality");

        /// <summary>
        /// A property accessor has an invalid instance output dispatch setting.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyAccessorInstanceOutputDispatchSetting = CreateMessageDescriptor("InvalidPropertyAccessorInstanceOutputDispatchSetting");
        /// <summary>
        /// A property accessor has invalid thralling.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyAccessorThralling = CreateMessageDescriptor("InvalidPropertyAccessorThralling");

        /// <summary>
        /// A user defined property has no property accessor.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyWithNoAccessors = CreateMessageDescriptor("InvalidPropertyWithNoAccessors");
        /// <summary>
        /// A user defined property has property accessors with mixed models of computation.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyWithMixedAccessorMocs = CreateMessageDescriptor("InvalidPropertyWithMixedAccessorMocs");
        /// <summary>
        /// A user defined property should have exactly one getter.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyWithMultipleGetters = CreateMessageDescriptor("InvalidPropertyWithMultipleGetters");
        /// <summary>
        /// A user defined property should have exactly one setter.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyWithMultipleSetters = CreateMessageDescriptor("InvalidPropertyWithMultipleSetters");
        /// <summary>
        /// User defined property accessors should be the same type for each property access VI.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyWithMismatchedAccessorTypes = CreateMessageDescriptor("InvalidPropertyWithMismatchedAccessorTypes");
        /// <summary>
        /// A property accessor does not match the ancestor's name.
        /// </summary>
        public static readonly MessageDescriptor InvalidPropertyAccessorDoesNotMatchAncestorName = CreateMessageDescriptor("InvalidPropertyAccessorDoesNotMatchAncestorName");

        /// <summary>
        /// A buffered data item is invalid.
        /// </summary>
        public static readonly MessageDescriptor InvalidBufferedDataItem = CreateMessageDescriptor("InvalidBufferedDataItem");

        /// <summary>
        /// Dynamic dispatch VIs may have one input at most.
        /// </summary>
        public static readonly MessageDescriptor DynamicDispatchOnlyOneInput = CreateMessageDescriptor("DynamicDispatchOnlyOneInput");
        /// <summary>
        /// Dynamic dispatch VIs cannot be stateful.
        /// </summary>
        public static readonly MessageDescriptor DynamicDispatchCannotBeStateful = CreateMessageDescriptor("DynamicDispatchCannotBeStateful");
        /// <summary>
        /// Dynamic dispatch VIs must be placed in a class.
        /// </summary>
        public static readonly MessageDescriptor DynamicDispatchMustBeClassMember = CreateMessageDescriptor("DynamicDispatchMustBeClassMember");
        /// <summary>
        /// Dynamic dispatch VIs input handle must be of the same class that the VI is defined.
        /// </summary>
        public static readonly MessageDescriptor DynamicDispatchMustMatchClass = CreateMessageDescriptor("DynamicDispatchMustMatchClass");

        /// <summary>
        /// A call parent node has no valid target.
        /// </summary>
        public static readonly MessageDescriptor NoValidCallParentMethodTarget = CreateMessageDescriptor("NoValidCallParentMethodTarget");

        /// <summary>
        /// Inlining into the caller is incompatible with the reentrancy setting.
        /// </summary>
        public static readonly MessageDescriptor InlineIntoCallerIncompatibleWithReentrancy = CreateMessageDescriptor("InlineIntoCallerIncompatibleWithReentrancy");

        /// <summary>A conditional disable structure has no active frame.</summary>
        public static readonly MessageDescriptor DisableMissingActiveFrame = CreateMessageDescriptor("DisableMissingActiveFrame");

        /// <summary>
        /// An express cycle was detected.
        /// </summary>
        public static readonly MessageDescriptor ExpressCycleDetected = CreateMessageDescriptor("ExpressCycleDetected");

        /// <summary>Type definition not loaded enough to compile.</summary>
        public static readonly MessageDescriptor TypeDefinitionCannotCompileWithoutLoadedMembers = CreateMessageDescriptor("TypeDefinitionCannotCompileWithoutLoadedMembers");

        /// <summary>
        /// A node is incompatible with inlining into the caller.
        /// </summary>
        public static readonly MessageDescriptor NodeIncompatibleWithInlineIntoCaller = CreateMessageDescriptor("NodeIncompatibleWithInlineIntoCaller");

        /// <summary>
        /// An output override is ignored.
        /// </summary>
        public static readonly MessageDescriptor IgnoringOutputOverride = CreateMessageDescriptor("IgnoringOutputOverride");

        /// <summary>
        /// A conditional disable structure has no default.
        /// </summary>
        public static readonly MessageDescriptor ConditionalDisableNoDefault = CreateMessageDescriptor("ConditionalDisableNoDefault");

        /// <summary>
        /// A control definition has a top level type definition dependency. 
        /// </summary>
        public static readonly MessageDescriptor ControlDefinitionHasTopLevelTypeDefinitionDependency = CreateMessageDescriptor("ControlDefinitionHasTopLevelTypeDefinitionDependency");

        /// <summary>
        /// There is a unsupported type selected as a top level for the control definition. 
        /// </summary>
        public static readonly MessageDescriptor ControlDefinitionHasUnsupportedTypeAsTopLevelControl = CreateMessageDescriptor("ControlDefinitionHasUnsupportedTypeAsTopLevelControl");

        /// <summary>
        /// Type definition is deferring exports changed notifications.
        /// </summary>
        public static readonly MessageDescriptor TypeDefinitionDeferringExportsChangedNotifications = CreateMessageDescriptor("TypeDefinitionDeferringExportsChangedNotifications");
        /// <summary>
        /// Class is deferring exports changed notifications.
        /// </summary>
        public static readonly MessageDescriptor ClassDeferringExportsChangedNotifications = CreateMessageDescriptor("ClassDeferringExportsChangedNotifications");

        /// <summary>An unsupported document type is on the target.</summary>
        public static readonly MessageDescriptor UnsupportedDocumentTypeOnTarget = CreateMessageDescriptor("UnsupportedDocumentTypeOnTarget");

        /// <summary>
        /// The scope of an override does not match the base method.
        /// </summary>
        public static readonly MessageDescriptor OverrideScopeDoesNotMatchBaseMethod = CreateMessageDescriptor("OverrideScopeDoesNotMatchBaseMethod");
        /// <summary>
        /// The signature of an override does not match the base method.
        /// </summary>
        public static readonly MessageDescriptor OverrideSignatureDoesNotMatchBaseMethod = CreateMessageDescriptor("OverrideSignatureDoesNotMatchBaseMethod");
        /// <summary>
        /// A terminal is being overridden by a terminal that is not set to dynamic dispatch, but the overridden terminal is set to dynamic dispatch.
        /// </summary>
        public static readonly MessageDescriptor OverriddenDynamicDispatchTerminalNotSetToDynamicDispatch = CreateMessageDescriptor("OverriddenDynamicDispatchTerminalNotSetToDynamicDispatch");
        /// <summary>
        /// A terminal is set to dynamic dispatch, but it overrides a terminal that is not dynamic dispatch in the base.
        /// </summary>
        public static readonly MessageDescriptor OverriddenNonDynamicDispatchTerminalSetToDynamicDispatch = CreateMessageDescriptor("OverriddenNonDynamicDispatchTerminalSetToDynamicDispatch");
        /// <summary>
        /// A terminal overriding another terminal has a terminal direction mismatch.
        /// </summary>
        public static readonly MessageDescriptor OverrideAndBaseMethodTerminalDirectionMismatch = CreateMessageDescriptor("OverrideAndBaseMethodTerminalDirectionMismatch");
        /// <summary>
        /// A terminal is being overridden by a terminal that is not set to required, but the overridden terminal is set to required.
        /// </summary>
        public static readonly MessageDescriptor OverriddenRequiredTerminalNotSetToRequired = CreateMessageDescriptor("OverriddenRequiredTerminalNotSetToRequired");
        /// <summary>
        /// A terminal is set to required, but it overrides a terminal that is not required in the base.
        /// </summary>
        public static readonly MessageDescriptor OverriddenNonRequiredTerminalSetToRequired = CreateMessageDescriptor("OverriddenNonRequiredTerminalSetToRequired");
        /// <summary>
        /// A terminal overriding another terminal has a terminal data type mismatch.
        /// </summary>
        public static readonly MessageDescriptor OverrideAndBaseMethodTerminalDataTypeMismatch = CreateMessageDescriptor("OverrideAndBaseMethodTerminalDataTypeMismatch");
        /// <summary>
        /// A method override has a different reentrancy type than the overridden method.
        /// </summary>
        public static readonly MessageDescriptor OverrideAndBaseMethodReentrancyMismatch = CreateMessageDescriptor("OverrideAndBaseMethodReentrancyMismatch");
        /// <summary>
        /// A property is out of scope.
        /// </summary>
        public static readonly MessageDescriptor PropertyIsOutOfScope = CreateMessageDescriptor("PropertyIsOutOfScope");
        /// <summary>
        /// The getter for a property is out of scope.
        /// </summary>
        public static readonly MessageDescriptor GetterForPropertyIsOutOfScope = CreateMessageDescriptor("GetterForPropertyIsOutOfScope");
        /// <summary>
        /// The setter for a property is out of scope.
        /// </summary>
        public static readonly MessageDescriptor SetterForPropertyIsOutOfScope = CreateMessageDescriptor("SetterForPropertyIsOutOfScope");
        /// <summary>
        /// A required override is missing.
        /// </summary>
        public static readonly MessageDescriptor MissingRequiredOverride = CreateMessageDescriptor("MissingRequiredOverride");
        /// <summary>
        /// A method call is inaccessible.
        /// </summary>
        public static readonly MessageDescriptor MethodCallInaccessible = CreateMessageDescriptor("MethodCallInaccessible");

        /// <summary>
        /// A call node is wired against a VI with private scope that cannot be called in the given block diagram
        /// </summary>
        public static readonly MessageDescriptor InvalidPrivateAccess = CreateMessageDescriptor("InvalidPrivateAccess");

        /// <summary>
        /// A call node is wired against a VI with protected scope that cannot be called in the given block diagram
        /// </summary>
        public static readonly MessageDescriptor InvalidProtectedAccess = CreateMessageDescriptor("InvalidProtectedAccess");

        /// <summary>
        /// A call node is wired against a VI with community scope that cannot be called in the given block diagram
        /// </summary>
        public static readonly MessageDescriptor InvalidCommunityAccess = CreateMessageDescriptor("InvalidCommunityAccess");

        /// <summary>
        /// A call node is wired against a VI with internal scope that cannot be called in the given block diagram
        /// </summary>
        public static readonly MessageDescriptor InvalidInternalAccess = CreateMessageDescriptor("InvalidInternalAccess");

        /// <summary>
        /// A method call has an unknown access scope.
        /// </summary>
        public static readonly MessageDescriptor MethodCallHasUnknownAccessScope = CreateMessageDescriptor("MethodCallHasUnknownAccessScope");

        /// <summary>
        /// A dynamic dispatch output must thrall to a dynamic dispatch input.
        /// </summary>
        public static readonly MessageDescriptor DynamicDispatchOutputMustThrallToDynamicDispatchInput = CreateMessageDescriptor("DynamicDispatchOutputMustThrallToDynamicDispatchInput");

        /// <summary>
        /// A dynamically called VI has too many parameters.
        /// </summary>
        public static readonly MessageDescriptor DynamicCallVIHasTooManyParameters = CreateMessageDescriptor("DynamicCallVIHasTooManyParameters");

        /// <summary>
        /// A call by reference is configured for a dynamic dispatch method.
        /// </summary>
        public static readonly MessageDescriptor CallByReferenceConfiguredForDynamicDispatchMethod = CreateMessageDescriptor("CallByReferenceConfiguredForDynamicDispatchMethod");

        /// <summary>
        /// A dynamic dispatch VI has been configured as private.
        /// </summary>
        public static readonly MessageDescriptor DynamicDispatchVICannotBePrivate = CreateMessageDescriptor("DynamicDispatchVICannotBePrivate");

        /// <summary>
        /// A dynamic dispatch VI has been configured as community.
        /// </summary>
        public static readonly MessageDescriptor DynamicDispatchVICannotBeCommunity = CreateMessageDescriptor("DynamicDispatchVICannotBeCommunity");

        /// <summary>
        /// A class input does not originate at a dynamic control.
        /// </summary>
        public static readonly MessageDescriptor OneClassInputDoesNotOriginateAtDynamicControl = CreateMessageDescriptor("OneClassInputDoesNotOriginateAtDynamicControl");

        /// <summary>
        /// A class object inside a reference cannot be exchanged with another class.
        /// </summary>
        public static readonly MessageDescriptor ClassObjectInsideReferenceCannotBeExchangedWithAnotherClass = CreateMessageDescriptor("ClassObjectInsideReferenceCannotBeExchangedWithAnotherClass");

        /// <summary>
        /// A class input does not originate at a data value reference read poser.
        /// </summary>
        public static readonly MessageDescriptor OneClassInputDoesNotOriginateAtDataValueReferenceReadPoser = CreateMessageDescriptor("OneClassInputDoesNotOriginateAtDataValueReferenceReadPoser");
    
        /// <summary>
        /// An override has the wrong number of Call Parent nodes.
        /// </summary>
        public static readonly MessageDescriptor OverrideHasWrongNumberOfCallParent = CreateMessageDescriptor("OverrideHasWrongNumberOfCallParent");

        /// <summary>
        /// An override with a CallParent needs to unconditionally
        /// call Call Parent.
        /// </summary>
        public static readonly MessageDescriptor OverrideDoesNotUnconditionallyCallParent = CreateMessageDescriptor("OverrideDoesNotUnconditionallyCallParent");

        /// <summary>
        /// An override has incorrect thralling to the Call Parent node.
        /// </summary>
        public static readonly MessageDescriptor OverrideHasIncorrectThrallingToCallParent = CreateMessageDescriptor("OverrideHasIncorrectThrallingToCallParent");

        /// <summary>Two refnums of different types could not be reconciled by the type algorithm.</summary>
        public static readonly MessageDescriptor RefnumTypeConflict = CreateMessageDescriptor("RefnumTypeConflict");

        /// <summary>The content is unknown.</summary>
        public static readonly MessageDescriptor UnknownContent = CreateMessageDescriptor("UnknownContent");

        /// <summary>An event structure has duplicate event handlers.</summary>
        public static readonly MessageDescriptor EventStructureDuplicateEventHandlers = CreateMessageDescriptor("EventStructureDuplicateEventHandlers");

        /// <summary>An event structure has a case with filterable and non-filterable events.</summary>
        public static readonly MessageDescriptor EventStructureCaseWithFilterableAndNonFilterableEvents = CreateMessageDescriptor("EventStructureCaseWithFilterableAndNonFilterableEvents");

        /// <summary>An event structure has a case with incompatible filterable events.</summary>
        public static readonly MessageDescriptor EventStructureCaseWithIncompatibleFilterableEvents = CreateMessageDescriptor("EventStructureCaseWithIncompatibleFilterableEvents");

        /// <summary>An event structure has a case configured for an unplaced control.</summary>
        public static readonly MessageDescriptor EventStructureCaseConfiguredForUnplacedControl = CreateMessageDescriptor("EventStructureCaseConfiguredForUnplacedControl");

        /// <summary>Issued when an event source has no events.
        /// </summary>
        public static readonly MessageDescriptor EventSourceHasNoEvents = CreateMessageDescriptor("EventSourceHasNoEvents");

        /// <summary>Registration for event callbacks need to have at least one event to register for.</summary>
        public static readonly MessageDescriptor RegisterEventCallbackNoEventSelected = CreateMessageDescriptor("RegisterEventCallbackNoEventSelected");
        /// <summary>Channel type cannot be a constant.</summary>
        public static readonly MessageDescriptor ChannelTypeCannotBeAConstant = CreateMessageDescriptor("ChannelTypeCannotBeAConstant");
        /// <summary>Channel terminal must be wired.</summary>
        public static readonly MessageDescriptor ChannelTerminalMustBeWired = CreateMessageDescriptor("ChannelTerminalMustBeWired");
        /// <summary>
        /// Channel data accessor must be on the connector pane.
        /// </summary>
        public static readonly MessageDescriptor ChannelDataAccessorMustBeOnConnectorPane = CreateMessageDescriptor("ChannelDataAccessorMustBeOnConnectorPane");
        /// <summary>
        /// Channel data accessor must be placed in the top level diagram.
        /// </summary>
        public static readonly MessageDescriptor ChannelDataAccessorMustBeInTopLevelDiagram = CreateMessageDescriptor("ChannelDataAccessorMustBeInTopLevelDiagram");
        /// <summary>
        /// Channel data accessor must be unique.
        /// </summary>
        public static readonly MessageDescriptor ChannelDataAccessorMustBeUnique = CreateMessageDescriptor("ChannelDataAccessorMustBeUnique");
        /// <summary>
        /// Issued when the instantiate function of a channel wire is broken. 
        /// </summary>
        public static readonly MessageDescriptor ChannelWireInstantiateFunctionIsBroken = CreateMessageDescriptor("ChannelWireInstantiateFunctionIsBroken");
        /// <summary>
        /// A channel wire can't enter and leave a vi.
        /// </summary>
        public static readonly MessageDescriptor ChannelWireCannotEnterAndLeaveVI = CreateMessageDescriptor("ChannelWireCannotEnterAndLeaveVI");
        /// <summary>
        /// A channel wire can't enter and leave a structure.
        /// </summary>
        public static readonly MessageDescriptor ChannelWireCannotEnterAndLeaveStructure = CreateMessageDescriptor("ChannelWireCannotEnterAndLeaveStructure");
        /// <summary>
        /// A channel terminal did not appear on all overloads
        /// </summary>
        public static readonly MessageDescriptor ChannelTerminalNotMaintainedOnAllOverloads = CreateMessageDescriptor("ChannelTerminalNotMaintainedOnAllOverloads");
        /// <summary>
        /// A channel wire has too many writers.
        /// </summary>
        public static readonly MessageDescriptor ChannelWireTooManyWriters = CreateMessageDescriptor("ChannelWireTooManyWriters");
        /// <summary>
        /// A channel wire has too many readers.
        /// </summary>
        public static readonly MessageDescriptor ChannelWireTooManyReaders = CreateMessageDescriptor("ChannelWireTooManyReaders");
        /// <summary>
        /// At least one inside terminal of a channel tunnel must be wired. 
        /// </summary>
        public static readonly MessageDescriptor ChannelTunnelAtLeastOneInsideMustBeWired = CreateMessageDescriptor("ChannelTunnelAtLeastOneInsideMustBeWired");
        /// <summary>
        /// Tunnels can't be indexing, concatenating or conditional
        /// </summary>
        public static readonly MessageDescriptor ChannelTunnelCannotBeIndexingConcatenatingOrConditional = CreateMessageDescriptor("ChannelTunnelCannotBeIndexingConcatenatingOrConditional");

        /// <summary>
        /// ChannelTerminal cannot connect to the selected terminal
        /// </summary>
        public static readonly MessageDescriptor ChannelCannotConnectToTerminal = CreateMessageDescriptor("ChannelCannotConnectToTerminal");
        /// <summary>
        /// A channel needs at least one writer. 
        /// </summary>
        public static readonly MessageDescriptor ChannelNeedsAtLeastOneWriter = CreateMessageDescriptor("ChannelNeedsAtLeastOneWriter");

        /// <summary>
        /// A channel needs at least one reader.  
        /// </summary>
        public static readonly MessageDescriptor ChannelNeedsAtLeastOneReader = CreateMessageDescriptor("ChannelNeedsAtLeastOneReader");

        /// <summary>
        /// A terminal of a register for events node is invalidly wired.
        /// </summary>
        public static readonly MessageDescriptor InvalidRegisterForEventsTerminalWired = CreateMessageDescriptor("InvalidRegisterForEventsTerminalWired");

        /// <summary>
        /// A control definition update is rejected to maintain a valid control hierarchy.
        /// </summary>
        public static readonly MessageDescriptor ControlDefinitionUpdateRejectedToMaintainValidControlHierarchy = CreateMessageDescriptor("ControlDefinitionUpdateRejectedToMaintainValidControlHierarchy");
        /// <summary>
        /// A type definition update is rejected by a control to preserve values.
        /// </summary>
        public static readonly MessageDescriptor TypeDefinitionUpdateRejectedByControlToPreserveValues = CreateMessageDescriptor("TypeDefinitionUpdateRejectedByControlToPreserveValues");
        /// <summary>
        /// A type definition update is rejected by a literal to preserve values.
        /// </summary>
        public static readonly MessageDescriptor TypeDefinitionUpdateRejectedByLiteralToPreserveValues = CreateMessageDescriptor("TypeDefinitionUpdateRejectedByLiteralToPreserveValues");
        /// <summary>
        /// A type definition update is rejected by a literal to maintain a valid control hierarchy.
        /// </summary>
        public static readonly MessageDescriptor TypeDefinitionUpdateRejectedByLiteralToMaintainValidControlHierarchy = CreateMessageDescriptor("TypeDefinitionUpdateRejectedByLiteralToMaintainValidControlHierarchy");
        /// <summary>
        /// Type definition has a restricted reference on its block diagram.
        /// </summary>
        public static readonly MessageDescriptor TypeDefinitionRestrictedReference = CreateMessageDescriptor("TypeDefinitionRestrictedReference");
        /// <summary>
        /// The dependencies of a type could not be resolved.
        /// </summary>
        public static readonly MessageDescriptor FailedToResolveTypeDependencies = CreateMessageDescriptor("FailedToResolveTypeDependencies");
        /// <summary>
        /// Issued by the connector pane compiler when an unsupported control is added to the connector pane.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedControl = CreateMessageDescriptor("UnsupportedControl");
        /// <summary>
        /// Issued by the connector pane compiler when an unsupported terminal is on the connector pane.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedTerminalOnConnectorPane = CreateMessageDescriptor("UnsupportedTerminalOnConnectorPane");
        /// <summary>
        /// Issued by the connector pane compiler when an unsupported indicator is added to the connector pane.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedIndicator = CreateMessageDescriptor("UnsupportedIndicator");
        /// <summary>
        /// Issued when a library has an empty path.
        /// </summary>
        public static readonly MessageDescriptor EmptyPathOnLibrary = CreateMessageDescriptor("EmptyPathOnLibrary");
        /// <summary>
        /// Issued when a type is unsupported for a given polymorphic terminal.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedTypeOnPolymorphicTerminal = CreateMessageDescriptor("UnsupportedTypeOnPolymorphicTerminal");
    }
}
#pragma warning restore 1591  // For field Xml Comments
