// Stand-in for the FPGA module's linear-algebra helpers that the multirate diagram's linear-algebra nodes (263) call: the
// fixed-point type arithmetic of their cores (element product, dot product, transpose), the pipeline stage split, the interface
// patterns and the latency of the cores, and the list-view layout of the nodes. The type arithmetic is the plain fixed-point
// arithmetic (a product adds the integer and fractional bits of its factors, a sum of n products adds ceil(log2 n) integer bits,
// a complex product one bit more). What the absent module knows of its FPGA cores is a plain value here: the DSP48 multiplier
// width (25 by 18 bits), the stage split (one input register, one add/subtract stage, the rest multiply) and a core's latency
// (its stages plus one cycle a summed product); they are not the module's figures.
using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// The type, stage and latency arithmetic of the linear-algebra cores.
    /// </summary>
    public static class LinearAlgebraUtilities
    {
        private const int Dsp48WideOperandBits = 25;
        private const int Dsp48NarrowOperandBits = 18;

        /// <summary>The element type of an array, or the type itself.</summary>
        public static ValriTor GetElementType(ValriTor type)
        {
            return type.IsArray() ? type.GetElementType() : type;
        }

        /// <summary>The full-precision type of one fixed-point element product (a complex product carries one more integer bit).</summary>
        public static ValriTor GetElementProductFullType(ValriTor xElementType, ValriTor yElementType, bool conjugateX, bool conjugateY)
        {
            bool isComplex = xElementType.IsAnyComplexFixedPoint() || yElementType.IsAnyComplexFixedPoint();
            // A conjugate negates the imaginary part, so the product is signed.
            bool signed = xElementType.IsSigned() || yElementType.IsSigned() || ((conjugateX || conjugateY) && isComplex);
            int left = xElementType.GetLeft() + yElementType.GetLeft() + (isComplex ? 1 : 0) + (signed && !(xElementType.IsSigned() || yElementType.IsSigned()) ? 1 : 0);
            int right = xElementType.GetRight() + yElementType.GetRight();
            return MakeFixedPoint(isComplex, signed, left, right);
        }

        /// <summary>The full-precision type of a sum of <paramref name="vectorSize"/> element products.</summary>
        public static ValriTor GetDotProductFullType(ValriTor xElementType, ValriTor yElementType, bool conjugateX, bool conjugateY, uint vectorSize)
        {
            ValriTor product = GetElementProductFullType(xElementType, yElementType, conjugateX, conjugateY);
            return MakeFixedPoint(product.IsAnyComplexFixedPoint(), product.IsSigned(), product.GetLeft() + CeilingLog2(vectorSize), product.GetRight());
        }

        /// <summary>The full-precision type of a transposed element (a conjugate of an unsigned complex number needs a sign bit).</summary>
        public static ValriTor GetMatrixTransposeFullType(ValriTor elementType, bool isConjugation)
        {
            if (!elementType.IsAnyFixedPoint() || !isConjugation || !elementType.IsAnyComplexFixedPoint() || elementType.IsSigned())
            {
                return elementType;
            }
            return MakeFixedPoint(true, true, elementType.GetLeft() + 1, elementType.GetRight());
        }

        /// <summary>Whether both factors fit the DSP48 multiplier (one of 25 bits, the other of 18 bits).</summary>
        public static bool ProductFitInDsp48(this ValriTor xElementType, ValriTor yElementType, ValriTor fullType)
        {
            int x = WordLength(xElementType), y = WordLength(yElementType);
            return Math.Max(x, y) <= Dsp48WideOperandBits && Math.Min(x, y) <= Dsp48NarrowOperandBits;
        }

        /// <summary>Whether the full-precision dot product is wider than the maximum word length.</summary>
        public static bool HighResolutionJudgeDotProduct(ValriTor xElementType, ValriTor yElementType, uint vectorSize, int maxWordLength)
        {
            return WordLength(GetDotProductFullType(xElementType, yElementType, false, false, vectorSize)) > maxWordLength;
        }

        /// <summary>Whether the full-precision matrix product (sums of <paramref name="l"/> products) is wider than the maximum word length.</summary>
        public static bool HighResolutionJudgeMatrixMultiply(this ValriTor aElementType, ValriTor bElementType, uint l, int maxWordLength)
        {
            return HighResolutionJudgeDotProduct(aElementType, bElementType, l, maxWordLength);
        }

        /// <summary>The pipeline stages used: the requested count, at most the limit for a product in a DSP48 or outside it.</summary>
        public static uint CalculatePipelineStages(uint requestedStages, bool fitInDsp, uint maximumInDsp, uint maximumOutsideDsp)
        {
            return Math.Min(requestedStages, fitInDsp ? maximumInDsp : maximumOutsideDsp);
        }

        /// <summary>Splits the stages of a dot product: one input register, one add/subtract stage, the rest multiply.</summary>
        public static void MapInputStagesMultiplyStagesAddSubStages(uint stages, bool fitInDsp, out uint inputStages, out uint multiplyStages, out uint addSubStages)
        {
            inputStages = Math.Min(1u, stages);
            addSubStages = Math.Min(1u, stages - inputStages);
            multiplyStages = stages - inputStages - addSubStages;
        }

        /// <summary>Splits the stages of a matrix multiply as a dot product's.</summary>
        public static void MatrixMultiplyStageMap(uint stages, bool fitInDsp, out uint inputStages, out uint multiplyStages, out uint addSubStages)
        {
            MapInputStagesMultiplyStagesAddSubStages(stages, fitInDsp, out inputStages, out multiplyStages, out addSubStages);
        }

        /// <summary>Whether the output type drops fractional bits of the full type.</summary>
        public static bool RoundingNeeded(ValriTor fullType, ValriTor outputType)
        {
            return GetElementType(fullType).IsAnyFixedPoint() && GetElementType(outputType).IsAnyFixedPoint()
                && GetElementType(outputType).GetRight() < GetElementType(fullType).GetRight();
        }

        /// <summary>Whether the output type can't hold every value of the full type (rounding up may carry into one more bit).</summary>
        public static bool OverflowPossible(ValriTor fullType, ValriTor outputType, QuantizationMode quantizationMode)
        {
            ValriTor full = GetElementType(fullType), output = GetElementType(outputType);
            if (!full.IsAnyFixedPoint() || !output.IsAnyFixedPoint())
            {
                return false;
            }
            int carry = RoundingNeeded(full, output) && quantizationMode != QuantizationMode.Truncate ? 1 : 0;
            return output.GetLeft() < full.GetLeft() + carry || (full.IsSigned() && !output.IsSigned());
        }

        /// <summary>The limits of an output left at full precision: the full type's word length.</summary>
        public static FixedPointOutputLimits GetDefaultFixedPointOutputLimits(this ValriTor fullType)
        {
            return FixedPointOutputLimits.Create(FixedPointOutputLimitsStrategy.RequestedOutputLimits, FixedPointWordLengthLimit.FixedPointRange,
                FixedPointWordLengthLimit.Custom, WordLength(GetElementType(fullType)));
        }

        /// <summary>The formula of the element product of a full type: the complex or the real multiply.</summary>
        public static FixedPointOutputFormula GetFixedPointOutputFormula(this ValriTor fullType)
        {
            return GetElementType(fullType).IsAnyComplexFixedPoint() ? FixedPointOutputFormula.ComplexMultiplyFormula : FixedPointOutputFormula.RealMultiplyFormula;
        }

        /// <summary>Sets a terminal's type to a fixed-size array of its element type.</summary>
        public static void ConfigureFixedSizeArrayInputType(this NationalInstruments.Dfir.Terminal terminal, uint size)
        {
            terminal.DataType = GetElementType(terminal.DataType).MakeFixedSizeArray((int)size);
        }

        /// <summary>Whether an input pattern carries a row at a time.</summary>
        public static bool IsRowWiseIn(LinearAlgebraMatrixMultiplyConstants.InputPattern pattern)
        {
            return pattern == LinearAlgebraMatrixMultiplyConstants.InputPattern.Row || pattern == LinearAlgebraMatrixMultiplyConstants.InputPattern.VectorRowWise
                || pattern == LinearAlgebraMatrixMultiplyConstants.InputPattern.MatrixRowMajor;
        }

        /// <summary>Whether an input pattern carries a vector (a row or column) a cycle.</summary>
        public static bool IsVectorIn(LinearAlgebraMatrixMultiplyConstants.InputPattern pattern)
        {
            return pattern == LinearAlgebraMatrixMultiplyConstants.InputPattern.VectorRowWise || pattern == LinearAlgebraMatrixMultiplyConstants.InputPattern.VectorColumnWise;
        }

        /// <summary>Whether an input pattern is a vector interface.</summary>
        public static bool IsVectorInterface(LinearAlgebraMatrixMultiplyConstants.InputPattern pattern)
        {
            return IsVectorIn(pattern);
        }

        /// <summary>Whether an output pattern carries a row at a time.</summary>
        public static bool IsRowWiseOut(LinearAlgebraMatrixMultiplyConstants.OutputPattern pattern)
        {
            return pattern == LinearAlgebraMatrixMultiplyConstants.OutputPattern.Row || pattern == LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise;
        }

        /// <summary>Whether an output pattern carries a vector a cycle.</summary>
        public static bool IsVectorOut(LinearAlgebraMatrixMultiplyConstants.OutputPattern pattern)
        {
            return pattern == LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise || pattern == LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorColumnWise;
        }

        /// <summary>The core implementation for the sizes and patterns (the stand-in knows of no core, so none is chosen).</summary>
        public static LinearAlgebraMatrixMultiplyConstants.ImplementationOption GetMatrixMultiplyCoreImplementationDetails(uint m, uint l, uint n, uint initiationInterval,
            LinearAlgebraMatrixMultiplyConstants.OutputPattern outputPattern, bool isVectorInterface)
        {
            return LinearAlgebraMatrixMultiplyConstants.ImplementationOption.NotChosen;
        }

        /// <summary>The latency of a matrix multiply: its stages, one cycle a summed product, and one each for rounding and overflow handling.</summary>
        public static uint GetMatrixMultiplyLatency(LinearAlgebraMatrixMultiplyConstants.ImplementationOption implementation, LinearAlgebraMatrixMultiplyConstants.InputPattern inputPatternA,
            LinearAlgebraMatrixMultiplyConstants.InputPattern inputPatternB, uint m, uint l, uint n, uint pipelineStages, bool productFitInDsp48, bool isRealA, bool isRealB,
            QuantizationMode quantizationMode, bool roundingNeeded, OverflowMode overflowMode, bool overflowPossible)
        {
            uint latency = CalculatePipelineStages(pipelineStages, productFitInDsp48, 2, 5) + l;
            if (!isRealA && !isRealB)
            {
                latency++;
            }
            if (roundingNeeded && quantizationMode != QuantizationMode.Truncate)
            {
                latency++;
            }
            if (overflowPossible && overflowMode != OverflowMode.Wrap)
            {
                latency++;
            }
            return latency;
        }

        private static int WordLength(ValriTor type) => type.IsAnyFixedPoint() ? type.GetLeft() + type.GetRight() : type.GetSizeOfTypeInBits();

        private static int CeilingLog2(uint value)
        {
            int bits = 0;
            while ((1u << bits) < value)
            {
                bits++;
            }
            return bits;
        }

        private static ValriTor MakeFixedPoint(bool isComplex, bool signed, int left, int right)
        {
            return isComplex
                ? PFTypes.Factory.MakeComplexFixedPoint(signed, (short)left, (short)right)
                : PFTypes.Factory.MakeFixedPoint(signed, (short)left, (short)right);
        }
    }
}

