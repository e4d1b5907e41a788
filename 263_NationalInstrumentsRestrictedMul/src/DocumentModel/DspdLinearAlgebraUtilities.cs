/*
 * Works out result types, terminal capabilities, input checks and pipeline latency for
 * linear-algebra nodes. Floating-point cases are settled here, and fixed-point cases go to
 * LinearAlgebraUtilities. GetElementProductFullType is the base step: GetDotProductFullType builds
 * on it, and GetDotProductLatency builds on GetDotProductFullType for fixed-point inputs. The full
 * type that results is what GetLinearAlgebraNodeConfigurableTerminalCapabilities expects.
 * PullRequiredFixedOrFloatingPointInputType is an extension on a Dfir terminal that pulls the type
 * from upstream and rolls it back when the type is unresolved or not accepted.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;

using OverflowMode = NationalInstruments.DataTypes.OverflowMode;
using QuantizationMode = NationalInstruments.DataTypes.QuantizationMode;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel
{
    public static class DspdLinearAlgebraUtilities
    {
        /// <summary>
        /// Picks the product type by the widest class present. Any complex floating operand gives
        /// ComplexExtended or ComplexDouble, any real floating operand gives Extended or Double,
        /// and anything else goes to the fixed-point rule. For example, Double times Extended gives
        /// Extended. The conjugate flags only reach the fixed-point branch.
        /// </summary>
        internal static ValriTor GetElementProductFullType(ValriTor xElementType, ValriTor yElementType, bool conjugateX = false, bool conjugateY = false)
        {
            ValriTor fullType;

            if (xElementType.IsComplexFloatingPoint() || yElementType.IsComplexFloatingPoint())
            {
                // Both operands are promoted before the extended test, so that test looks at their
                // complex forms rather than the original types.
                xElementType = xElementType.PromoteToComplex();
                yElementType = yElementType.PromoteToComplex();

                if (xElementType.IsComplexExtended() || yElementType.IsComplexExtended())
                    fullType = (ValriTor)SolvaNia.ComplexExtended;
                else
                    fullType = (ValriTor)PFTypes.ComplexDouble;
            }
            else if (xElementType.IsFloatingPoint() || yElementType.IsFloatingPoint())
            {
                if (xElementType.IsExtended() || yElementType.IsExtended())
                    fullType = (ValriTor)SolvaNia.Extended;
                else
                    fullType = (ValriTor)PFTypes.Double;
            }
            else
            {
                // Fixed point logic handled in Utilities class
                fullType = LinearAlgebraUtilities.GetElementProductFullType(xElementType, yElementType, conjugateX, conjugateY);
            }

            return fullType;
        }

        /// <summary>
        /// A floating-point product type is returned unchanged whatever vectorSize is. For a
        /// fixed-point type, the element types, not the product type, go to the fixed-point
        /// dot-product rule together with vectorSize.
        /// </summary>
        public static ValriTor GetDotProductFullType(ValriTor xElementType, ValriTor yElementType, bool conjugateX, bool conjugateY, uint vectorSize)
        {
            ValriTor fullType = GetElementProductFullType(xElementType, yElementType, conjugateX, conjugateY);

            if (fullType.IsFloatingPoint())
                return fullType;
            else
                return LinearAlgebraUtilities.GetDotProductFullType(xElementType, yElementType, conjugateX, conjugateY, vectorSize);
        }

        /// <summary>
        /// A floating-point full type gets one fixed capability set: Auto operator class, identity
        /// formulas, limits propagated from the inputs, no word-length limit, saturate and
        /// round-half-even as defaults, and empty alternative lists. A fixed-point full type is
        /// handed to the FPGA source-model helper.
        /// </summary>
        public static ConfigurableTerminalCapabilities GetLinearAlgebraNodeConfigurableTerminalCapabilities(ValriTor fullType)
        {
            ConfigurableTerminalCapabilities capabilities;
            if (fullType.IsFloatingPoint())
            {
                capabilities = new ConfigurableTerminalCapabilities(
                    ConfigurableTerminalOperatorClass.Auto,
                    ConfigurableTerminalCapabilities.FixedPointAndFloatingPointDataTypes,
                    new List<TypeOverrideKind>() { },
                    FixedPointOutputFormula.IdentityFormula,
                    FixedPointOutputFormula.IdentityFormula,
                    FixedPointOutputLimitsStrategy.PropagateInputs,
                    new List<FixedPointOutputLimitsStrategy>() { },
                    FixedPointWordLengthLimit.None,
                    new List<FixedPointWordLengthLimit>() { },
                    1,
                    64,
                    OverflowMode.Saturate,
                    new List<OverflowMode>() { },
                    QuantizationMode.RoundHalfEven,
                    new List<QuantizationMode>() { },
                    false,
                    false,
                    false);
            }
            else
            {
                capabilities = NationalInstruments.Fpga.SourceModel.LinearAlgebraUtilities.GetLinearAlgebraNodeConfigurableTerminalCapabilities(fullType);
            }

            return capabilities;
        }

        /// <summary>
        /// Pulls and validates the input data type. An error dfir message is added
        /// if the input data type is not strictly fixed or floating point.
        /// </summary>
        /// <returns>true if the input type is strictly fixed or floating point scalar or 1-D array; false otherwise.</returns>
        public static bool PullRequiredFixedOrFloatingPointInputType(this NationalInstruments.Dfir.Terminal terminal, ITypePropagationAccessor typePropagationAccessor)
        {
            // The original type is kept so it can be restored. An unconnected terminal returns
            // false with its type untouched and no message set.
            ValriTor originalDataType = terminal.DataType;
            bool validInputType = false;
            if (terminal.IsConnected)
            {
                terminal.PullInputType();

                // An unresolved type also returns false, but it sets no error, unlike the
                // rejected-type branch below.
                if (terminal.DataType.IsEphemeral())
                {
                    // Type unresolved after pulling input type, restore original input type so that the
                    // original data type is preserved on the terminal (no push back to the block).
                    terminal.DataType = originalDataType;
                }
                else if (!IsFixedOrFloatingPointScalarOrArray(terminal.DataType))
                {
                    // Strict scalar or 1-D array of fixed or floating point is required by the input of this node.
                    // Also, only scalar and 1-D array which share the same code path with the transpose (column) case.

                    // Restore the original data type
                    terminal.DataType = originalDataType;

                    // Add an error message to the terminal
                    terminal.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking,
                        DspDiagramErrorMessage.MustBeRealOrComplexFixedPointOrFloatingPoint);
                }
                else
                {
                    validInputType = true;
                }
            }

            return validInputType;
        }

        /// <summary>
        /// For an array only its element type is tested, otherwise the type itself. The
        /// non-short-circuit | runs both tests but gives the same result as ||.
        /// </summary>
        private static bool IsFixedOrFloatingPointScalarOrArray(ValriTor terminalType)
        {
            var elementType = terminalType.IsArray() ? terminalType.GetElementType() : terminalType;
            return elementType.IsAnyFixedPoint() | (elementType.IsFloatingPoint());
        }

        /// <summary>
        /// Floating-point inputs report zero latency. For fixed point, latency is built from the
        /// input-register, multiply and add/sub stage counts that the pipeline-stage mapping
        /// returns, and it depends on whether the product fits a DSP48. If both inputs are vectors,
        /// the add/sub stage repeats once per element. Otherwise the vector length is added once.
        /// </summary>
        public static int GetDotProductLatency(ValriTor xDataType, ValriTor yDataType, ValriTor outPDataType, uint vectorSize, uint pipelineStage, bool conjugateX, bool conjugateY, QuantizationMode quantizationMode, OverflowMode overflowMode)
        {
            uint latency;
            bool bothVectorInputs = xDataType.IsArray() && yDataType.IsArray();

            ValriTor xElementType = LinearAlgebraUtilities.GetElementType(xDataType);
            ValriTor yElementType = LinearAlgebraUtilities.GetElementType(yDataType);

            if (xElementType.IsFloatingPoint() || yElementType.IsFloatingPoint())
            {
                latency = 0;
            }
            else
            {
                ValriTor productFullType = GetDotProductFullType(xElementType, yElementType, conjugateX, conjugateY, vectorSize);
                bool fitInDsp = LinearAlgebraUtilities.ProductFitInDsp48(xElementType, yElementType, productFullType);

                uint inputRegisterStage, multiplyStage, addSubStage;
                LinearAlgebraUtilities.MapInputStagesMultiplyStagesAddSubStages(LinearAlgebraUtilities.CalculatePipelineStages(pipelineStage, fitInDsp, 3, 6), fitInDsp, out inputRegisterStage, out multiplyStage, out addSubStage);

                if (bothVectorInputs)
                {
                    // Example with every stage count equal to 1 and vectorSize 4: 1 + 1 + 1*4 = 6.
                    // If both inputs are complex fixed point, another 3 is added, giving 9.
                    latency = inputRegisterStage + multiplyStage + addSubStage * vectorSize;
                    if (xDataType.IsAnyComplexFixedPoint() && yDataType.IsAnyComplexFixedPoint())
                    {
                        latency += vectorSize - 1;
                    }
                }
                else
                {
                    // With the same counts and one vector input: 1 + 1 + 4 = 6, plus the add/sub
                    // stage (1) when both inputs are complex fixed point.
                    latency = inputRegisterStage + multiplyStage + vectorSize;
                    if (xDataType.IsAnyComplexFixedPoint() && yDataType.IsAnyComplexFixedPoint())
                    {
                        latency += addSubStage;
                    }
                }

                // Dealing with extra latency introduced by Round
                bool roundingNeeded = LinearAlgebraUtilities.RoundingNeeded(productFullType, outPDataType);
                // Dealing with extra latency introduced by overflow handling
                bool overflowPossible = LinearAlgebraUtilities.OverflowPossible(productFullType, outPDataType, quantizationMode);

                // Rounding adds one cycle unless the mode is Truncate, and overflow handling adds
                // one unless the mode is Wrap. At most two cycles are added on top of the stage
                // sum.
                if (roundingNeeded && quantizationMode != QuantizationMode.Truncate)
                {
                    latency++;
                }
                if (overflowPossible && overflowMode != OverflowMode.Wrap)
                {
                    latency++;
                }


            }

            // The sum is kept as uint and cast to int only on return.
            return (int)latency;
        }
    }
}
