using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This transform will decompose all <see cref="SquareRootPrimitive">SquareRootPrimitive</see>
    /// in the block diagram into little endian algorithm
    /// </summary>
    public sealed class SquareRootDecomposition : IDfirTransform
    {
        /// <see cref="IDfirTransformBase.Execute"/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The node list is copied with ToList because each pass removes the original node and
            // adds new ones, which would invalidate a live enumeration of the diagram.
            foreach (var squareRoot in dfirRoot.BlockDiagram.GetAllNodes().OfType<SquareRootPrimitive>().ToList())
            {
                // Non-fixed-point and complex inputs skip the width check and are screened later
                // by IsValidState, which returns an empty list so nothing is removed.
                var inType = squareRoot.InputTerminal.DataType;
                var outType = squareRoot.OutputTerminal.DataType;

                // Bit widths are only checked for non-complex integer and fixed point inputs
                // Checking if value can be used with it's min and max bits values after every operations
                if (!inType.IsIntegerOrFixedPoint() || inType.IsAnyComplexFixedPoint() ||
                    (((inType.GetLeft() + 1) / 2) + outType.GetRight() + 2 <= 64 &&
                    outType.GetSizeOfTypeInBits() + 2 <= 64 &&
                    inType.GetSizeOfTypeInBits() + 1 <= 64))
                {
                    // Array decomposition runs first so that the primitive is wrapped in a loop
                    // and the scalar decomposition below operates on the element type.
                    List<Node> newNodes = new List<Node>();

                    Structure decomposedArrayOperation = PolymorphicDecomposition.DecomposeArrayOperation(squareRoot);
                    if (decomposedArrayOperation != null)
                    {
                        newNodes.Add(decomposedArrayOperation);
                    }

                    // The width condition keeps every intermediate within 64 bits. For example, an
                    // input with 16 integer bits and an output with 8 fractional bits needs 8 + 8
                    // + 2 = 18 bits for the upper word.
                    var squareRootDecomposition = DecomposeSquareRoot(squareRoot);
                    newNodes.AddRange(squareRootDecomposition);

                    // The associator is updated even when no scalar nodes were produced, so a loop
                    // structure created by the array decomposition is still recorded.
                    DecompositionAssociator.UpdateNodesOnly(squareRoot, newNodes);
                    
                    // only remove the original node if the transform was applied
                    if (squareRootDecomposition.Any())
                    {
                        // Removal happens last because the scripted nodes have already taken over
                        // the original terminals' connections.
                        squareRoot.RemoveFromGraphWithUnwire();
                    }
                }
            }
        }

        /// <summary>
        /// This method will decompose <see cref="SquareRootPrimitive">SquareRootPrimitive</see>
        /// into little endian algorithm.
        /// 
        /// SquareRootPrimitive will use a combination of <see cref="ForLoop">ForLoop</see>'s, 
        /// <see cref="LeftShiftRegisters">LeftShiftRegisters</see>, 
        /// <see cref="RotateLeftWithCarryPrimitive">RotateLeftWithCarryPrimitives</see>,
        /// <see cref="ToFixedPointPrimitive">ToFixedPointPrimitive</see>,
        /// <see cref="SubtractPrimitive">SubtractPrimitive</see>, 
        /// and a <see cref="SelectPrimitive">SelectPrimitive</see> to 
        /// perform the square root operation. 
        /// 
        /// Algorithm Overview: 
        /// Given xn as the input:
        /// Note: This version differs from the textbook algorithm.
        /// There are differences, however this algorithm exploits the left shift operation by 
        /// 2 as well as a right shift by 2 occuring within the inner loop (right shift occurs 
        /// at the end of the loop - this makes it more efficient by removing one more variable to track 
        /// and making use of shift and continue) 
        /// 
        /// a = 0 (interstate A SDB)
        /// xn = input
        /// r = 0
        /// for(c = xn.Size - 1 : 1 : 0.)
        ///     t = r + a
        ///     resetBit = 0
        ///     if(int)xn[(2 * c + 1)] == false && (int)xn[(2 * c)] == false)
        ///         resetBit = 1
        ///     
        ///     xn = xn << 1 with a carry out 
        ///     a = tempCarryOutVar
        ///     xc = xc << 1 with carry in and out
        ///     xn = xn << 1 with carry in
        ///     r = t - r
        ///     uxn = createdFixedPointVar(0.0)
        ///     uxn = rsar with carry (r, 1)
        ///     if r >= 0
        ///         r = cfpv(t - r, uxn, ToInt(true))
        ///         
        ///     else 
        ///         r = cfpv(r, uxn, ToInt(true))
        ///         
        ///     if(int)xn[2*c + 1] == true || (int)xn[(2 * c)] == true 
        ///         r = r + 1
        ///         
        ///     if(int)xn[2 * c + 1] == true || (int)xn[2 * c] == true 
        ///         unsignedSqrtOfX = unsignedSqrtOfX << 1 with carry in
        ///         if((int)unsignedSqrtOfX[WL - 1] == 0)
        ///             unsignedSqrtOfX[WL - 1] = true
        ///         
        ///         else 
        ///             unsignedSqrtOfX[WL - 1] = false
        ///         
        ///     if(resetBit == 1)
        ///         r = r & -2
        ///         
        ///     xc_i = Bitcast(r)
        ///         
        /// Sqrt(in) = sqrtOfX;
        /// </summary>
        /// <param name="squareRoot">Square Root that contains the inputs and outputs needed for decomposition</param>
        /// <remarks>The decomposition produces constants. So the Block diagram that SquareRoot is on should be DFFR enabled.
        /// </remarks>
        public static List<Node> DecomposeSquareRoot(SquareRootPrimitive squareRoot)
        {
            // A null primitive fails here, before any of its terminals are read.
            Verifier.VerifyArgumentIsNotNull(squareRoot, "squareRoot");

            var inType = squareRoot.InputTerminal.DataType;
            var outType = squareRoot.OutputTerminal.DataType;

            // An invalid state returns an empty list, which tells Execute to leave the original
            // primitive on the diagram.
            if (!IsValidState(squareRoot))
            {
                return new List<Node>();
            }

            // wrap array decomposition in a loop and run that instead of running this
            Verifier.Verify(inType, !inType.IsSigned(), ExceptionGenerator.ArgumentOutOfRangeMessage, "squareRoot", "signed input not supported for square root");

            // Create intermediate type  
            // If the input fixed-point is an odd endianness add to the integer portion to make it an even endianness
            // We need to do this to ensure alignment
            var intermediateType = inType;
            // Each iteration consumes two input bits, so an odd integer width is padded by one bit
            // to keep bit pairs aligned. For example, an input with 5 integer bits becomes 6,
            // giving 3 integer result bits.
            if (inType.GetLeft() % 2 != 0)
            {
                intermediateType = SolvaNia.Factory.MakeFixedPoint(false, (short)(inType.GetLeft() + 1), inType.GetRight());
            }

            // Set up variables we will need for logic
            var roundMode = squareRoot.OutputTerminal.GetQuantizationMode();
            // The intermediate mode starts equal to the requested mode and is only replaced for
            // ties-to-even, which is computed as round-up on an extra bit.
            var intermediateRoundMode = roundMode;
            var overflowMode = squareRoot.OutputTerminal.GetOverflowMode();
            int endianOutputRight = outType.GetRight();
            // The result has half as many integer bits as the input. With 6 integer bits this
            // gives 3.
            var intLeftEndianShifts = intermediateType.GetLeft() / 2;
            // This is half the word length rounded up. A 9-bit word gives 5.
            var intRightEndianShifts = (intermediateType.GetSizeOfTypeInBits() + 1) / 2;
            var needsRoundingBitAdded = false;

            // The switch adjusts only the output width and flags. All supported modes fall through
            // to the Truncate case, which builds the nodes, and any other mode throws.
            switch (roundMode)
            {
                // One extra fractional bit is computed so that the final coercion can round it
                // away upward.
                case QuantizationMode.RoundToPlusInfinity:
                    // Pipe additional bit through then cut it off 
                    // giving us the correct output => ceil(x)
                    endianOutputRight++;
                    goto case QuantizationMode.Truncate;
                case QuantizationMode.RoundToNearestTiesToEven:    
                    // When the output has too few bits to cover half the input width, the result
                    // is widened to that size and a sticky bit taken from the remainder is
                    // appended instead.
                    if (outType.GetRight() + intLeftEndianShifts < intRightEndianShifts)
                    {
                        // rounding and integers with a right and left of 2 make for erroneous outputs
                        // don't allow rounding if this situation is present
                        endianOutputRight = (int)Math.Max(intRightEndianShifts - intLeftEndianShifts, outType.GetRight());
                        // This flag makes ScriptRoundHalfEvenLogic append the remainder-nonzero
                        // bit below the result.
                        needsRoundingBitAdded = true;

                        goto case QuantizationMode.Truncate;
                    }

                    // Round half even is the same as round to plus infinity when ties are present 
                    // Add one bit to the output, our extra bit will tell us whether we are ties
                    endianOutputRight++;
                    // Once the extra bit is present, the coercion rounds it toward plus infinity.
                    intermediateRoundMode = QuantizationMode.RoundToPlusInfinity;

                    goto case QuantizationMode.Truncate;
                default:
                    throw new InvalidOperationException("unsupported rounding mode " + roundMode.ToString());
                case QuantizationMode.Truncate:
                case QuantizationMode.DontCare:

                    // The word length is clamped to at least 1 so that a zero-width result type is
                    // never created. This word length also sets the loop count, one result bit per
                    // iteration.
                    ushort intermediateLeftShift = (ushort)Math.Max(intLeftEndianShifts + endianOutputRight, 1);
                    // The result type uses intLeftEndianShifts as its integer width, so the
                    // remaining word-length bits are fractional.
                    var trimmedType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, intermediateLeftShift, intLeftEndianShifts);
                    var intWordLength = (uint)intermediateLeftShift;
                    
                    // The output coercion can be skipped only when the computed type already
                    // equals the output type and rounding is DontCare.
                    bool doFinalWordLengthTrimming = !outType.Equals(trimmedType) ||                            
                                                     !(intermediateRoundMode == QuantizationMode.DontCare);

                    // Get the parent diagram
                    var diagram = squareRoot.ParentDiagram;

                    // Truncated logic, output type of (0, 0) gives us the answer
                    Terminal finalSqrtOfXTerminal, remainderTerminal;
                    // The loop runs intWordLength times and yields an unrounded result plus the
                    // final remainder.
                    var forLoojScriptedNodes = ScriptForLoop(
                        diagram,
                        intWordLength,
                        intermediateType,
                        trimmedType,
                        squareRoot.InputTerminal,
                        out finalSqrtOfXTerminal,
                        out remainderTerminal);

                    // Round half even logic is turned on
                    IEnumerable<Node> scriptedRoundingNodes = ScriptRoundHalfEvenLogic(
                        diagram, 
                        remainderTerminal,
                        ref finalSqrtOfXTerminal,
                        needsRoundingBitAdded);

                    // Rounding nodes may replace finalSqrtOfXTerminal, so the coercion below must
                    // use the updated terminal.
                    forLoojScriptedNodes.AddRange(scriptedRoundingNodes);

                    // From any path of rounding or truncating: we must coerce the input to its proper type
                    // if the output width is not as expected or if the overflow is not inclusive (part of the datatype)
                    // Dev Note: This should never overflow on the coercion to fixed point => numbers will always be smaller than input
                    IEnumerable<Node> scriptedOuputCoercion = ScriptOutputCoercion(
                        diagram,
                        finalSqrtOfXTerminal,
                        outType,
                        squareRoot.OutputTerminal,
                        doFinalWordLengthTrimming,
                        intermediateRoundMode,
                        overflowMode);

                    // The returned list covers the loop, rounding and coercion nodes, but not the
                    // array-wrapping structure, which Execute adds separately.
                    forLoojScriptedNodes.AddRange(scriptedOuputCoercion);
                    
                    return forLoojScriptedNodes;
            }
        }

        /// <summary>
        /// Generates a for loop based on the generator for n amount of times that will yield out
        /// the correctly rounded or coerced value of the square root operation. The output will be 0 bits, so
        /// refer to ScriptOutputCoercion.
        /// </summary>
        private static List<Node> ScriptForLoop(
            Diagram diagram,
            uint iterations, 
            ValriTor inType, 
            ValriTor outType, 
            Terminal xTerminal,
            out Terminal resultTerminal,
            out Terminal remainderTerminal)
        {
            // Every created node is appended here so that the caller can hand them all to the
            // associator.
            List<Node> scriptedForLoop = new List<Node>();

            // create a for loop that will do left shifts for each iteration
            var forLoopScripted = ForLoop.Create(diagram);
            var loopMaxType = forLoopScripted.LoopMax.OuterTerminal.DataType;
            // The iteration count is converted to the loop's own count type before it is wired.
            var forLoopIterationMax = Constant.Create(diagram, DataServices.ConvertData(Number.Create((long)iterations), loopMaxType), loopMaxType);

            WiringHelpers.WireTogether(forLoopIterationMax.OutputTerminal, forLoopScripted.LoopMax.OuterTerminal);

            scriptedForLoop.Add(forLoopScripted);
            scriptedForLoop.Add(forLoopIterationMax);

            // The input is converted to the intermediate type, which may be one bit wider in its
            // integer part, before it enters the loop.
            var toFixedPointPrim = ToFixedPointPrimitive.Create(diagram); // Ensure CG hasn't moved where this happens

            // created constants to be assigned to variables within algorithm
            // at this point make a carryout for the extension of the left shift variable
            var inLowerWordConstant = Constant.Create(diagram, DataServices.ConvertData(Number.Zero, inType), inType);
            DecompositionAssociator associator = new DecompositionAssociator();
            associator.UpdateConnections(xTerminal, toFixedPointPrim.ValueInTerminal);
            WiringHelpers.WireTogether(inLowerWordConstant.OutputTerminal, toFixedPointPrim.TypeTerminal);
            scriptedForLoop.Add(toFixedPointPrim);
            scriptedForLoop.Add(inLowerWordConstant);
            
            // This register holds the input word, which is rotated left by two bits per iteration
            // so that its top bit pair feeds the upper word.
            var inLowerWordType = forLoopScripted.CreateShiftRegister(inType);
            WiringHelpers.WireTogether(toFixedPointPrim.ValueOutTerminal, inLowerWordType.OuterTerminal);

            // to match the fixed point type
            var uInUpperWordOutputType =SolvaNia.Factory.MakeFixedPoint(
                false, 
                (short)(outType.GetLeft() + 2), 
                outType.GetRight());

            var uInUpperWordConstant = Constant.Create(diagram, DataServices.ConvertData(Number.Zero, uInUpperWordOutputType), uInUpperWordOutputType);
            var uInUpperWordShifRegister = forLoopScripted.CreateShiftRegister(uInUpperWordOutputType);
            WiringHelpers.WireTogether(uInUpperWordConstant.OutputTerminal, uInUpperWordShifRegister.OuterTerminal);

            scriptedForLoop.Add(uInUpperWordConstant);

            // constants do no trimming we use blocksizes and output this value 
            // at the end of the inner loop
            var r = Constant.Create(diagram, DataServices.ConvertData(Number.Zero, outType), outType);
            // successive square root trimmed value
            var sqrtResult = forLoopScripted.CreateShiftRegister(outType);
            WiringHelpers.WireTogether(r.OutputTerminal, sqrtResult.OuterTerminal);

            scriptedForLoop.Add(r);

            var forLoopDiagram = forLoopScripted.Diagram;

            // These are used to do checking throughout the different rotates as well
            // Inner for Loop instance - Algorithm start
            var in_n = RotateLeftWithCarryPrimitive.Create(forLoopDiagram);
            var not_used = RotateLeftWithCarryPrimitive.Create(forLoopDiagram);
            var falseConstant = Constant.Create(forLoopDiagram, false, SolvaNia.Boolean);
            WiringHelpers.WireTogether(falseConstant.OutputTerminal, in_n.CarryInTerminal);
            WiringHelpers.WireTogether(falseConstant.OutputTerminal, not_used.CarryInTerminal);
            WiringHelpers.WireTogether(inLowerWordType.InnerTerminal, in_n.ValueInTerminal);
            WiringHelpers.WireTogether(in_n.ValueOutTerminal, not_used.ValueInTerminal);
            WiringHelpers.WireTogether(not_used.ValueOutTerminal, inLowerWordType.AssociatedRightShiftRegister.InnerTerminal); // In reality this is not used to rotate the value around when -1 == in followed by rotate (DC = useless value)

            scriptedForLoop.Add(in_n);
            scriptedForLoop.Add(not_used);
            scriptedForLoop.Add(falseConstant);

            // this mimicks r = rsarc with carry(in_n, 0)
            // the output for both rotates for the algorithm is a 0
            // so they cancel out into an expression that mimicks a shift with carry (in - not_used, out - not_used)
            // constant false is input for both carry ins respectively
            var tempInLower = RotateLeftWithCarryPrimitive.Create(forLoopDiagram);
            var tempInUpper = RotateLeftWithCarryPrimitive.Create(forLoopDiagram);
            WiringHelpers.WireTogether(uInUpperWordShifRegister.InnerTerminal, tempInLower.ValueInTerminal);
            WiringHelpers.WireTogether(tempInLower.ValueOutTerminal, tempInUpper.ValueInTerminal);
            // The input's carry-outs are fed into the upper word in the same order, shifting the
            // upper word left by two and bringing in the top input bit pair.
            WiringHelpers.WireTogether(in_n.CarryOutTerminal, tempInLower.CarryInTerminal); // connecting to falseConstant and in_u and in_l
            WiringHelpers.WireTogether(not_used.CarryOutTerminal, tempInUpper.CarryInTerminal);

            scriptedForLoop.Add(tempInLower);
            scriptedForLoop.Add(tempInUpper);

            // NOTE: nuxn generation, handle mismatched types with coercion scripter (nixn initial == 0)
            var trimmedInUpperBits = ToFixedPointPrimitive.Create(forLoopDiagram);
            // The current partial root is converted to the upper-word type so that it can be
            // compared against the upper word.
            WiringHelpers.WireTogether(sqrtResult.InnerTerminal, trimmedInUpperBits.ValueInTerminal); // Associate this to the input even though it will not be treated as such
            var toFixedPointMismatch = Constant.Create(forLoopDiagram, DataServices.ConvertData(Number.Zero, uInUpperWordOutputType), uInUpperWordOutputType);
            WiringHelpers.WireTogether(toFixedPointMismatch.OutputTerminal, trimmedInUpperBits.TypeTerminal);

            scriptedForLoop.Add(trimmedInUpperBits);
            scriptedForLoop.Add(toFixedPointMismatch);

            // in_u = rsarc with carry (in_u, r==0)
            var inUpperWord = RotateLeftWithCarryPrimitive.Create(forLoopDiagram);
            WiringHelpers.WireTogether(trimmedInUpperBits.ValueOutTerminal, inUpperWord.ValueInTerminal);
            // Rotating the partial root with carries of 0 then 1 forms 4·root + 1, the trial value
            // subtracted in the restoring algorithm.
            WiringHelpers.WireTogether(falseConstant.OutputTerminal, inUpperWord.CarryInTerminal);
            scriptedForLoop.Add(inUpperWord);

            // in_n = rsarc with carry(in_n, 1)
            // uncannily similar to r = rsarc with carry(in_n, 0)
            // the only difference is the carry in
            var finalINRotate = RotateLeftWithCarryPrimitive.Create(forLoopDiagram);
            WiringHelpers.WireTogether(inUpperWord.ValueOutTerminal, finalINRotate.ValueInTerminal);
            var trueConstant = Constant.Create(forLoopDiagram, true, SolvaNia.Boolean);
            WiringHelpers.WireTogether(trueConstant.OutputTerminal, finalINRotate.CarryInTerminal);

            scriptedForLoop.Add(finalINRotate); // final rotated in value
            scriptedForLoop.Add(trueConstant);

            // r = cfpv(r, temp, mode = overflow)
            // This is a little bit backwards of the original algorithm but it is effiecient
            // and isn't used for in_n as it originally was
            var subPrim = SubtractPrimitive.Create(forLoopDiagram);
            // The subtraction uses a signed type one bit wider so that a negative difference is
            // detectable. Wrap and Truncate avoid extra saturation logic.
            var desiredBitStorage = SolvaNia.Factory.MakeFixedPoint(true, (short)(uInUpperWordOutputType.GetLeft() + 1), uInUpperWordOutputType.GetRight());
            subPrim.OutputTerminal.Override(desiredBitStorage, OverflowMode.Wrap, QuantizationMode.Truncate); // may overflow with this type if SDB alg is incorrect
            WiringHelpers.WireTogether(tempInUpper.ValueOutTerminal, subPrim.XTerminal);
            WiringHelpers.WireTogether(finalINRotate.ValueOutTerminal, subPrim.YTerminal);

            // This equation does not have the same endianness as SDB but we shift right near the end so no problems
            // when we want to do time shift registers we need to do +1 for the higher bit B_t = 2 * B_(t-1). and until then shift right will be off - type conflicts
            var toFixedInSubPrim = ToFixedPointPrimitive.Create(forLoopDiagram);
            WiringHelpers.WireTogether(subPrim.OutputTerminal, toFixedInSubPrim.ValueInTerminal);
            // Force the output into the same WL
            toFixedInSubPrim.ValueOutTerminal.OverrideUnsafe(OverflowMode.Saturate, QuantizationMode.DontCare);
            WiringHelpers.WireTogether(tempInUpper.ValueOutTerminal, toFixedInSubPrim.TypeTerminal);

            scriptedForLoop.Add(subPrim);
            scriptedForLoop.Add(toFixedInSubPrim);

            // A nonnegative difference means the trial fits. It selects the reduced remainder and
            // supplies the next root bit.
            var isSubPrimGTorEToZero = IsGreaterOrEqualTo0Primitive.Create(forLoopDiagram);
            WiringHelpers.WireTogether(subPrim.OutputTerminal, isSubPrimGTorEToZero.InputTerminal);
            scriptedForLoop.Add(isSubPrimGTorEToZero);

            var selectPrim = SelectPrimitive.Create(forLoopDiagram);
            WiringHelpers.WireTogether(isSubPrimGTorEToZero.OutputTerminal, selectPrim.SelectTerminal);
            WiringHelpers.WireTogether(toFixedInSubPrim.ValueOutTerminal, selectPrim.TrueValueTerminal);
            WiringHelpers.WireTogether(tempInUpper.ValueOutTerminal, selectPrim.FalseValueTerminal);

            scriptedForLoop.Add(selectPrim);
            
            WiringHelpers.WireTogether(selectPrim.OutputTerminal, uInUpperWordShifRegister.AssociatedRightShiftRegister.InnerTerminal);
            
            // This earlier term is used for extending the necessary bits (2 bits shifted left, need 1 bit shifted right)
            // this can also self extend to the appropriate bitwidth if the inner datatype must be larger
            // rr_out = Rsarc with carry(rr_in, <- +/- ->) 
            // this will determine the upper bits if need be
            var trimmedOuterBits = RotateLeftWithCarryPrimitive.Create(forLoopDiagram);
            // The partial root is shifted left with the comparison result as its new lowest bit.
            WiringHelpers.WireTogether(sqrtResult.InnerTerminal, trimmedOuterBits.ValueInTerminal);
            WiringHelpers.WireTogether(isSubPrimGTorEToZero.OutputTerminal, trimmedOuterBits.CarryInTerminal);
            WiringHelpers.WireTogether(trimmedOuterBits.ValueOutTerminal, sqrtResult.AssociatedRightShiftRegister.InnerTerminal);
            scriptedForLoop.Add(trimmedOuterBits);
            
            // Assigned for value outside ForLoop
            resultTerminal = sqrtResult.AssociatedRightShiftRegister.OuterTerminal;
            // After the loop the remainder is nonzero exactly when the root is inexact, which the
            // rounding step uses as its sticky bit.
            remainderTerminal = uInUpperWordShifRegister.AssociatedRightShiftRegister.OuterTerminal;

            return scriptedForLoop;
        }

        /// <summary>
        /// Rounds the output to round half even or IEEE-754 fix for imbalanced round to plus and negative infinity rounding at halfway values.
        /// We round to half even by applying a hotbit conversion to the output rectangular boolean array. Then we look at the  hotbit.
        /// If that bit flag is true we are in a ties situation. We do output = out + 1 + hot where hot = 1 or 0.
        /// This alleviates the round to plus and negative infinity issue that doesn't follow IEEE-754 for all normal numbers
        /// </summary>
        /// <param name="diagram">Diagram to script into</param>
        /// <param name="remainder">Remainder of the number and it's bits</param>
        /// <param name="resultPath">Path that the rounding takes</param>
        /// <param name="generateRoundLogic">Whether or not to generate the rounding logic</param>
        /// <returns>Nodes constituting the scripted logic</returns>
        private static IEnumerable<Node> ScriptRoundHalfEvenLogic(Diagram diagram, Terminal remainder, ref Terminal resultPath, bool generateRoundLogic)
        {
            List<Node> scriptedNodes = new List<Node>();

            // When rounding is off, resultPath is left unchanged and no nodes are returned.
            if (generateRoundLogic)
            {
                var unroundedType = resultPath.DataType;
                // The rounded type keeps the integer width and adds one fractional bit for the
                // sticky bit.
                var unsignedTypeTrimmed = SolvaNia.Factory.MakeUnsignedFixedPoint(unroundedType.GetLeft(), (short)(unroundedType.GetRight() + 1));

                // Add remainder != 0 (is our hot bit)
                IsNotEqualTo0Primitive ties = IsNotEqualTo0Primitive.Create(diagram);
                WiringHelpers.WireTogether(remainder, ties.InputTerminal);
                scriptedNodes.Add(ties);

                // Convert our output to bits
                NumberToBooleanArrayPrimitive outputAsBits = NumberToBooleanArrayPrimitive.Create(diagram);
                outputAsBits.OutputTerminal.DataType = SolvaNia.Boolean.MakeFixedSizeArray(unroundedType.GetSizeOfTypeInBits());
                WiringHelpers.WireTogether(resultPath, outputAsBits.InputTerminal);
                scriptedNodes.Add(outputAsBits);

                // Create output array that is 1 bit larger
                // i.e could be ...0101 Round To well = is the below scripted.
                // this is our round target (the round half even in not ties mode)
                BuildArrayNode outputArray = BuildArrayNode.Create(diagram, 2, true);
                outputArray.ArrayOutTerminal.DataType = SolvaNia.Boolean.MakeFixedSizeArray(unroundedType.GetSizeOfTypeInBits() + 1);              
                WiringHelpers.WireTogether(ties.OutputTerminal, outputArray.GetElementInTerminal(0));
                WiringHelpers.WireTogether(outputAsBits.OutputTerminal, outputArray.GetElementInTerminal(1));
                scriptedNodes.Add(outputArray);

                // Convert output array to a fixed type once again
                var outputArrayToNum = BooleanArrayToNumberPrimitive.Create(diagram);
                WiringHelpers.WireTogether(outputArray.ArrayOutTerminal, outputArrayToNum.InputTerminal);

                resultPath = outputArrayToNum.OutputTerminal;
                // Both the data type and the override are set so that type propagation does not
                // widen the reconstructed number.
                resultPath.DataType = unsignedTypeTrimmed;
                resultPath.OverrideUnsafe(unsignedTypeTrimmed);
                scriptedNodes.Add(outputArrayToNum);
            }

            return scriptedNodes;
        }

        /// <summary>
        /// Generates the output coercion if needed
        /// This set of nodes cast the SqrtOfXTerminal properly to the outType if FPS, WS, or Rounding 
        /// are a matter of concern
        /// </summary>
        /// <param name="diagram">Diagram to script into</param>
        /// <param name="inputTerminal">The input type needed/unapproved</param>
        /// <param name="outputType">The type to act as the coercer's type.</param>
        /// <param name="sqrtOfXTerminal">The final path for which to wire into.</param>
        /// <param name="coerceOutput">Determines if we coerce the shape of the output</param>
        /// <param name="roundMode">The rounding mode to round with during the coercion</param>
        /// <param name="overflowMode">The overflow mode to overflow with during the coercion</param>
        /// <returns>Coerced inputTerminal</returns>
        private static IEnumerable<Node> ScriptOutputCoercion(
            Diagram diagram,
            Terminal inputTerminal,
            ValriTor outputType, 
            Terminal sqrtOfXTerminal,
            bool coerceOutput,
            QuantizationMode roundMode = QuantizationMode.DontCare,
            OverflowMode overflowMode = OverflowMode.Saturate)
        {
            DecompositionAssociator associator = new DecompositionAssociator();
            List<Node> scriptedNodes = new List<Node>();

            // Coercion is also forced when the output type includes overflow settings, so that
            // they are applied explicitly.
            if (coerceOutput || outputType.IsOverflowIncluded())
            {
                var toFixedCastToOutput = ToFixedPointPrimitive.Create(diagram);
                // The rounding and overflow modes here produce the final quantization of any extra
                // bits that were carried through.
                toFixedCastToOutput.ValueOutTerminal.OverrideUnsafe(overflowMode, roundMode);
                scriptedNodes.Add(toFixedCastToOutput);

                var outFixedPointConstant = Constant.Create(diagram, DataServices.ConvertData(Number.Zero, outputType), outputType);
                WiringHelpers.WireTogether(outFixedPointConstant.OutputTerminal, toFixedCastToOutput.TypeTerminal);
                WiringHelpers.WireTogether(inputTerminal, toFixedCastToOutput.ValueInTerminal);

                scriptedNodes.Add(outFixedPointConstant);

                associator.UpdateConnections(sqrtOfXTerminal, toFixedCastToOutput.ValueOutTerminal);
            }
            else
            {
                // Without coercion, the downstream connections of the original output move
                // directly onto the computed terminal.
                associator.UpdateConnections(sqrtOfXTerminal, inputTerminal);
            }

            return scriptedNodes;
        }

        /// <summary> 
        /// This method will determine if the prim is valid for decomposition.
        /// This transform will run if the following conditions are satisfied.
        /// </summary>
        /// <param name="prim">Square Root Prim that the transform should run on.</param>
        /// <value> True if it has a valid state, false otherwise. A valid state is as follows: 
        /// All terminals are FPS and the square root prims are all connected.
        /// </value> 
        private static bool IsValidState(SquareRootPrimitive prim)
        {
            var terms = prim.Terminals;

            // Every terminal must be integer or fixed point, and every input must be wired.
            // Otherwise the primitive is left undecomposed.
            if (terms.All(term => term.DataType.IsAnyFixedPoint() || term.DataType.IsInteger()))
            {
                terms = prim.InputTerminals;

                return terms.All(Terminal.IsConnectedPredicate);
            }

            return false;
        }
    }
}
