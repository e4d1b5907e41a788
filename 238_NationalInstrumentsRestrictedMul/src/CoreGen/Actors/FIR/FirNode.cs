using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
    public class FirNode : XilinxIPNode, IFixedPointOperationInformation, IDeferredSDFActorMOC
    {
        #region Constants
        public const string CoreTypeId = "FIR";
        #endregion

        #region Fields

        private readonly ITclResultCache _tclResultCache;
        private int _fullPrecisionOutputIntegerWordLength;

        private readonly int _coefficientWordLength;
        private readonly int _coefficientFractionalBits;
        private readonly double[] _coefficients;
        private readonly int _coefficientLength;
        private readonly int _decimationFactor;
        private readonly int _interpolationFactor;
        private DynamicCluster _configurationCluster = null;
        private readonly int _outputSamplePeriod;
        private readonly bool _isConfigurationValid;
        private readonly string _coefficientParseErrorMessage;
        private static readonly DfirMessage _invalidInputTypeErrorMessage = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.WireBreaking,
            DspDiagramErrorMessage.PolymorphicTypeConflictFirFixedPoint);
        #endregion

        #region Properties
        public static readonly ValriTor InputTypeDefault = PFTypes.Factory.MakeSignedFixedPoint(16, 16);
        public static readonly ValriTor OutputTypeDefault = PFTypes.Factory.MakeSignedFixedPoint(19, 32);

        public int OutputSamplePeriod { get { return _outputSamplePeriod; } }

        public string ComponentName { get; }

        #endregion

        #region Constructors
        /// <summary>
        /// Create an FIR node given an IXilinxFir.
        /// </summary>
        /// <param name="diagram">The diagram to create the node in.</param>
        /// <param name="actor">The actor to create the node from.</param>
        /// <returns>A new FirNode instance.</returns>
        public static FirNode Create(Diagram diagram, IXilinxFir actor)
        {
            return new FirNode(diagram, actor);
        }

        /// <summary>
        /// Create a copy of the current <see cref="FirNode"/> within the passed in diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to create the copy in.</param>
        /// <param name="copyInfo">The <see cref="NodeCopyInfo"/> containing key information about how the node will be copied controlling the copy process.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FirNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Constructor that creates an FIR node with the given specifications
        /// </summary>
        /// <param name="diagram">The parent diagram</param>
        /// <param name="model">A valid IXilinxFir model for the FIR</param>
        protected FirNode(Diagram diagram, IXilinxFir model)
            : base(diagram, unchecked((uint)model.NumberOfPaths), unchecked((uint)model.NumberOfPaths))
        {
            _tclResultCache = model.TclResultCache;
            //Need to read coefficients first, as they can impact properties afterwards.
            model.ReadCoefficientsFromFile();

            CoefficientSign = model.CoefficientSign;
            _coefficientWordLength = model.CoefficientWordLength;
            _coefficientFractionalBits = model.CoefficientFractionalBits;
            // ToArray copies, so the node keeps the coefficients read from file even if the
            // model's collection changes afterwards.
            _coefficients = model.Coefficients.ToArray();
            _coefficientLength = model.Coefficients.Count();
            NumberOfPaths = model.NumberOfPaths;

            _decimationFactor = model.DecimationFactor.Value;
            _interpolationFactor = model.InterpolationFactor.Value;
            FilterClassification = model.FilterClassification;

            //Set input properties
            InputSamplePeriod = model.InputSamplePeriod;

            _outputSamplePeriod = model.OutputSamplePeriod;
            ComponentName = BuildVHDLComponentName(CoreTypeId);
            _isConfigurationValid = model.IsConfigurationValid;
            _coefficientParseErrorMessage = model.ParseError;
        }

        private FirNode(Diagram newParentDiagram, XilinxIPNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            FirNode originalNode = (FirNode)nodeToCopy;
            _tclResultCache = originalNode._tclResultCache;
            CoefficientSign = originalNode.CoefficientSign;
            _coefficientWordLength = originalNode._coefficientWordLength;
            _coefficientFractionalBits = originalNode._coefficientFractionalBits;
            // Shares the original's array instance rather than copying it.
            _coefficients = originalNode._coefficients;
            _coefficientLength = originalNode._coefficientLength;

            FullPrecisionOutputWordLength = originalNode.FullPrecisionOutputWordLength;
            _fullPrecisionOutputIntegerWordLength = originalNode._fullPrecisionOutputIntegerWordLength;
            FullPrecisionOutputType = originalNode.FullPrecisionOutputType;
            NumberOfPaths = originalNode.NumberOfPaths;

            FilterClassification = originalNode.FilterClassification;
            _decimationFactor = originalNode.DecimationFactor;
            _interpolationFactor = originalNode.InterpolationFactor;

            InputSamplePeriod = originalNode.InputSamplePeriod;
            _outputSamplePeriod = originalNode._outputSamplePeriod;

            _isConfigurationValid = originalNode._isConfigurationValid;
            _coefficientParseErrorMessage = originalNode._coefficientParseErrorMessage;

            ComponentName = BuildVHDLComponentName(CoreTypeId);

            // The helper is created for a specific node, so a copy builds its own for the same
            // device instead of reusing the original's.
            if (originalNode.FirHelper != null)
            {
                UpdateFirNodeHelper(originalNode.FirHelper.Device);
            }
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Array of coefficients
        /// </summary>
        public double[] Coefficients => _coefficients;

        /// <summary>
        /// Length of the coefficient vector
        /// </summary>
        public int CoefficientLength => _coefficientLength;
        #endregion

        #region Public overridden functions
        /// <summary>
        /// Custom type propagation for the FIR
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var outputType = ValriTor.Unset;
            var desiredOutputType = OutputTerminals.First().GetDesiredTypeOrUnset();
            if (!desiredOutputType.IsUnset())
            {
                outputType = desiredOutputType;
            }
            bool typeConflict = false;
            var fullPrecisionOutputType = ValriTor.Unset;

            ValriTor inputType;

            // A floating-point output type set elsewhere forces a Double input, whatever is
            // connected.
            if (outputType.IsFloatingPoint())
            {
                inputType = PFTypes.Double;
            }
            else
            {
                // Under FPGA type rules the fallback is the default normalized fixed-point type;
                // otherwise it is Double.
                var defaultInputFixedPointType = NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.XilinxIPNode.UseFpgaTypeRules(typePropagationAccessor.Target) ? FixedPointHelperFunctions.DefaultNormalizedType : PFTypes.Double;

                var widenedInputType = SemanticAnalysisTools.WidenTypeAcrossConnectedInputs(InputTerminals.ToList(), defaultInputFixedPointType, IsValidInputType);

                // An unsupported combined type still propagates the fallback type so typing can
                // continue, and it raises the node-level type conflict error below.
                if (!IsValidInputType(widenedInputType))
                {
                    typeConflict = true;
                    inputType = defaultInputFixedPointType;
                }
                else if (widenedInputType == PFTypes.Single)
                {
                    inputType = PFTypes.Double;
                }
                else
                {
                    inputType = widenedInputType;
                }
            }

            // Every input terminal gets the same type. Only a connected terminal whose source type
            // is neither real fixed nor floating point gets the wire-breaking error.
            foreach (var inputTerminal in InputTerminals)
            {
                inputTerminal.DataType = inputType;
                if (inputTerminal.TestRequiredTerminalConnected()
                    && !IsValidInputType(inputTerminal.ConnectedTerminal.DataType))
                {
                    inputTerminal.SetDfirMessage(_invalidInputTypeErrorMessage);
                }
            }

            // Always derived from a fixed-point type, using InputTypeDefault for floating-point
            // input. As a side effect this sets FullPrecisionOutputWordLength,
            // FullPrecisionOutputType and the stored integer width that Configuration reads.
            fullPrecisionOutputType = CalculateFirFullPrecisionOutputType(inputType.IsFloatingPoint() ? InputTypeDefault : inputType);

            // If the output type was not set somewhere else in the diagram, determine a valid output type.
            if (outputType.IsUnset())
            {
                // Reads the first input terminal's type, so it must stay after the loop above that
                // assigns it.
                if (InputType.IsFloatingPoint())
                {
                    outputType = PFTypes.Double;
                }
                // If the full precision cannot fit into 64 bits, pick a default output type that will compile.
                else if (fullPrecisionOutputType.GetSizeOfTypeInBits() > 64)
                {
                    typeConflict = true;
                    // 64 integer bits and no fractional bits.
                    outputType = PFTypes.Factory.MakeFixedPoint(true, 64, 0);
                }
                else // If the full precision can fit into 64 bits, use the full precision type.
                {
                    outputType = fullPrecisionOutputType;
                }
            }

            OutputTerminals.SafeForEach(terminal => terminal.DataType = outputType);

            if (typeConflict)
            {
                this.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, DspDiagramErrorMessage.PolymorphicTypeConflictFirFixedPointInternalOverflow);
            }

            // The detail text is the coefficient parse error when there is one, otherwise the
            // classification name.
            if (!_isConfigurationValid)
            {
                this.SetDfirMessage(MessageSeverity.Error,
                    BuiltInMessageCategory.Semantic,
                    DspDiagramErrorMessage.InvalidFirConfiguration,
                    new Dictionary<string, object>()
                    {
                            {"Details",!string.IsNullOrWhiteSpace(_coefficientParseErrorMessage) ?
                                                     _coefficientParseErrorMessage :
                                                      FilterClassification.GetDisplayString()} });
            }


            return AsyncHelpers.CompletedTask;
        }

        private ValriTor CalculateFirFullPrecisionOutputType(ValriTor inputType)
        {
            short inputLeft = inputType.GetLeft();
            int inputRight = inputType.GetRight();

            // To calculate the full precision output type for non-integer datatypes,
            // first calculate the full precision output type after converting inputs
            // to signed integers. If the number of bits after the decimal point grows,
            // the barrel shifter will be used to reduce that by 1.

            int extendedInputWordLength = inputLeft + inputRight;

            // The input is sized as an integer of the same total width (left plus right bits, none
            // fractional). This matches Configuration, which gives the core 0 input fractional
            // bits.
            ValriTor extendedInputType = PFTypes.Factory.MakeFixedPoint(inputType.IsSigned(), (short)(extendedInputWordLength), 0);

            ValriTor fullPrecisionTypeOfConvertedInput = CalculateFullPrecisionOutputType(extendedInputType);

            // Moves the binary point back. The integer-view result gives up inputRight integer
            // bits as fractional bits, and the total width is kept. Example: an input with 4
            // integer and 12 fractional bits is sized as a 16-bit integer. A 40-bit result with 14
            // coefficient fractional bits (26 integer) then becomes 14 integer and 26 fractional
            // bits.
            FullPrecisionOutputType = PFTypes.Factory.MakeFixedPoint(
                inputType.IsSigned(),
                unchecked((short)(fullPrecisionTypeOfConvertedInput.GetLeft() - inputRight)),
                unchecked((short)(fullPrecisionTypeOfConvertedInput.GetRight() + inputRight)));

            // Overwrites the integer width that CalculateFullPrecisionOutputType stored, just as
            // the assignment above overwrites its FullPrecisionOutputType.
            // FullPrecisionOutputWordLength keeps the integer-view total, which equals the shifted
            // total.
            _fullPrecisionOutputIntegerWordLength = fullPrecisionTypeOfConvertedInput.GetLeft() - inputRight;
            return FullPrecisionOutputType;
        }

        private ValriTor CalculateFullPrecisionOutputType(ValriTor inputType)
        {
            int fullPrecisionWordLength = CalculateFullPrecisionOutputWordLength(inputType);
            FullPrecisionOutputWordLength = fullPrecisionWordLength;

            // Split between fractional and integer bits.
            if (_coefficients.Any())
            {
                // Fractional bits of the product are the input's plus the coefficients'; the rest
                // of the width is integer bits. Example: 26 bits with 0 input and 14 coefficient
                // fractional bits leaves 12 integer bits.
                _fullPrecisionOutputIntegerWordLength = fullPrecisionWordLength - (inputType.GetNumberOfFractionalBits() + CoefficientFractionalBits);
            }
            else // If the filter is disabled, use the default width.
            {
                _fullPrecisionOutputIntegerWordLength = 48;
            }

            FullPrecisionOutputType = PFTypes.Factory.MakeFixedPoint(
                inputType.IsSigned(),
                unchecked((short)_fullPrecisionOutputIntegerWordLength),
                unchecked((short)(fullPrecisionWordLength - _fullPrecisionOutputIntegerWordLength)));

            return FullPrecisionOutputType;
        }

        private int CalculateFullPrecisionOutputWordLength(ValriTor inputType)
        {
            // With no coefficients the width falls back to 48 bits, and
            // CalculateFullPrecisionOutputType makes all of them integer bits.
            if (!_coefficients.Any())
            {
                return 48;
            }

            short inputWordLength = inputType.GetSizeOfTypeInBits();
            int coefficientWordLength = CoefficientWordLength;
            int optBitGrowth = CalculateOptBitGrowth();

            // Output word length is the input word length plus the coefficient word length plus the OptBitGrowth value
            int fullPrecisionOutputWordLength = inputWordLength + coefficientWordLength + optBitGrowth;

            if (CoefficientSign)
            {
                // InputType already handles the unsigned to signed conversion for us,
                // but we need that extra bit for optBitGrowth to calculate correctly.
                // This also applies if InputType = unsigned, 0 inputBits, and coefficientWordLength = 1.
                // This is described in XFIR Product Guide (PG149) in regards to Full Precisiom output types.
                if (inputType.IsSigned() == false)
                {
                    // Add an integer bit. If there is a fractional bit, the output barrel shifter
                    // will remove it. Note this will break the full precision output type unless the
                    // output type is PFTypes.Double, because the additional bit is the sign bit.
                    // If the output type is truncated as expected, overflow behavior will remain intact.
                    fullPrecisionOutputWordLength++;
                }
            }

            return fullPrecisionOutputWordLength;
        }

        private int CalculateOptBitGrowth()
        {
            List<double> quantizedCoefficients = CalculateQuantizedCoefficients();
            int numCoeffs = _coefficients.Count();

            int interpolation = _interpolationFactor;
            int decimation = _decimationFactor;
            int coeffWordLength = CoefficientWordLength;
            double maxAbsSum = 0;
            int resultBitGrowth = 0;

            // Runs once, for branch 0, so addIndex stays within 0..numCoeffs-1 and the whole
            // coefficient vector is treated as a single branch.
            for (int interpPolyphaseBranch = 0; interpPolyphaseBranch < 1; ++interpPolyphaseBranch)
            {
                // Only use the minimum of the interpolation/decimation values for interpolation/decimation filters.
                int decimationIncrement = interpolation;
                if ((interpolation > 1) && (decimation > 1) && (interpolation > decimation))
                {
                    decimationIncrement = decimation;
                }

                // Each start offset picks one polyphase subset: taps start, start + interpolation,
                // start + 2*interpolation, and so on. When interpolation and decimation are both
                // above 1 and interpolation is larger, only the first `decimation` offsets are
                // walked. Each tap then also pulls in the taps decimation, 2*decimation, ...
                // further on, while that step stays below interpolation. Example: interpolation 3
                // and decimation 2 sum taps 0, 2, 3, 5, 6, 8, ... for offset 0 and taps 1, 4, 7,
                // ... for offset 1.
                for (int initialCoefficientIndex = 0; initialCoefficientIndex < decimationIncrement; ++initialCoefficientIndex)
                {
                    // We are assuming the worst-case inputs for each computation. Those are coefficients that are
                    // <= 0 such that their product with the maximum magnitude negative input value is a positive
                    // value, and coefficients that are >= 0 such that their product with the maximum magnitude positive
                    // input value is a positive value.
                    // The output for a specific computation is going to the be the sum of the
                    // magnitudes of the coefficients used for that computation.
                    double sumOfAbsValues = 0;
                    for (int addIndex = interpPolyphaseBranch * numCoeffs + initialCoefficientIndex; addIndex < (interpPolyphaseBranch + 1) * numCoeffs; addIndex += interpolation)
                    {
                        double quantizedCoefficient = quantizedCoefficients[addIndex];
                        sumOfAbsValues += Math.Abs(quantizedCoefficient);

                        if ((interpolation > 1) && (decimation > 1) && (interpolation > decimation))
                        {
                            for (int decAddIndex = initialCoefficientIndex + decimation; decAddIndex < interpolation; decAddIndex += decimation)
                            {
                                if (addIndex + decAddIndex < (interpPolyphaseBranch + 1) * numCoeffs)
                                {
                                    quantizedCoefficient = quantizedCoefficients[addIndex + decAddIndex];
                                    sumOfAbsValues += Math.Abs(quantizedCoefficient);
                                }
                            }
                        }
                    }

                    if (sumOfAbsValues > maxAbsSum)
                    {
                        maxAbsSum = sumOfAbsValues;
                    }
                }
            }

            // Finds the smallest g with 2^g >= maxAbsSum + 1. It then subtracts the coefficient
            // word length, because CalculateFullPrecisionOutputWordLength adds that width
            // separately. Example: a worst-case sum of 1000 gives g = 10 (1024 >= 1001); with
            // 16-bit coefficients the growth is -6, so the result can be negative.
            while (Math.Pow(2, resultBitGrowth) < maxAbsSum + 1)
            {
                resultBitGrowth += 1;
            }

            resultBitGrowth -= coeffWordLength;

            return resultBitGrowth;
        }

        private List<double> CalculateQuantizedCoefficients()
        {
            List<double> quantizedCoefficients = new List<double>();

            int coefficientFractionalBits = CoefficientFractionalBits;

            // Scales each coefficient to units of one coefficient LSB and pushes it away from zero
            // by just under half an LSB. The value is not rounded to an integer, so each magnitude
            // grows by nearly 0.5 and the sums come out slightly high. Example: 0.3 with 4
            // fractional bits gives 4.8 + 0.49999999999 = 5.29999999999.
            foreach (double coefficient in _coefficients)
            {
                double quantizedCoefficient;
                if (coefficient < 0)
                {
                    quantizedCoefficient = (coefficient * (Math.Pow(2, coefficientFractionalBits))) - 0.49999999999;
                }
                else
                {
                    quantizedCoefficient = (coefficient * (Math.Pow(2, coefficientFractionalBits))) + 0.49999999999;
                }

                quantizedCoefficients.Add(quantizedCoefficient);
            }

            return quantizedCoefficients;
        }

        /// <summary>
        /// Given a specified coefficient word length, calculate the number of fractional bits.
        /// </summary>
        /// <remarks>
        /// The number of fractional bits is the coefficient word length - number of integer bits. Calculate the number
        /// of integer bits as the least integer bit width such that the coefficients fit within the coefficient range.
        /// </remarks>
        public int CoefficientFractionalBits
        {
            get
            {
                if (_coefficients.Any() == false)
                {
                    // When the filter is disabled, there is no definition of what the fractional bits are
                    // We just need a valid configuration so set coefficient fractional bits to 1
                    return 1;
                }

                int coefficientWordLength = CoefficientWordLength;

                int coefficientIntegerBitWidth = CalculcateCoefficientIntegerBitWidth(_coefficients.Min(), _coefficients.Max());

                // A negative integer width gives more fractional bits than the word length. This
                // is recomputed from the coefficient values on every read.
                return coefficientWordLength - coefficientIntegerBitWidth;
            }
        }

        /// <summary>
        /// Calcualte the minimum integer bit width to represent a range of values.
        /// </summary>
        /// <param name="minCoeff">The minimum value to represent.</param>
        /// <param name="maxCoeff">The maximum value to represent.</param>
        private int CalculcateCoefficientIntegerBitWidth(double minCoeff, double maxCoeff)
        {
            // Set a minimum bit limit such that value = 0.5 would be representable.
            const int minBits = -16;
            int coefficientWordLength = CoefficientWordLength;
            double maxVal, minVal;

            if (CoefficientSign)
            {
                maxVal = Math.Pow(2, coefficientWordLength - 1) - 1;
                minVal = -1 * Math.Pow(2, coefficientWordLength - 1);
            }
            else
            {
                maxVal = Math.Pow(2, coefficientWordLength) - 1;
                // With unsigned coefficients the lower bound is only minus half an LSB, so a set
                // holding a more negative value never fits and falls through to 1.
                minVal = 0;
            }

            // Tries integer widths from -16 up to the word length and returns the first one whose
            // range, widened by half an LSB on each side, holds both extremes. Example: signed
            // 16-bit coefficients between -0.6 and 0.9 fail at width 0 (about ±0.5) and fit at
            // width 1 (about ±1), which leaves 15 fractional bits.
            for (int coefficientIntegerBitWidth = minBits; coefficientIntegerBitWidth <= coefficientWordLength; coefficientIntegerBitWidth++)
            {
                double bitScaledMaxCoeffVal = (2 * maxVal + 1) * Math.Pow(2, (coefficientIntegerBitWidth - coefficientWordLength - 1));
                double bitScaledMinCoeffVal = (2 * minVal - 1) * Math.Pow(2, (coefficientIntegerBitWidth - coefficientWordLength - 1));

                if (maxCoeff <= bitScaledMaxCoeffVal && minCoeff >= bitScaledMinCoeffVal)
                {
                    return coefficientIntegerBitWidth;
                }
            }

            // Reached only when no width up to the word length holds the range.
            return 1;
        }

        private static bool IsValidInputType(ValriTor type)
        {
            if (type.IsAnyRealFixedPoint()
                || type.IsRealFloatingPoint())
            {
                return true;
            }
            return false;
        }

        public IEnumerable<string> BuildXilinxStyleCoefficientVector()
        {
            // InvariantCulture keeps '.' as the decimal separator whatever the machine's locale.
            return _coefficients.Select(coefficient => coefficient.ToString(CultureInfo.InvariantCulture));
        }

        public ISDFActorMOC CalculateActorMOC(DeviceCharacteristics device, CompileCancellationToken cancellationToken)
        {
            // Rebuilt for the given device before the lookup below, because TclTaskHelper comes
            // from FirHelper.
            UpdateFirNodeHelper(device);
            int startupLatency = 0;
            int iterationDelay = 0;
            // An invalid configuration yields zero startup latency and zero iteration delay.
            if (_isConfigurationValid)
            {
                // Fixed/Fractional decimation - special cases in FirNodeHelper
                if (FilterClassification == XilinxFirFilterClassification.DecimationFixedFractional)
                {
                    // No Tcl result is needed here. Both values are one input period per decimated
                    // sample; for example, period 4 and decimation 3 give 12.
                    startupLatency = InputSamplePeriod * DecimationFactor;
                    iterationDelay = InputSamplePeriod * DecimationFactor;
                }
                else
                {
                    FirTclTaskHelper tclTaskHelper = FirHelper.TclTaskHelper;
                    FirUpdateTaskResults firUpdateTaskResults = _tclResultCache.GetResult<FirUpdateTaskResults>(tclTaskHelper, cancellationToken);

                    // Classifications not listed here keep 0 for both values.
                    switch (FilterClassification)
                    {
                        case XilinxFirFilterClassification.SingleRate:
                            startupLatency = firUpdateTaskResults.StartupLatency + 2;
                            iterationDelay = Math.Min(InputSamplePeriod, firUpdateTaskResults.StartupLatency);
                            break;
                        case XilinxFirFilterClassification.InterpolationInteger:
                            startupLatency = firUpdateTaskResults.StartupLatency * InterpolationFactor;
                            iterationDelay = Math.Min(InputSamplePeriod, startupLatency);
                            break;
                        case XilinxFirFilterClassification.InterpolationFixedFractional:
                            startupLatency = firUpdateTaskResults.StartupLatency + 2 + InterpolationFactor;
                            iterationDelay = InputSamplePeriod * DecimationFactor;
                            break;
                        case XilinxFirFilterClassification.DecimationInteger:
                            startupLatency = firUpdateTaskResults.StartupLatency + DecimationFactor;
                            iterationDelay = InputSamplePeriod * DecimationFactor;
                            break;
                    }
                }
            }
            return new SDFActorMOC(startupLatency, iterationDelay);
        }

        public override Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
        {
            return FirHelper.CreateXilinxIPActorDiagramAsync(compileInfo);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The actual data input type
        /// </summary>
        public ValriTor InputType => InputTerminals.First().DataType;

        /// <summary>
        /// The input type seen by Xilinx. They don't support floating point so use the FixedPoint default in those cases.
        /// </summary>
        public ValriTor InputTypeXilinxLevel => InputType.IsFloatingPoint() ? InputTypeDefault : InputType;

        /// <summary>
        /// The data output type
        /// </summary>
        public ValriTor OutputType => OutputTerminals.First().DataType;

        /// <summary>
        /// Returns a DynamicCluster representing the current FirNode for configuration.
        /// </summary>
        public DynamicCluster Configuration
        {
            get
            {
                // Built once on first read and then returned unchanged. It must therefore be read
                // only after type propagation has set the input type and full-precision widths.
                // Copies start with no cluster and build their own.
                if (_configurationCluster == null)
                {
                    _configurationCluster = new DynamicCluster(new string[13] { "DecimationFactor", "InterpolationFactor", "Coefficients",
                                                                            "CoefficientWordLength", "CoefficientFractionalLength",
                                                                            "CoefficientSign", "FilterClassification",
                                                                            "DataSign", "NumberOfPaths", "InputWordLength",
                                                                            "InputFractionalBits", "FullPrecisionOutputWordLength",
                                                                            "FullPrecisionOutputIntegerWordLength" });

                    _configurationCluster[0] = DecimationFactor;
                    _configurationCluster[1] = InterpolationFactor;
                    _configurationCluster[2] = _coefficients;
                    // Unsigned coefficients are reported one bit wider than CoefficientWordLength.
                    _configurationCluster[3] = (CoefficientSign ? CoefficientWordLength : (CoefficientWordLength + 1));
                    _configurationCluster[4] = _coefficientFractionalBits;
                    _configurationCluster[5] = CoefficientSign;
                    _configurationCluster[6] = (int)FilterClassification;
                    _configurationCluster[7] = InputTypeXilinxLevel.IsSigned();
                    _configurationCluster[8] = NumberOfPaths;
                    // Floating-point inputs are sized as InputTypeDefault, because the core takes
                    // fixed point only.
                    _configurationCluster[9] = (int)InputTypeXilinxLevel.GetSizeOfTypeInBits();
                    // Always 0, as the core sees the input as an integer of the full input width.
                    _configurationCluster[10] = 0;
                    _configurationCluster[11] = FullPrecisionOutputWordLength;
                    _configurationCluster[12] = _fullPrecisionOutputIntegerWordLength;
                }
                return _configurationCluster;
            }
        }

        /// <summary>
        /// Coefficient word length
        /// </summary>
        public int CoefficientWordLength => _coefficientWordLength;

        /// <summary>
        /// Use signed coefficients
        /// </summary>
        public bool CoefficientSign { get; }

        /// <summary>
        /// Filter classification enum
        /// </summary>
        public XilinxFirFilterClassification FilterClassification { get; }

        /// <summary>
        /// Number of parallel data paths
        /// </summary>
        public int NumberOfPaths { get; }

        /// <summary>
        /// Interpolation factor
        /// </summary>
        public int InterpolationFactor => _interpolationFactor;

        /// <summary>
        /// Decimation factor
        /// </summary>
        public int DecimationFactor => _decimationFactor;

        /// <summary>
        /// Input sample period
        /// </summary>
        public int InputSamplePeriod { get; }

        /// <summary>
        /// Full precision output word length
        /// </summary>
        public int FullPrecisionOutputWordLength { get; private set; }

        /// <summary>
        /// Full precision output type
        /// </summary>
        public ValriTor FullPrecisionOutputType { get; private set; }

        /// <summary>
        /// Product fractional bits: the input's plus the coefficients'.
        /// </summary>
        internal int FullPrecisionOutputFractionalBits => InputType.GetNumberOfFractionalBits() + CoefficientFractionalBits;

        /// <summary>
        /// Handles generating diagram with CSK guidance
        /// </summary>
        public FirNodeHelper FirHelper { get; private set; }

        private void UpdateFirNodeHelper(DeviceCharacteristics device)
        {
            FirHelper = FirNodeHelper.Create(device, this);
        }

        internal void UpdateFirNodeHelperForTest(DeviceCharacteristics device)
        {
            UpdateFirNodeHelper(device);
        }

        /// <inheritdoc cref="IFixedPointOperationInformation"/>
        public ConfigurableTerminalOperatorClass OperatorClass => ConfigurableTerminalOperatorClass.NonStandardCast;

        /// <inheritdoc cref="IFixedPointOperationInformation"/>
        public bool IsConfigurable => true;

        #endregion
    }
}
