using System.Windows.Controls;
using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.UserMessages
{

/// <summary>
/// MessageDescriptors for DSP Diagram errors.
/// </summary>
public static class DspDiagramErrorMessage
{
  /// <summary>Dictionary in which the resourced strings for DSP Diagram messages are stored.</summary>
  public const string ResourceDictionaryName = "NationalInstruments.Restricted.MultirateDiagram.UserMessages";

  /// <summary>
  /// Every descriptor in this class is built here, so all of them use ResourceDictionaryName as
  /// their dictionary. That name is a const, so C# copies its value into each assembly that reads
  /// it, and those assemblies must be rebuilt to pick up a change.
  /// </summary>
  private static MessageDescriptor CreateMessageDescriptor(string messageKey)
  {
    // The key is passed on unchanged, so each descriptor names exactly the string its field
    // supplies, spaces and letter case included. The fields below call this in declaration order
    // during type initialization; since it reads only a const, that order has no effect.
    return new MessageDescriptor(ResourceDictionaryName, messageKey);
  }

  /// <summary>
  /// The "Array initialization values not a multiple of array data size" error message.
  /// </summary>
  public static readonly MessageDescriptor ArrayInitializationValueNotSizeMultiple =
    CreateMessageDescriptor("ArrayInitializationValuesNotSizeMultiple");

  /// <summary>
  /// The "Data port is not on connector pane" error message.
  /// </summary>
  public static readonly MessageDescriptor DataPortNotOnConnectorPane =
    CreateMessageDescriptor("DataPortNotOnConnectorPane");

  /// <summary>
  /// The "Subdiagram has clock mismatch error" error message.
  /// </summary>
  public static readonly MessageDescriptor SubdiagramHasClockMismatchError =
    CreateMessageDescriptor("SubdiagramHasClockMismatchError");

    /// <summary>
    /// The "Polymorphic type conflict no array streams" error message.
    /// </summary>
    public static readonly MessageDescriptor PolymorphicTypeConflictNoArrayStreams =
      CreateMessageDescriptor("PolymorphicTypeConflictNoArrayStreams");

  /// <summary>
  /// The "Data port has not been wired" error message.
  /// </summary>
  public static readonly MessageDescriptor DataPortNotWired =
    CreateMessageDescriptor("DataPortNotWired");

  /// <summary>
  /// The "Polymorphic type conflict numeric" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictNumeric =
    CreateMessageDescriptor("PolymorphicTypeConflictNumeric");

  /// <summary>
  /// The "Polymorphic type conflict real numeric" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictRealNumeric =
    CreateMessageDescriptor("PolymorphicTypeConflictRealNumeric");

  /// <summary>
  /// The "Polymorphic type conflict float" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictFloat =
    CreateMessageDescriptor("PolymorphicTypeConflictFloat");

  /// <summary>
  /// The "Polymorphic type conflict integer" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictInteger =
    CreateMessageDescriptor("PolymorphicTypeConflictInteger");

  /// <summary>
  /// The "Polymorphic type conflict unsigned integer" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictUnsignedInteger =
    CreateMessageDescriptor("PolymorphicTypeConflictUnsignedInteger");

  /// <summary>
  /// The "Polymorphic type conflict signed integer" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictSignedInteger =
    CreateMessageDescriptor("PolymorphicTypeConflictSignedInteger");

  /// <summary>
  /// The "Polymorphic type conflict fixed point" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictFixedPoint =
    CreateMessageDescriptor("PolymorphicTypeConflictFixedPoint");

  /// <summary>
  /// The "Polymorphic type conflict unsigned fixed point" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictUnsignedFixedPoint =
    CreateMessageDescriptor("PolymorphicTypeConflictUnsignedFixedPoint");

  /// <summary>
  /// The "Polymorphic type conflict signed fixed point" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictSignedFixedPoint =
    CreateMessageDescriptor("PolymorphicTypeConflictSignedFixedPoint");

  /// <summary>
  /// The "Throughput constraint violated" error message.
  /// </summary>
  public static readonly MessageDescriptor ThroughputConstraintViolated =
    CreateMessageDescriptor("ThroughputConstraintViolated");

  /// <summary>
  /// The "Connection between this input port and output port is inconsistent" error message.
  /// </summary>
  public static readonly MessageDescriptor InconsistentConnection =
    CreateMessageDescriptor("InconsistentConnection");

  /// <summary>
  /// The "Input port not wired" warning message.
  /// </summary>
  public static readonly MessageDescriptor InputPortNotWiredWarning =
    CreateMessageDescriptor("InputPortNotWiredWarning");

  /// <summary>
  /// The "Empty source data" error message.
  /// </summary>
  public static readonly MessageDescriptor EmptySourceData =
    CreateMessageDescriptor("EmptySourceData");

  /// <summary>
  /// The "NoExecutableCode" error message.
  /// </summary>
  public static readonly MessageDescriptor NoExecutableCode =
    CreateMessageDescriptor("NoExecutableCode");

  /// <summary>
  /// The "Circular dependency found among dynamic type propagating nodes/VIs" error message.
  /// </summary>
  public static readonly MessageDescriptor ActorInvolvedInDeadlock =
    CreateMessageDescriptor("ActorInvolvedInDeadlock");

  /// <summary>
  /// The "Feedback nodes not wired" error message.
  /// </summary>
  public static readonly MessageDescriptor FeedbackNodeNotWired =
    CreateMessageDescriptor("FeedbackNodeNotWired");

  /// <summary>
  /// The "Initialize array can only have 1 dimension" error message.
  /// </summary>
  public static readonly MessageDescriptor InitializeArrayNodeTooManyDimensions =
    CreateMessageDescriptor("InitializeArrayNodeTooManyDimensions");

  /// <summary>
  /// The "FIR configuration has invalid upsampling factor" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidFirConfiguration =
    CreateMessageDescriptor("InvalidFirConfiguration");

    /// <summary>
    /// The "Invalid type on Disaggregate Timed Signal" error message.
    /// </summary>
    public static readonly MessageDescriptor InvalidDisaggregateType =
      CreateMessageDescriptor("InvalidDisaggregateType");

    /// <summary>
    /// The "Invalid type on Aggregate Timed Signal" error message.
    /// </summary>
    public static readonly MessageDescriptor InvalidAggregateType =
      CreateMessageDescriptor("InvalidAggregateType");

    /// <summary>
    /// The "Invalid data type" error message.
    /// </summary>
    public static readonly MessageDescriptor InvalidBitSliceType =
      CreateMessageDescriptor("InvalidBitSliceType");

  /// <summary>
  /// The "Invalid Data" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidData =
    CreateMessageDescriptor("InvalidData");

  /// <summary>
  /// The "Algorithmic VI must have at least one child input to or output from" error message.
  /// </summary>
  public static readonly MessageDescriptor AlvinMustHaveInputs =
    CreateMessageDescriptor("AlvinMustHaveInputs");

  /// <summary>
  /// The "Algorithmic VI must have at least one child output" error message.
  /// </summary>
  public static readonly MessageDescriptor AlvinMustHaveOutputs =
    CreateMessageDescriptor("AlvinMustHaveOutputs");

  /// <summary>
  /// The "Input to actor node wired to unsupported data type" error message.
  /// </summary>
  public static readonly MessageDescriptor MustBeRealOrComplexFixedPointOrFloatingPoint =
    CreateMessageDescriptor("MustBeRealOrComplexFixedPointOrFloatingPoint");

  /// <summary>
  /// The "Subdiagram associated with Analysis Item was not found in Project. Analysis Item may be out-of-date." error message.
  /// </summary>
  public static readonly MessageDescriptor SubdiagramNotFound =
    CreateMessageDescriptor("SubdiagramNotFound");

  /// <summary>
  /// The "Input to actor node wired to unsupported data type" error message.
  /// </summary>
  public static readonly MessageDescriptor MustBeRealOrComplexFixedPointOrFloatingPointScalar =
    CreateMessageDescriptor("MustBeRealOrComplexFixedPointOrFloatingPointScalar");

  /// <summary>
  /// The "Input to actor node wired to unsupported data type" error message.
  /// </summary>
  public static readonly MessageDescriptor MustBeRealOrComplexFixedPointOrFloatingPointArray =
    CreateMessageDescriptor("MustBeRealOrComplexFixedPointOrFloatingPointArray");

  /// <summary>
  /// The "Polymorphic type conflict" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictDftComplexFixedPoint =
    CreateMessageDescriptor("PolymorphicTypeConflictDftComplexFixedPoint");

  /// <summary>
  /// The "Polymorphic type conflict" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictFftComplexFixedPoint =
    CreateMessageDescriptor("PolymorphicTypeConflictFftComplexFixedPoint");

  /// <summary>
  /// The "Polymorphic type conflict" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictFirFixedPoint =
    CreateMessageDescriptor("PolymorphicTypeConflictFirFixedPoint");

  /// <summary>
  /// The "Polymorphic type conflict" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictFirFixedPointInternalOverflow =
    CreateMessageDescriptor("PolymorphicTypeConflictFirFixedPointInternalOverflow");

  /// <summary>
  /// The "Subdiagram is waiting for analysis" error message.
  /// </summary>
  public static readonly MessageDescriptor SubdiagramIsWaitingForAnalysis =
    CreateMessageDescriptor("SubdiagramIsWaitingForAnalysis");

  /// <summary>
  /// The "Algorithmic VI not found." error message.
  /// </summary>
  public static readonly MessageDescriptor AlgorithmicViNotFound =
    CreateMessageDescriptor("AlgorithmicViNotFound");

  /// <summary>
  /// The "Initialize Array node dimension size is not constant" error message.
  /// </summary>
  public static readonly MessageDescriptor InitializeArrayDimensionSizeMustBeConstant =
    CreateMessageDescriptor("InitializeArrayDimensionSizeMustBeConstant");

  /// <summary>
  /// The "Invalid coerced type for FFT complex fixed point" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidCoercedTypeForFftComplexFixedPoint =
    CreateMessageDescriptor("InvalidCoercedTypeForFftComplexFixedPoint");

  /// <summary>
  /// The "Polymorphic type conflict" error message.
  /// </summary>
  public static readonly MessageDescriptor PolymorphicTypeConflictDDSPhaseIncrement =
    CreateMessageDescriptor("PolymorphicTypeConflictDdsPhaseIncrement");

  /// <summary>
  /// The "DSP Stream not supported" error message.
  /// </summary>
  public static readonly MessageDescriptor UnsupportedDataTypeForMultirateDiagram =
    CreateMessageDescriptor("UnsupportedDataTypeForMultirateDiagram");

  /// <summary>
  /// The "Specifed derived clock rate not achievable from top-level clock" error message.
  /// </summary>
  public static readonly MessageDescriptor RequestedClockRateCannotBeMet =
      CreateMessageDescriptor("RequestedClockRateCannotBeMet");

    /// <summary>
    /// The samples per iteration value exceeds the maximum allowed error message.
    /// </summary>
    public static readonly MessageDescriptor ExcessiveSamplesPerIteration =
        CreateMessageDescriptor("ExcessiveSamplesPerIteration");

    /// <summary>
    /// The "Invalid parameter terminal connection" error message.
    /// </summary>
    public static readonly MessageDescriptor InvalidParameterTerminalConnection =
      CreateMessageDescriptor("InvalidParameterTerminalConnection");

    /// <summary>
    /// The "Parameter value not in domain" error message.
    /// </summary>
    public static readonly MessageDescriptor ParameterValueNotInDomain =
      CreateMessageDescriptor("ParameterValueNotInDomain");

  /// <summary>
  /// The "Invalid sampling factor" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidSamplingFactor =
    CreateMessageDescriptor("InvalidSamplingFactor");

  /// <summary>
  /// The "Invalid input size" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidInputSize =
    CreateMessageDescriptor("InvalidInputSize");

  /// <summary>
  /// The "Invalid output size" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidOutputSize =
    CreateMessageDescriptor("InvalidOutputSize");

  /// <summary>
  /// The "Invalid parameterized token count" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidParameterizedTokenCount =
        CreateMessageDescriptor("InvalidParameterizedTokenCount");

  /// <summary>
  /// The data can not take an input if its enclosing disable structure's node is under a disabled structure error message.
  /// </summary>
  public static readonly MessageDescriptor PortUnderDisableStructure =
        CreateMessageDescriptor("PortUnderDisableStructure");

  /// <summary>
  /// The "Invalid stream length" error message.
  /// </summary>
  public static readonly MessageDescriptor InvalidStreamLength =
        CreateMessageDescriptor("InvalidStreamLength");

  /// <summary>
  /// The connection has inconsistent parameterization message.
  /// </summary>
  public static readonly MessageDescriptor InvalidParameterToDataConnection =
        CreateMessageDescriptor("InvalidParameterToDataConnection");

  /// <summary>
  /// The Vector Length requested exceeds the space available making all-off-one estimation.
  /// </summary>
  public static readonly MessageDescriptor ConservativeThroughputEstimation =
        CreateMessageDescriptor("ConservativeThroughputEstimation");

    /// <summary>
    /// Information about clear lost for the the downsample phase larter than the downsample factor
    /// </summary>
    public static readonly MessageDescriptor DownsamplePhaseTooLarge =
        CreateMessageDescriptor("DownsamplePhaseTooLarge");

    /// <summary>
    /// Stream subset output count is more than input count
    /// </summary>
    public static readonly MessageDescriptor StreamSubsetOutputCountMoreThanInputCount =
        CreateMessageDescriptor("StreamSubsetOutputCountMoreThanInputCount");

    /// <summary>
    /// Stream subset indices are out of bound
    /// </summary>
    public static readonly MessageDescriptor StreamSubsetIndexOutOfBound =
        CreateMessageDescriptor("StreamSubsetIndexOutOfBound");
}
}