namespace NationalInstruments.Fpga.SourceModel
{
    /// <summary>
    /// The source-model side of the linear-algebra nodes.
    /// </summary>
    public static class LinearAlgebraUtilities
    {
        /// <summary>Lays the node out in list view (its terminals in a list).</summary>
        public static void ArrangeListViewLinearAlgebra(Node node)
        {
            node.ArrangeListView();
        }

        /// <summary>The capabilities of a fixed-point output: full precision by default, any word length up to 64 bits, every mode.</summary>
        public static ConfigurableTerminalCapabilities GetLinearAlgebraNodeConfigurableTerminalCapabilities(ValriTor fullType)
        {
            FixedPointOutputFormula formula = NationalInstruments.Fpga.Dfir.LinearAlgebraUtilities.GetFixedPointOutputFormula(fullType);
            return new ConfigurableTerminalCapabilities(
                NationalInstruments.Dfir.ConfigurableTerminalOperatorClass.Multiply,
                ConfigurableTerminalCapabilities.FixedPointAndFloatingPointDataTypes,
                new List<TypeOverrideKind>(),
                formula,
                formula,
                FixedPointOutputLimitsStrategy.FullPrecision,
                new List<FixedPointOutputLimitsStrategy>(),
                FixedPointWordLengthLimit.FixedPointRange,
                new List<FixedPointWordLengthLimit>(),
                1,
                64,
                OverflowMode.Saturate,
                ConfigurableTerminalCapabilities.DefaultSupportedOverflowModes,
                QuantizationMode.Truncate,
                ConfigurableTerminalCapabilities.DefaultSupportedQuantizationModes,
                false,
                false,
                false);
        }
    }
}
