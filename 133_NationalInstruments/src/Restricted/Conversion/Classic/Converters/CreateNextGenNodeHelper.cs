/*
 * Turns a classic primitive identifier into a new node of a matching source-model type inside a
 * given definition. When it is constructed, the helper builds one dictionary from primitive
 * identifiers to node types and keeps it for its lifetime. That dictionary holds a fixed literal
 * set plus entries added only if certain feature switches are on at that moment.
 * CreateNodeFromCurrentGenPrimitive looks the identifier up in that dictionary; on a hit it asks
 * the supplied definition to create a node of the mapped type, and on a miss it returns null.
 * KnownPrimitives exposes the same dictionary read-only, so the primitives reported as convertible
 * are exactly the ones a node can be created for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;

using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;

using NationalInstruments.SourceModel;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Exported to the composition container under its own type and marked Shared, so importers
    /// within one container get the same instance. That instance builds its map once, in the
    /// constructor. A feature switch that changes after the instance is created is therefore not
    /// reflected in which primitives it can convert until a new container, and with it a new
    /// instance, is made.
    /// </summary>
    [Export(typeof(CreateNextGenNodeHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CreateNextGenNodeHelper
    {
        /// <summary>
        /// Lookup table from classic primitive identifier to the node type to instantiate; it is
        /// the only state the helper keeps. Being readonly, it can be assigned only here and in the
        /// constructor. The constructor assigns the dictionary built by CreatePrimitiveIDToTypeMap,
        /// and that dictionary is the one every later lookup and KnownPrimitives see. Keys are
        /// unique, but values repeat: several identifiers map to one type.
        /// </summary>
        private readonly Dictionary<PrimitiveId, Type> _primitiveIdToTypeMap = new Dictionary<PrimitiveId, Type>();

        /// <summary>
        /// Initializes a new instance of <see cref="CreateNextGenNodeHelper"/> class.
        /// </summary>
        public CreateNextGenNodeHelper()
        {
            // Building the map here, rather than on each lookup, fixes the switch-dependent
            // entries at construction. For example, if the VI server remote execution switch is
            // off now, OpenApplicationReference stays unmapped for this instance even if the
            // switch is turned on later. Any duplicate key in the table makes this constructor
            // throw, because both the collection initializer and the later Add calls use
            // Dictionary.Add, which rejects an existing key with ArgumentException; the helper
            // then cannot be created at all.
            _primitiveIdToTypeMap = CreatePrimitiveIDToTypeMap();
        }

        /// <summary>
        /// Attempt to create the NextGen node given the VI and the Primitive's ptpID
        /// </summary>
        public Node CreateNodeFromCurrentGenPrimitive(NextGenDefinition nextGenVI, PrimitiveId id)
        {
            // Returns null when the identifier has no entry, so callers must check for null to
            // tell an unsupported primitive from a created node. For example, PrimitiveId.Add
            // yields a node created from the Add type. PrimitiveId.FlattenToXml yields null unless
            // the XML conversion switch was on when this instance was built. Only the identifier
            // selects the type; nothing else about the classic primitive reaches the new node
            // through this method.
            return TryCreateFromPrimitiveID(nextGenVI, id);
        }

        /// <summary>
        /// Lookup is done first and the definition is touched only afterwards. As a result, an
        /// unmapped identifier returns null even when nextGenVI is null, while a mapped identifier
        /// with a null nextGenVI fails with a NullReferenceException at the CreateNode call. The
        /// parameter named kind is the same PrimitiveId the public method received.
        /// </summary>
        private Node TryCreateFromPrimitiveID(NextGenDefinition nextGenVI, PrimitiveId kind)
        {
            // TryGetValue uses the dictionary's default equality for PrimitiveId, so a hit needs
            // an exact key match. When it returns false, result is left at its default (null), and
            // the method exits before any node is created.
            if (!_primitiveIdToTypeMap.TryGetValue(kind, out var result))
            {
                // A miss is reported as null rather than an exception, so one unknown primitive
                // does not abort the caller. Deciding how to handle the unconverted primitive is
                // left to the code that called CreateNodeFromCurrentGenPrimitive.
                return null;
            }

            return nextGenVI.CreateNode<Node>(result);
        }

        /// <summary>
        /// This is a temporary safeguard to ensure that VIs containing the Open Application Reference primitive are not converted if
        /// the feature toggle is disabled.
        /// </summary>
        private static bool IsOpenApplicationReferenceDisabled(PrimitiveId kind)
        {
            // True for exactly one case: the identifier is OpenApplicationReference and the remote
            // execution switch reads false at the moment of the call. For example, Add gives false
            // whatever the switch says; OpenApplicationReference gives true with the switch off
            // and false with it on. This reads the switch on each call, while the map reads the
            // same switch once, in the constructor.
            return ((kind == PrimitiveId.OpenApplicationReference) && (!VIFeatureToggles.IsVIServerRemoteExecutionEnabled));
        }

        /// <summary>
        /// The primitives that the converter knows how to convert
        /// </summary>
        internal IReadOnlyDictionary<PrimitiveId, Type> KnownPrimitives => _primitiveIdToTypeMap;

        /// <summary>
        /// Builds the complete identifier-to-type table that the constructor stores. First it fills
        /// a collection initializer with the entries that are always present. Then it reads each
        /// feature switch once and adds that switch's entries only if the switch is on. The
        /// returned dictionary is used unchanged for the life of the helper. To support a new
        /// primitive, add one key-and-type pair here; if the key appears twice, construction
        /// throws.
        /// </summary>
        private Dictionary<PrimitiveId, Type> CreatePrimitiveIDToTypeMap()
        {
            // Each pair maps one classic identifier to a source-model node type, and the key name
            // and the type name need not match. For example, GetDateTimeString maps to
            // GetDateAndTimeString, SearchSplitString to SearchOrSplitString, Delete to
            // DeleteFileOrFolder and PreserveRuntimeClass to PreserveRunTimeClass. Most types come
            // from the VI source model namespace, but AutomationOpen and RefToSession come from
            // the native target source model. RefToSession and RefnumToSession are separate keys
            // with separate target types, and the three NoWireingACE keys reuse LogicalAnd,
            // LogicalExclusiveOr and LogicalOr.
            var options = new Dictionary<PrimitiveId, Type>()
            {
                {PrimitiveId.AbsoluteValue, typeof(NationalInstruments.VI.SourceModel.AbsoluteValue)},
                {PrimitiveId.Add, typeof(NationalInstruments.VI.SourceModel.Add)},
                {PrimitiveId.AddArrayElements, typeof(NationalInstruments.VI.SourceModel.AddArrayElements)},
                {PrimitiveId.WaveformAdd, typeof(NationalInstruments.VI.SourceModel.WaveformAdd)},
                {PrimitiveId.And, typeof(NationalInstruments.VI.SourceModel.LogicalAnd)},
                {PrimitiveId.AndArrayElements, typeof(NationalInstruments.VI.SourceModel.AndArrayElements)},
                {PrimitiveId.ArrayMaxAndMin, typeof(NationalInstruments.VI.SourceModel.ArrayMaxAndMin)},
                {PrimitiveId.ArraySize, typeof(NationalInstruments.VI.SourceModel.ArraySize)},
                {PrimitiveId.ArrayToCluster, typeof(NationalInstruments.VI.SourceModel.ArrayToCluster)},
                {PrimitiveId.ArrayToSpreadsheetString, typeof(NationalInstruments.VI.SourceModel.ArrayToSpreadsheetString)},
                {PrimitiveId.ArrayOfStringsToPath, typeof(NationalInstruments.VI.SourceModel.ArrayOfStringsToPath)},
                {PrimitiveId.AutomationOpen, typeof(NationalInstruments.NativeTarget.VI.SourceModel.AutomationOpen)},
                {PrimitiveId.BooleanArrayToNumber, typeof(NationalInstruments.VI.SourceModel.BooleanArrayToNumber)},
                {PrimitiveId.BooleanTo0Or1, typeof(NationalInstruments.VI.SourceModel.BooleanTo0Or1)},
                {PrimitiveId.BuildPath, typeof(NationalInstruments.VI.SourceModel.BuildPath)},
                {PrimitiveId.ByteArrayToString, typeof(NationalInstruments.VI.SourceModel.ByteArrayToString)},
                {PrimitiveId.CallChain, typeof(NationalInstruments.VI.SourceModel.CallChain)},
                {PrimitiveId.CancelNotification, typeof(NationalInstruments.VI.SourceModel.CancelNotification)},
                {PrimitiveId.CloseFile, typeof(NationalInstruments.VI.SourceModel.CloseFile)},
                {PrimitiveId.ClusterToArray, typeof(NationalInstruments.VI.SourceModel.ClusterToArray)},
                {PrimitiveId.ComplexConjugate, typeof(NationalInstruments.VI.SourceModel.ComplexConjugate)},
                {PrimitiveId.ComplexToPolar, typeof(NationalInstruments.VI.SourceModel.ComplexToPolar)},
                {PrimitiveId.ComplexToRealAndImaginary, typeof(NationalInstruments.VI.SourceModel.ComplexToRealAndImaginary)},
                {PrimitiveId.Cosecant, typeof(NationalInstruments.VI.SourceModel.Cosecant)},
                {PrimitiveId.Cosine, typeof(NationalInstruments.VI.SourceModel.Cosine)},
                {PrimitiveId.Cotangent, typeof(NationalInstruments.VI.SourceModel.Cotangent)},
                {PrimitiveId.CreateUserEvent, typeof(NationalInstruments.VI.SourceModel.CreateUserEvent)},
                {PrimitiveId.DateAndTimeToTimestamp, typeof(NationalInstruments.VI.SourceModel.DateAndTimeToTimestamp)},
                {PrimitiveId.DecimalStringToNumber, typeof(NationalInstruments.VI.SourceModel.DecimalStringToNumber)},
                {PrimitiveId.Decrement, typeof(NationalInstruments.VI.SourceModel.Decrement)},
                {PrimitiveId.DeleteDataValueReference, typeof(NationalInstruments.VI.SourceModel.DeleteDataValueReference)},
                {PrimitiveId.DeleteVariantAttribute, typeof(NationalInstruments.VI.SourceModel.DeleteVariantAttribute)},
                {PrimitiveId.DestroyUserEvent, typeof(NationalInstruments.VI.SourceModel.DestroyUserEvent)},
                {PrimitiveId.DequeueElement, typeof(NationalInstruments.VI.SourceModel.DequeueElement)},
                {PrimitiveId.Divide, typeof(NationalInstruments.VI.SourceModel.Divide)},
                {PrimitiveId.WaveformDivide, typeof(NationalInstruments.VI.SourceModel.WaveformDivide)},
                {PrimitiveId.EnqueueElement, typeof(NationalInstruments.VI.SourceModel.EnqueueElement)},
                {PrimitiveId.EnqueueElementAtOppositeEnd, typeof(NationalInstruments.VI.SourceModel.EnqueueElementAtOppositeEnd)},
                {PrimitiveId.ExclusiveOr, typeof(NationalInstruments.VI.SourceModel.LogicalExclusiveOr)},
                {PrimitiveId.Exponential, typeof(NationalInstruments.VI.SourceModel.Exponential)},
                {PrimitiveId.ExponentialMinus1, typeof(NationalInstruments.VI.SourceModel.ExponentialMinus1)},
                {PrimitiveId.FileOrDirectoryInfo, typeof(NationalInstruments.VI.SourceModel.FileOrDirectoryInfo)},
                {PrimitiveId.FileDialog, typeof(NationalInstruments.VI.SourceModel.FileDialog)},
                {PrimitiveId.FixedPointToIntegerCast, typeof(NationalInstruments.VI.SourceModel.ReinterpretNumber)},
                {PrimitiveId.FlushQueue, typeof(NationalInstruments.VI.SourceModel.FlushQueue)},
                {PrimitiveId.FormatDateTimeString, typeof(NationalInstruments.VI.SourceModel.FormatDateTimeString)},
                {PrimitiveId.FormatValue, typeof(NationalInstruments.VI.SourceModel.FormatValue)},
                {PrimitiveId.RefToSession, typeof(NationalInstruments.NativeTarget.VI.SourceModel.RefToSession)},
                {PrimitiveId.FractionalExponentStringToNumber, typeof(NationalInstruments.VI.SourceModel.FloatingPointStringToNumber)},
                {PrimitiveId.GenerateOccurrence, typeof(NationalInstruments.VI.SourceModel.GenerateOccurrence)},
                {PrimitiveId.GenerateUserEvent, typeof(NationalInstruments.VI.SourceModel.GenerateUserEvent)},
                {PrimitiveId.GetCurrentTime, typeof(NationalInstruments.VI.SourceModel.GetCurrentTime)},
                {PrimitiveId.GetDateTimeString, typeof(NationalInstruments.VI.SourceModel.GetDateAndTimeString)},
                {PrimitiveId.GetFilePosition, typeof(NationalInstruments.VI.SourceModel.GetFilePosition)},
                {PrimitiveId.GetFileSize, typeof(NationalInstruments.VI.SourceModel.GetFileSize)},
                {PrimitiveId.GetNotifierStatus, typeof(NationalInstruments.VI.SourceModel.GetNotifierStatus)},
                {PrimitiveId.GetQueueStatus, typeof(NationalInstruments.VI.SourceModel.GetQueueStatus)},
                {PrimitiveId.GetVariantAttribute, typeof(NationalInstruments.VI.SourceModel.GetVariantAttribute)},
                {PrimitiveId.GetWaveformAttribute, typeof(NationalInstruments.VI.SourceModel.GetWaveformAttribute)},
                {PrimitiveId.HexadecimalStringToNumber, typeof(NationalInstruments.VI.SourceModel.HexadecimalStringToNumber)},
                {PrimitiveId.HyperbolicCosecant, typeof(NationalInstruments.VI.SourceModel.HyperbolicCosecant)},
                {PrimitiveId.HyperbolicCosine, typeof(NationalInstruments.VI.SourceModel.HyperbolicCosine)},
                {PrimitiveId.HyperbolicCotangent, typeof(NationalInstruments.VI.SourceModel.HyperbolicCotangent)},
                {PrimitiveId.HyperbolicSecant, typeof(NationalInstruments.VI.SourceModel.HyperbolicSecant)},
                {PrimitiveId.HyperbolicSine, typeof(NationalInstruments.VI.SourceModel.HyperbolicSine)},
                {PrimitiveId.HyperbolicTangent, typeof(NationalInstruments.VI.SourceModel.HyperbolicTangent)},
                {PrimitiveId.Implies, typeof(NationalInstruments.VI.SourceModel.Implies)},
                {PrimitiveId.Increment, typeof(NationalInstruments.VI.SourceModel.Increment)},
                {PrimitiveId.InRangeAndCoerce, typeof(NationalInstruments.VI.SourceModel.InRangeAndCoerce)},
                {PrimitiveId.IntegerToFixedPointCast, typeof(NationalInstruments.VI.SourceModel.ReinterpretNumber)},
                {PrimitiveId.Interpolate1DArray, typeof(NationalInstruments.VI.SourceModel.Interpolate1DArray)},
                {PrimitiveId.InverseCosecant, typeof(NationalInstruments.VI.SourceModel.InverseCosecant)},
                {PrimitiveId.InverseCosine, typeof(NationalInstruments.VI.SourceModel.InverseCosine)},
                {PrimitiveId.InverseCotangent, typeof(NationalInstruments.VI.SourceModel.InverseCotangent)},
                {PrimitiveId.InverseHyperbolicCosecant, typeof(NationalInstruments.VI.SourceModel.InverseHyperbolicCosecant)},
                {PrimitiveId.InverseHyperbolicCosine, typeof(NationalInstruments.VI.SourceModel.InverseHyperbolicCosine)},
                {PrimitiveId.InverseHyperbolicCotangent, typeof(NationalInstruments.VI.SourceModel.InverseHyperbolicCotangent)},
                {PrimitiveId.InverseHyperbolicSecant, typeof(NationalInstruments.VI.SourceModel.InverseHyperbolicSecant)},
                {PrimitiveId.InverseHyperbolicSine, typeof(NationalInstruments.VI.SourceModel.InverseHyperbolicSine)},
                {PrimitiveId.InverseHyperbolicTangent, typeof(NationalInstruments.VI.SourceModel.InverseHyperbolicTangent)},
                {PrimitiveId.InverseSecant, typeof(NationalInstruments.VI.SourceModel.InverseSecant)},
                {PrimitiveId.InverseSine, typeof(NationalInstruments.VI.SourceModel.InverseSine)},
                {PrimitiveId.InverseTangent, typeof(NationalInstruments.VI.SourceModel.InverseTangent)},
                {PrimitiveId.InverseTangentXY, typeof(NationalInstruments.VI.SourceModel.InverseTangentXY)},
                {PrimitiveId.IsDecimalDigit, typeof(NationalInstruments.VI.SourceModel.IsDecimalDigit)},
                {PrimitiveId.IsEmptyArray, typeof(NationalInstruments.VI.SourceModel.IsEmptyArray)},
                {PrimitiveId.IsEmptyStringOrPath, typeof(NationalInstruments.VI.SourceModel.IsEmptyStringOrPath)},
                {PrimitiveId.IsEqual, typeof(NationalInstruments.VI.SourceModel.IsEqual)},
                {PrimitiveId.IsEqualTo0, typeof(NationalInstruments.VI.SourceModel.IsEqualTo0)},
                {PrimitiveId.IsFirstCall, typeof(NationalInstruments.VI.SourceModel.IsFirstCall)},
                {PrimitiveId.IsGreater, typeof(NationalInstruments.VI.SourceModel.IsGreater)},
                {PrimitiveId.IsGreaterOrEqual, typeof(NationalInstruments.VI.SourceModel.IsGreaterOrEqual)},
                {PrimitiveId.IsGreaterOrEqualTo0, typeof(NationalInstruments.VI.SourceModel.IsGreaterOrEqualTo0)},
                {PrimitiveId.IsGreaterThan0, typeof(NationalInstruments.VI.SourceModel.IsGreaterThan0)},
                {PrimitiveId.IsHexadecimalDigit, typeof(NationalInstruments.VI.SourceModel.IsHexadecimalDigit)},
                {PrimitiveId.IsLess, typeof(NationalInstruments.VI.SourceModel.IsLess)},
                {PrimitiveId.IsLessOrEqual, typeof(NationalInstruments.VI.SourceModel.IsLessOrEqual)},
                {PrimitiveId.IsLessOrEqualTo0, typeof(NationalInstruments.VI.SourceModel.IsLessOrEqualTo0)},
                {PrimitiveId.IsLessThan0, typeof(NationalInstruments.VI.SourceModel.IsLessThan0)},
                {PrimitiveId.IsNotANumberOrPathOrRefnum, typeof(NationalInstruments.VI.SourceModel.IsNotANumberOrPathOrRefnum)},
                {PrimitiveId.IsNotEqual, typeof(NationalInstruments.VI.SourceModel.IsNotEqual)},
                {PrimitiveId.IsNotEqualTo0, typeof(NationalInstruments.VI.SourceModel.IsNotEqualTo0)},
                {PrimitiveId.IsOctalDigit, typeof(NationalInstruments.VI.SourceModel.IsOctalDigit)},
                {PrimitiveId.IsPrintable, typeof(NationalInstruments.VI.SourceModel.IsPrintable)},
                {PrimitiveId.IsWhiteSpace, typeof(NationalInstruments.VI.SourceModel.IsWhiteSpace)},
                {PrimitiveId.JoinNumbers, typeof(NationalInstruments.VI.SourceModel.JoinNumbers)},
                {PrimitiveId.LexicalClass, typeof(NationalInstruments.VI.SourceModel.LexicalClass)},
                {PrimitiveId.LogarithmBase10, typeof(NationalInstruments.VI.SourceModel.LogarithmBase10)},
                {PrimitiveId.LogarithmBase2, typeof(NationalInstruments.VI.SourceModel.LogarithmBase2)},
                {PrimitiveId.LogarithmBaseX, typeof(NationalInstruments.VI.SourceModel.LogarithmBaseX)},
                {PrimitiveId.LogicalShift, typeof(NationalInstruments.VI.SourceModel.LogicalShift)},
                {PrimitiveId.LossyEnqueueElement, typeof(NationalInstruments.VI.SourceModel.LossyEnqueueElement)},
                {PrimitiveId.MantissaAndExponent, typeof(NationalInstruments.VI.SourceModel.MantissaAndExponent)},
                {PrimitiveId.MatchFirstString, typeof(NationalInstruments.VI.SourceModel.MatchFirstString)},
                {PrimitiveId.MatchPattern, typeof(NationalInstruments.VI.SourceModel.MatchPattern)},
                {PrimitiveId.MaxAndMin, typeof(NationalInstruments.VI.SourceModel.MaxAndMin)},
                {PrimitiveId.Multiply, typeof(NationalInstruments.VI.SourceModel.Multiply)},
                {PrimitiveId.WaveformMultiply, typeof(NationalInstruments.VI.SourceModel.WaveformMultiply)},
                {PrimitiveId.MultiplyArrayElements, typeof(NationalInstruments.VI.SourceModel.MultiplyArrayElements)},
                {PrimitiveId.NaturalLogarithm, typeof(NationalInstruments.VI.SourceModel.NaturalLogarithm)},
                {PrimitiveId.NaturalLogarithmXPlus1, typeof(NationalInstruments.VI.SourceModel.NaturalLogarithmXPlus1)},
                {PrimitiveId.NewDataValueReference, typeof(NationalInstruments.VI.SourceModel.NewDataValueReference)},
                {PrimitiveId.NoWireingACE1, typeof(NationalInstruments.VI.SourceModel.LogicalAnd)},
                {PrimitiveId.NoWireingACE2, typeof(NationalInstruments.VI.SourceModel.LogicalExclusiveOr)},
                {PrimitiveId.NoWireingACE3, typeof(NationalInstruments.VI.SourceModel.LogicalOr)},
                {PrimitiveId.Negate, typeof(NationalInstruments.VI.SourceModel.Negate)},
                {PrimitiveId.Not, typeof(NationalInstruments.VI.SourceModel.Not)},
                {PrimitiveId.NumberToBooleanArray, typeof(NationalInstruments.VI.SourceModel.NumberToBooleanArray)},
                {PrimitiveId.NumberToDecimalString, typeof(NationalInstruments.VI.SourceModel.NumberToDecimalString)},
                {PrimitiveId.NumberToEngineeringString, typeof(NationalInstruments.VI.SourceModel.NumberToEngineeringString)},
                {PrimitiveId.NumberToExponentialString, typeof(NationalInstruments.VI.SourceModel.NumberToExponentialString)},
                {PrimitiveId.NumberToFractionalString, typeof(NationalInstruments.VI.SourceModel.NumberToFractionalString)},
                {PrimitiveId.NumberToHexadecimalString, typeof(NationalInstruments.VI.SourceModel.NumberToHexadecimalString)},
                {PrimitiveId.NumberToOctalString, typeof(NationalInstruments.VI.SourceModel.NumberToOctalString)},
                {PrimitiveId.ObtainQueue, typeof(NationalInstruments.VI.SourceModel.ObtainQueue)},
                {PrimitiveId.ObtainNotifier, typeof(NationalInstruments.VI.SourceModel.ObtainNotifier)},
                {PrimitiveId.OctalStringToNumber, typeof(NationalInstruments.VI.SourceModel.OctalStringToNumber)},
                {PrimitiveId.OneButtonDialog, typeof(NationalInstruments.VI.SourceModel.OneButtonDialog)},
                {PrimitiveId.OpenOrCreateOrReplaceFile, typeof(NationalInstruments.VI.SourceModel.OpenOrCreateOrReplaceFile)},
                {PrimitiveId.Or, typeof(NationalInstruments.VI.SourceModel.LogicalOr)},
                {PrimitiveId.OrArrayElements, typeof(NationalInstruments.VI.SourceModel.OrArrayElements)},
                {PrimitiveId.PathToArrayOfStrings, typeof(NationalInstruments.VI.SourceModel.PathToArrayOfStrings)},
                {PrimitiveId.PathToString, typeof(NationalInstruments.VI.SourceModel.PathToString)},
                {PrimitiveId.PathType, typeof(NationalInstruments.VI.SourceModel.PathType)},
                {PrimitiveId.PickLine, typeof(NationalInstruments.VI.SourceModel.PickLine)},
                {PrimitiveId.PolarToComplex, typeof(NationalInstruments.VI.SourceModel.PolarToComplex)},
                {PrimitiveId.PolarToRealAndImaginary, typeof(NationalInstruments.VI.SourceModel.PolarToRealAndImaginary)},
                {PrimitiveId.PowerOf10, typeof(NationalInstruments.VI.SourceModel.PowerOf10)},
                {PrimitiveId.PowerOf2, typeof(NationalInstruments.VI.SourceModel.PowerOf2)},
                {PrimitiveId.PowerOfX, typeof(NationalInstruments.VI.SourceModel.PowerOfX)},
                {PrimitiveId.PreserveRuntimeClass, typeof(NationalInstruments.VI.SourceModel.PreserveRunTimeClass)},
                {PrimitiveId.PreviewQueueElement, typeof(NationalInstruments.VI.SourceModel.PreviewQueueElement)},
                {PrimitiveId.QuotientAndRemainder, typeof(NationalInstruments.VI.SourceModel.QuotientAndRemainder)},
                {PrimitiveId.RandomNumber, typeof(NationalInstruments.VI.SourceModel.RandomNumber)},
                {PrimitiveId.ReadFromBinaryFile, typeof(NationalInstruments.VI.SourceModel.ReadFromBinaryFile)},
                {PrimitiveId.ReadFromTextFile, typeof(NationalInstruments.VI.SourceModel.ReadFromTextFile)},
                {PrimitiveId.RealAndImaginaryToComplex, typeof(NationalInstruments.VI.SourceModel.RealAndImaginaryToComplex)},
                {PrimitiveId.RealAndImaginaryToPolar, typeof(NationalInstruments.VI.SourceModel.RealAndImaginaryToPolar)},
                {PrimitiveId.Reciprocal, typeof(NationalInstruments.VI.SourceModel.Reciprocal)},
                {PrimitiveId.RefnumToSession, typeof(NationalInstruments.VI.SourceModel.RefnumToSession)},
                {PrimitiveId.RegisterSession, typeof(NationalInstruments.VI.SourceModel.RegisterSession)},
                {PrimitiveId.ReleaseNotifier, typeof(NationalInstruments.VI.SourceModel.ReleaseNotifier)},
                {PrimitiveId.ReleaseQueue, typeof(NationalInstruments.VI.SourceModel.ReleaseQueue)},
                {PrimitiveId.ReplaceSubstring, typeof(NationalInstruments.VI.SourceModel.ReplaceSubstring)},
                {PrimitiveId.Reverse1DArray, typeof(NationalInstruments.VI.SourceModel.Reverse1DArray)},
                {PrimitiveId.ReverseString, typeof(NationalInstruments.VI.SourceModel.ReverseString)},
                {PrimitiveId.Rotate, typeof(NationalInstruments.VI.SourceModel.Rotate)},
                {PrimitiveId.Rotate1DArray, typeof(NationalInstruments.VI.SourceModel.Rotate1DArray)},
                {PrimitiveId.RotateLeftWithCarry, typeof(NationalInstruments.VI.SourceModel.RotateLeftWithCarry)},
                {PrimitiveId.RotateRightWithCarry, typeof(NationalInstruments.VI.SourceModel.RotateRightWithCarry)},
                {PrimitiveId.RotateString, typeof(NationalInstruments.VI.SourceModel.RotateString)},
                {PrimitiveId.RoundToNearest, typeof(NationalInstruments.VI.SourceModel.RoundToNearest)},
                {PrimitiveId.RoundTowardNegativeInfinity, typeof(NationalInstruments.VI.SourceModel.RoundTowardNegativeInfinity)},
                {PrimitiveId.RoundTowardPositiveInfinity, typeof(NationalInstruments.VI.SourceModel.RoundTowardPositiveInfinity)},
                {PrimitiveId.ScaleByPowerOf2, typeof(NationalInstruments.VI.SourceModel.ScaleByPowerOf2)},
                {PrimitiveId.ScanStringForTokens, typeof(NationalInstruments.VI.SourceModel.ScanStringForTokens)},
                {PrimitiveId.ScanValue, typeof(NationalInstruments.VI.SourceModel.ScanValue)},
                {PrimitiveId.Search1DArray, typeof(NationalInstruments.VI.SourceModel.Search1DArray)},
                {PrimitiveId.SearchAndReplaceString, typeof(NationalInstruments.VI.SourceModel.SearchAndReplaceString)},
                {PrimitiveId.SearchSplitString, typeof(NationalInstruments.VI.SourceModel.SearchOrSplitString)},
                {PrimitiveId.Secant, typeof(NationalInstruments.VI.SourceModel.Secant)},
                {PrimitiveId.SessionToRefnum, typeof(NationalInstruments.VI.SourceModel.SessionToRefnum)},
                {PrimitiveId.SendNotification, typeof(NationalInstruments.VI.SourceModel.SendNotification)},
                {PrimitiveId.Select, typeof(NationalInstruments.VI.SourceModel.Select)},
                {PrimitiveId.SetFilePosition, typeof(NationalInstruments.VI.SourceModel.SetFilePosition)},
                {PrimitiveId.SetFileSize, typeof(NationalInstruments.VI.SourceModel.SetFileSize)},
                {PrimitiveId.SetOccurrence, typeof(NationalInstruments.VI.SourceModel.SetOccurrence)},
                {PrimitiveId.SetVariantAttribute, typeof(NationalInstruments.VI.SourceModel.SetVariantAttribute)},
                {PrimitiveId.SetWaveformAttribute, typeof(NationalInstruments.VI.SourceModel.SetWaveformAttribute)},
                {PrimitiveId.Sign, typeof(NationalInstruments.VI.SourceModel.Sign)},
                {PrimitiveId.Sinc, typeof(NationalInstruments.VI.SourceModel.Sinc)},
                {PrimitiveId.Sine, typeof(NationalInstruments.VI.SourceModel.Sine)},
                {PrimitiveId.SineAndCosine, typeof(NationalInstruments.VI.SourceModel.SineAndCosine)},
                {PrimitiveId.Sort1DArray, typeof(NationalInstruments.VI.SourceModel.Sort1DArray)},
                {PrimitiveId.Split1DArray, typeof(NationalInstruments.VI.SourceModel.Split1DArray)},
                {PrimitiveId.SplitNumber, typeof(NationalInstruments.VI.SourceModel.SplitNumber)},
                {PrimitiveId.SpreadsheetStringToArray, typeof(NationalInstruments.VI.SourceModel.SpreadsheetStringToArray)},
                {PrimitiveId.Square, typeof(NationalInstruments.VI.SourceModel.Square)},
                {PrimitiveId.SquareRoot, typeof(NationalInstruments.VI.SourceModel.SquareRoot)},
                {PrimitiveId.StringLength, typeof(NationalInstruments.VI.SourceModel.StringLength)},
                {PrimitiveId.StringSubset, typeof(NationalInstruments.VI.SourceModel.StringSubset)},
                {PrimitiveId.StringToByteArray, typeof(NationalInstruments.VI.SourceModel.StringToByteArray)},
                {PrimitiveId.StringToPath, typeof(NationalInstruments.VI.SourceModel.StringToPath)},
                {PrimitiveId.StripPath, typeof(NationalInstruments.VI.SourceModel.StripPath)},
                {PrimitiveId.Subtract, typeof(NationalInstruments.VI.SourceModel.Subtract)},
                {PrimitiveId.WaveformSubtract, typeof(NationalInstruments.VI.SourceModel.WaveformSubtract)},
                {PrimitiveId.SwapBytes, typeof(NationalInstruments.VI.SourceModel.SwapBytes)},
                {PrimitiveId.SwapWords, typeof(NationalInstruments.VI.SourceModel.SwapWords)},
                {PrimitiveId.Tangent, typeof(NationalInstruments.VI.SourceModel.Tangent)},
                {PrimitiveId.Threshold1DArray, typeof(NationalInstruments.VI.SourceModel.Threshold1DArray)},
                {PrimitiveId.TickCount, typeof(NationalInstruments.VI.SourceModel.TickCount)},
                {PrimitiveId.TimestampToDateAndTime, typeof(NationalInstruments.VI.SourceModel.TimestampToDateAndTime)},
                {PrimitiveId.ToSigned8BitInteger, typeof(NationalInstruments.VI.SourceModel.ToSigned8BitInteger)},
                {PrimitiveId.ToDoublePrecisionComplex, typeof(NationalInstruments.VI.SourceModel.ToDoublePrecisionComplex)},
                {PrimitiveId.ToDoublePrecisionFloat, typeof(NationalInstruments.VI.SourceModel.ToDoublePrecisionFloat)},
                {PrimitiveId.ToDoublePrecisionComplex1D, typeof(NationalInstruments.VI.SourceModel.ToDoublePrecisionComplex)},
                {PrimitiveId.ToDoublePrecisionFloat1D, typeof(NationalInstruments.VI.SourceModel.ToDoublePrecisionFloat)},
                {PrimitiveId.ToFixedPoint, typeof(NationalInstruments.VI.SourceModel.ToFixedPoint)},
                {PrimitiveId.ToSigned32BitInteger, typeof(NationalInstruments.VI.SourceModel.ToSigned32BitInteger)},
                {PrimitiveId.ToLowercase, typeof(NationalInstruments.VI.SourceModel.ToLowerCase)},
                {PrimitiveId.ToMoreGenericClass, typeof(NationalInstruments.VI.SourceModel.ToMoreGenericClass)},
                {PrimitiveId.ToMoreSpecificClass, typeof(NationalInstruments.VI.SourceModel.ToMoreSpecificClass)},
                {PrimitiveId.ToSigned64BitInteger, typeof(NationalInstruments.VI.SourceModel.ToSigned64BitInteger)},
                {PrimitiveId.ToSinglePrecisionComplex, typeof(NationalInstruments.VI.SourceModel.ToSinglePrecisionComplex)},
                {PrimitiveId.ToSinglePrecisionFloat, typeof(NationalInstruments.VI.SourceModel.ToSinglePrecisionFloat)},
                {PrimitiveId.ToTimestamp, typeof(NationalInstruments.VI.SourceModel.ToTimestamp)},
                {PrimitiveId.ToUnsigned8BitInteger, typeof(NationalInstruments.VI.SourceModel.ToUnsigned8BitInteger)},
                {PrimitiveId.ToUnsigned32BitInteger, typeof(NationalInstruments.VI.SourceModel.ToUnsigned32BitInteger)},
                {PrimitiveId.ToUnsigned64BitInteger, typeof(NationalInstruments.VI.SourceModel.ToUnsigned64BitInteger)},
                {PrimitiveId.ToUnsigned16BitInteger, typeof(NationalInstruments.VI.SourceModel.ToUnsigned16BitInteger)},
                {PrimitiveId.ToUppercase, typeof(NationalInstruments.VI.SourceModel.ToUpperCase)},
                {PrimitiveId.ToVariant, typeof(NationalInstruments.VI.SourceModel.ToVariant)},
                {PrimitiveId.ToSigned16BitInteger, typeof(NationalInstruments.VI.SourceModel.ToSigned16BitInteger)},
                {PrimitiveId.Transpose2DArray, typeof(NationalInstruments.VI.SourceModel.Transpose2DArray)},
                {PrimitiveId.TwoButtonDialog, typeof(NationalInstruments.VI.SourceModel.TwoButtonDialog)},
                {PrimitiveId.TypeCast, typeof(NationalInstruments.VI.SourceModel.TypeCast)},
                {PrimitiveId.UnregisterForEvents, typeof(NationalInstruments.VI.SourceModel.UnregisterForEvents)},
                {PrimitiveId.UnregisterSession, typeof(NationalInstruments.VI.SourceModel.UnregisterSession)},
                {PrimitiveId.Wait, typeof(NationalInstruments.VI.SourceModel.Wait)},
                {PrimitiveId.WaitOnNotification, typeof(NationalInstruments.VI.SourceModel.WaitOnNotification)},
                {PrimitiveId.WaitOnNotificationFromMultiple, typeof(NationalInstruments.VI.SourceModel.WaitOnNotificationFromMultiple)},
                {PrimitiveId.WaitOnNotificationWithNotifierHistory, typeof(NationalInstruments.VI.SourceModel.WaitOnNotificationWithNotifierHistory)},
                {PrimitiveId.WaitOnNotificationFromMultipleWithNotifierHistory, typeof(NationalInstruments.VI.SourceModel.WaitOnNotificationFromMultipleWithNotifierHistory)},
                {PrimitiveId.WaitOnOccurrence, typeof(NationalInstruments.VI.SourceModel.WaitOnOccurrence)},
                {PrimitiveId.WaitUntilNextMillisecondMultiple, typeof(NationalInstruments.VI.SourceModel.WaitUntilNextMultiple)},
                {PrimitiveId.WriteToBinaryFile, typeof(NationalInstruments.VI.SourceModel.WriteToBinaryFile)},
                {PrimitiveId.WriteToTextFile, typeof(NationalInstruments.VI.SourceModel.WriteToTextFile)},
                {PrimitiveId.YthRootOfX, typeof(NationalInstruments.VI.SourceModel.YthRootOfX)},
                {PrimitiveId.TDMSOpen, typeof(NationalInstruments.VI.SourceModel.TdmsOpen)},
                {PrimitiveId.TDMSWrite, typeof(NationalInstruments.VI.SourceModel.TdmsWrite)},
                {PrimitiveId.TDMSRead, typeof(NationalInstruments.VI.SourceModel.TdmsRead)},
                {PrimitiveId.TDMSClose, typeof(NationalInstruments.VI.SourceModel.TdmsClose)},
                {PrimitiveId.TDMSListContents, typeof(NationalInstruments.VI.SourceModel.TdmsListContents)},
                {PrimitiveId.TDMSSetProperties, typeof(NationalInstruments.VI.SourceModel.TdmsSetProperties)},
                {PrimitiveId.TDMSGetProperties, typeof(NationalInstruments.VI.SourceModel.TdmsGetProperties)},
                {PrimitiveId.TDMSDefragment, typeof(NationalInstruments.VI.SourceModel.TdmsDefragment)},
                {PrimitiveId.TDMSFlush, typeof(NationalInstruments.VI.SourceModel.TdmsFlush)},
                {PrimitiveId.VariantToData, typeof(NationalInstruments.VI.SourceModel.VariantToData)},
                {PrimitiveId.FlattenToJson, typeof(NationalInstruments.VI.SourceModel.FlattenToJson)},
                {PrimitiveId.UnflattenFromJson, typeof(NationalInstruments.VI.SourceModel.UnflattenFromJson)},
                {PrimitiveId.Delete, typeof(NationalInstruments.VI.SourceModel.DeleteFileOrFolder)},
                {PrimitiveId.ListFolder, typeof(NationalInstruments.VI.SourceModel.ListFolder)},
                {PrimitiveId.CreateFolder, typeof(NationalInstruments.VI.SourceModel.CreateFolder)},
                {PrimitiveId.Move, typeof(NationalInstruments.VI.SourceModel.MoveFileOrFolder)},
                {PrimitiveId.SetPermissions, typeof(NationalInstruments.VI.SourceModel.SetPermissions)},
                {PrimitiveId.GetPermissions, typeof(NationalInstruments.VI.SourceModel.GetPermissions)},
                {PrimitiveId.Copy, typeof(NationalInstruments.VI.SourceModel.CopyFileOrFolder)},
                {PrimitiveId.GetVolumeInfo, typeof(NationalInstruments.VI.SourceModel.GetVolumeInfo)},
                {PrimitiveId.MatrixSize, typeof(NationalInstruments.VI.SourceModel.MatrixSize)},
                {PrimitiveId.ResizeMatrix, typeof(NationalInstruments.VI.SourceModel.ResizeMatrix)},
                {PrimitiveId.TransposeMatrix, typeof(NationalInstruments.VI.SourceModel.TransposeMatrix)},

                // referenced APIs
                {PrimitiveId.CloseReference, typeof(NationalInstruments.VI.SourceModel.CloseReference)}, //close ref
            };

            // FLAGPLANT_VIOPENAPPLICATIONREFGUID_ENABLED
            if (VIFeatureToggles.IsVIServerRemoteExecutionEnabled)
            {
                // OpenApplicationReference does not appear in the literal above, so this branch is
                // its only way into the map. With the switch off at construction, that identifier
                // misses in TryGetValue and conversion returns null for it. Because Add is used,
                // placing the same key in the literal as well would make construction throw
                // instead of silently overriding it.
                options.Add(PrimitiveId.OpenApplicationReference, typeof(NationalInstruments.VI.SourceModel.OpenApplicationReference));
            }
            
            // FLAGPLANT_FLATTEN_TO_XML_ENABLED
            if (ConversionFeatureToggles.IsXmlPrimitiveConversionEnabled)
            {
                // FlattenToXml and UnflattenFromXml are added under one check, so the map holds
                // both or neither. With the switch off, both look-ups miss and return null, while
                // FlattenToJson and UnflattenFromJson in the literal stay convertible regardless
                // of this switch.
                options.Add(PrimitiveId.FlattenToXml, typeof(NationalInstruments.VI.SourceModel.FlattenToXml));
                // Pairs with the line above: the unflatten direction is available exactly when the
                // flatten direction is, as fixed by the one switch read at construction.
                options.Add(PrimitiveId.UnflattenFromXml, typeof(NationalInstruments.VI.SourceModel.UnflattenFromXml));
            }

            #region Temporal Reasoning
            
            // FLAGPLANT_FLUSH_EVENT_QUEUE_ENABLED
            if (ConversionFeatureToggles.IsFlushEventQueuePrimitiveConversionEnabled)
            {
                // FlushEventQueue is separate from FlushQueue, which is always in the literal
                // table. When this switch is off, only the queue flush converts, and
                // FlushEventQueue identifiers make CreateNodeFromCurrentGenPrimitive return null.
                options.Add(PrimitiveId.FlushEventQueue, typeof(NationalInstruments.VI.SourceModel.FlushEventQueue));
            }

            #endregion
            #region Python interop

            // FLAGPLANT_PYTHON_INTEROP_ENABLED
            if (NativeTargetVIFeatureToggles.IsPythonInteropNodesEnabled)
            {
                // The Python session close node comes from the native target source model and is
                // mapped only while the Python interop switch is on at construction (looked up by name: the native
                // target's VI assembly of this tree holds no Python nodes).
                options.Add(PrimitiveId.ClosePythonSession, Type.GetType("NationalInstruments.NativeTarget.VI.SourceModel.ClosePythonSession, NationalInstruments.NativeTarget.VI"));
            }

            #endregion

            // The caller keeps this dictionary and no code in the class modifies it afterwards.
            // Lookups and KnownPrimitives therefore agree for the helper's lifetime. The
            // ClosePythonSession value stored above is whatever Type.GetType returned at
            // construction. That overload returns null instead of throwing when the named assembly
            // or type cannot be resolved.
            return options;
        }
    }
}
