using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.UserMessages
{
[GeneratedCode ("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
internal class DspDiagramMessageDescriptions
{
  private static ResourceManager resourceMan;
  private static CultureInfo resourceCulture;
  internal DspDiagramMessageDescriptions()
  {
  }

  internal static string ActorInvolvedInDeadlock
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("ActorInvolvedInDeadlock", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string AlgorithmicVINotFound
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("AlgorithmicVINotFound", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string AlvinMustHaveInputs
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("AlvinMustHaveInputs", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string AlvinMustHaveOutputs
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("AlvinMustHaveOutputs", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string ArrayInitializationValuesNotSizeMultiple
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("ArrayInitializationValuesNotSizeMultiple", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string ConservativeThroughputEstimation
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("ConservativeThroughputEstimation", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string DataPortNotOnConnectorPane
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("DataPortNotOnConnectorPane", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string DataPortNotWired
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("DataPortNotWired", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string DownsamplePhaseTooLarge
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("DownsamplePhaseTooLarge", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string EmptySourceData
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("EmptySourceData", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string ExcessiveSamplesPerIteration
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("ExcessiveSamplesPerIteration", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string FeedbackNodeNotWired
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("FeedbackNodeNotWired", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InconsistentConnection
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InconsistentConnection", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InitializeArrayDimensionSizeMustBeConstant
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InitializeArrayDimensionSizeMustBeConstant", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InitializeArrayNodeTooManyDimensions
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InitializeArrayNodeTooManyDimensions", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InputPortNotWiredWarning
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InputPortNotWiredWarning", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidAggregateType
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidAggregateType", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidBitSliceType
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidBitSliceType", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidCoercedTypeForFftComplexFixedPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidCoercedTypeForFftComplexFixedPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidData
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidData", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidDisaggregateType
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidDisaggregateType", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidFirConfiguration
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidFirConfiguration", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidInputSize
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidInputSize", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidNumberOfSamples
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidNumberOfSamples", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidOutputSize
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidOutputSize", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidParameterizedTokenCount
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidParameterizedTokenCount", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidParameterTerminalConnection
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidParameterTerminalConnection", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidParameterToDataConnection
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidParameterToDataConnection", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string InvalidSamplingFactor
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("InvalidSamplingFactor", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string MustBeRealOrComplexFixedPointOrFloatingPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("MustBeRealOrComplexFixedPointOrFloatingPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string MustBeRealOrComplexFixedPointOrFloatingPointArray
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("MustBeRealOrComplexFixedPointOrFloatingPointArray", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string MustBeRealOrComplexFixedPointOrFloatingPointScalar
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("MustBeRealOrComplexFixedPointOrFloatingPointScalar", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string NoExecutableCode
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("NoExecutableCode", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string ParameterValueNotInDomain
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("ParameterValueNotInDomain", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictDdsPhaseIncrement
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictDdsPhaseIncrement", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictDftComplexFixedPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictDftComplexFixedPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictFftComplexFixedPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictFftComplexFixedPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictFirFixedPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictFirFixedPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictFirFixedPointInternalOverflow
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictFirFixedPointInternalOverflow", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictFixedPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictFixedPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictFloat
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictFloat", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictInteger
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictInteger", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictNoArrayStreams
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictNoArrayStreams", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictNumeric
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictNumeric", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictRealNumeric
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictRealNumeric", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictSignedFixedPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictSignedFixedPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictSignedInteger
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictSignedInteger", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictUnsignedFixedPoint
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictUnsignedFixedPoint", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PolymorphicTypeConflictUnsignedInteger
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PolymorphicTypeConflictUnsignedInteger", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string PortUnderDisableStructure
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("PortUnderDisableStructure", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string RequestedClockRateCannotBeMet
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("RequestedClockRateCannotBeMet", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string StreamSubsetIndexOutOfBound
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("StreamSubsetIndexOutOfBound", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string StreamSubsetOutputCountMoreThanInputCount
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("StreamSubsetOutputCountMoreThanInputCount", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string SubDiagramHasClockMismatchError
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("SubDiagramHasClockMismatchError", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string SubdiagramIsWaitingForAnalysis
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("SubdiagramIsWaitingForAnalysis", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string SubDiagramNotFound
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("SubDiagramNotFound", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string ThroughputConstraintViolated
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("ThroughputConstraintViolated", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  internal static string UnsupportedDataTypeForMultirateDiagram
  {
    get
    {
      return DspDiagramMessageDescriptions.ResourceManager.GetString("UnsupportedDataTypeForMultirateDiagram", DspDiagramMessageDescriptions.resourceCulture);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static ResourceManager ResourceManager
  {
    get
    {
      if (object.ReferenceEquals((object) DspDiagramMessageDescriptions.resourceMan, (object) null))
        DspDiagramMessageDescriptions.resourceMan = new ResourceManager("NationalInstruments.Restricted.MultirateDiagram.UserMessages.DspDiagramMessageDescriptions", typeof (DspDiagramMessageDescriptions).Assembly);
      return DspDiagramMessageDescriptions.resourceMan;
    }
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static CultureInfo Culture
  {
    get
    {
      return DspDiagramMessageDescriptions.resourceCulture;
    }
    set
    {
      DspDiagramMessageDescriptions.resourceCulture = value;
    }
  }
}
}
