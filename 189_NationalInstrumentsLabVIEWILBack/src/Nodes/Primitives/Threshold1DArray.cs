/*
 * Emits IL that finds where a 1D array first reaches a threshold, starting from an optional start
 * index, and writes that position to the distance output. For a floating-point array, the result
 * is a fractional index interpolated between the first element at or above the threshold and the
 * element before it. For an array of System.Windows.Point, the Y values are compared and the X
 * value is interpolated. An empty array gives NaN, and no crossing gives the last element's index
 * or X. Code is emitted only when the distance output is wired.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Implementation of the Threshold 1D Array primitive
    /// </summary>
    public class Threshold1DArray : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a Threshold1DArray primitive with the given parent and id
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="id">primitive id</param>
        public Threshold1DArray(Element parent, int id)
            : base(parent, id, @"Threshold1DArray")
        {
        }
        #endregion       

        /// <summary>
        /// Emits the IL code for the Threshold1DArray primitive.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// When <paramref name="generator"/> is <see langword="null"/>.
        /// </exception>
        /// <param name="generator">
        /// <see cref="ILGeneratorWrapper"/> for output.
        /// </param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            //Verify that the argument is valid.
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            //Verify exactly 3 input terminals.
            LogicException.Assert(InputTerminals.Count() == 3);
            //Verify exactly 1 output terminal
            LogicException.Assert(OutputTerminals.Count() == 1);

                        
            // Terminals are read by position: the three inputs at 0 to 2 and the distance output
            // at 3.
            Terminal PointsArrayTerminal = Terminals[0];
            Terminal ThresholdTerminal = Terminals[1];
            Terminal SearchModePointTerminal = Terminals[2];
            Terminal DistanceTerminal = Terminals[3];
            
            // When the distance output is unwired, nothing is emitted and Compiled is left as it
            // was.
            if (DistanceTerminal.IsOutputWired)
            {            
                const string XPropertyName = @"X";
                const string YPropertyName = @"Y";

                // These four labels are shared by both element-type branches below; only one
                // branch is emitted per compile, so each label is marked once.
                Label LoopTest = generator.DefineLabel();
                Label LoopStart = generator.DefineLabel();
                Label FirstPointReachesThreshold = generator.DefineLabel();
                Label ThresholdCrossed = generator.DefineLabel();

                IDataType pointsArrayType = PointsArrayTerminal.TerminalType;
                IDataType pointType = pointsArrayType.GetElementType();

                //Number of elements in the array
                LocalStackObject LoopCount = new LocalStackObject(BuiltinDataType.Int32);
                //Index of the element being compared
                LocalStackObject SearchIndex = new LocalStackObject(BuiltinDataType.Int32);

                Label NoPoint = generator.DefineLabel();
                Label ThresholdNotFound = generator.DefineLabel();
                Label Exit = generator.DefineLabel();

                // The array length is read once and kept in LoopCount, which serves both the loop
                // test and the not-found result.
                generator.EmitGetLength(PointsArrayTerminal, 0, true);
                LoopCount.StoreFromStack(generator);

                //if LoopCount == 0, go to NoPoint
                LoopCount.LoadOnStack(generator);
                // An empty array jumps to NoPoint before any element is read.
                generator.Emit(OpCodes.Brfalse, NoPoint);

                // A wired start index is clamped. A value of zero or below starts at 0, and a
                // value at or past the end goes straight to the not-found result. For example, a
                // start of 5 in a 3-element array of numbers gives 2, the last index.
                if (SearchModePointTerminal.IsInputWired)
                {
                    Label StartIndexNotPositive = generator.DefineLabel();
                    Label StartIndexSet = generator.DefineLabel();

                    //Start the search at the given index
                    SearchModePointTerminal.LoadOnStack(generator);
                    SearchIndex.StoreFromStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.EmitTypedOp(OpCodes.Ble_S, StartIndexNotPositive, BuiltinDataType.Int32);
                    //A start index past the end of the array finds no crossing
                    SearchIndex.LoadOnStack(generator);
                    LoopCount.LoadOnStack(generator);
                    generator.EmitTypedOp(OpCodes.Bge, ThresholdNotFound, BuiltinDataType.Int32);
                    generator.Emit(OpCodes.Br_S, StartIndexSet);
                    //A start index that is not positive starts from the beginning
                    generator.MarkLabel(StartIndexNotPositive);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    SearchIndex.StoreFromStack(generator);
                    generator.MarkLabel(StartIndexSet);
                }
                else
                {
                    //Search the whole array
                    generator.Emit(OpCodes.Ldc_I4_0);
                    SearchIndex.StoreFromStack(generator);
                }

                // Primitive element types take the numeric path and must be floating point; any
                // other element type is handled as a Point.
                if (pointType.IsPrimitive)
                {
                    LogicException.Assert(NumericDataTypeHelper.IsFloatingPoint(pointType));
                    // LowerValue keeps Points[LowerIndex], so the element is read from the array
                    // once but used in both the numerator and the slope.
                    LocalStackObject LowerValue = new LocalStackObject(pointType);

                    //If the first searched element already reaches the threshold, its index is the result
                    ThresholdTerminal.LoadOnStack(generator);
                    PointsArrayTerminal.LoadOnStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.EmitArrayIndex(pointsArrayType);
                    // Branches when Threshold <= Points[SearchIndex], meaning the start element
                    // already reaches the threshold; otherwise the search resumes one past it.
                    // Because the start element is checked separately, a crossing found later
                    // always has a previous element at or after the start, so SearchIndex - 1
                    // never falls below the start.
                    generator.EmitTypedOp(OpCodes.Ble_S, FirstPointReachesThreshold, pointType);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Add);
                    SearchIndex.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br_S, LoopTest);

                    generator.MarkLabel(FirstPointReachesThreshold);
                    SearchIndex.LoadOnStack(generator);
                    // The Int32 index is converted to the element type so the distance has the
                    // array's floating-point type.
                    generator.ConvertStackValue(BuiltinDataType.Int32, pointType);
                    DistanceTerminal.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br, Exit);

                    //Look for the first element that reaches the threshold
                    generator.MarkLabel(LoopStart);
                    ThresholdTerminal.LoadOnStack(generator);
                    PointsArrayTerminal.LoadOnStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.EmitArrayIndex(pointsArrayType);
                    // This is the same comparison as the start check: the first element with
                    // Threshold <= element ends the loop at ThresholdCrossed, with SearchIndex
                    // pointing at it.
                    generator.EmitTypedOp(OpCodes.Ble_S, ThresholdCrossed, BuiltinDataType.Int32);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Add);
                    SearchIndex.StoreFromStack(generator);

                    generator.MarkLabel(LoopTest);
                    SearchIndex.LoadOnStack(generator);
                    LoopCount.LoadOnStack(generator);
                    // After the start check, the loop condition runs first; once SearchIndex
                    // reaches LoopCount with no crossing, control goes to ThresholdNotFound.
                    generator.EmitTypedOp(OpCodes.Blt_S, LoopStart, BuiltinDataType.Int32);
                    generator.Emit(OpCodes.Br, ThresholdNotFound);

                    //Interpolate between the element before the crossing and the crossing element
                    generator.MarkLabel(ThresholdCrossed);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Sub);
                    LocalStackObject LowerIndex = new LocalStackObject(BuiltinDataType.Int32);
                    // LowerIndex is pushed now as the base of the result and stays beneath the
                    // fraction computed next until the final add.
                    LowerIndex.StoreFromStack(generator);
                    LowerIndex.LoadOnStack(generator);
                    generator.ConvertStackValue(BuiltinDataType.Int32, pointType);

                    //Threshold - Points[LowerIndex]
                    ThresholdTerminal.LoadOnStack(generator);
                    PointsArrayTerminal.LoadOnStack(generator);
                    LowerIndex.LoadOnStack(generator);
                    generator.EmitArrayIndex(pointsArrayType);
                    LowerValue.StoreFromStack(generator);
                    LowerValue.LoadOnStack(generator);
                    generator.Emit(OpCodes.Sub);

                    //divided by the slope Points[SearchIndex] - Points[LowerIndex]
                    PointsArrayTerminal.LoadOnStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.EmitArrayIndex(pointsArrayType);
                    LowerValue.LoadOnStack(generator);
                    generator.Emit(OpCodes.Sub);
                    // The fraction is (Threshold - lower) / (upper - lower). For example, [1, 3,
                    // 5] with threshold 4 and no start index stops at index 2, and the result is 1
                    // + (4 - 3) / (5 - 3) = 1.5.
                    generator.EmitTypedOp(OpCodes.Div, pointType);

                    //added to the lower index
                    generator.Emit(OpCodes.Add);
                }
                else
                {
                    // Point getters are called on element addresses taken with Ldelema, because an
                    // instance call on a value type needs a reference to it; LowerPoint and
                    // CurrentPoint are by-ref locals holding those addresses.
                    MethodInfo XGetMethodInfo = typeof(System.Windows.Point).GetProperty(XPropertyName).GetGetMethod();
                    MethodInfo YGetMethodInfo = typeof(System.Windows.Point).GetProperty(YPropertyName).GetGetMethod();
                    LocalStackObject LowerPoint = new LocalStackObject(pointType.MakeByRefDataType());
                    LocalStackObject CurrentPoint = new LocalStackObject(pointType.MakeByRefDataType());

                    //If the first searched point already reaches the threshold, its X is the result
                    ThresholdTerminal.LoadOnStack(generator);
                    PointsArrayTerminal.LoadOnStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldelema, pointType.CompiledType);
                    CurrentPoint.StoreFromStack(generator);
                    CurrentPoint.LoadOnStack(generator);
                    generator.EmitCall(YGetMethodInfo);
                    generator.EmitTypedOp(OpCodes.Ble_S, FirstPointReachesThreshold, BuiltinDataType.Double);
                    // Jumps to the loop test without advancing SearchIndex, so the loop re-tests
                    // the start point; that test fails again, so the first crossing found still
                    // lies after the start.
                    generator.Emit(OpCodes.Br, LoopTest);

                    generator.MarkLabel(FirstPointReachesThreshold);
                    // CurrentPoint still holds the start point's address here, so its X is used
                    // directly as the result.
                    CurrentPoint.LoadOnStack(generator);
                    generator.EmitCall(XGetMethodInfo);
                    DistanceTerminal.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br, Exit);

                    //Look for the first point whose Y reaches the threshold
                    generator.MarkLabel(LoopStart);
                    ThresholdTerminal.LoadOnStack(generator);
                    PointsArrayTerminal.LoadOnStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldelema, pointType.CompiledType);
                    generator.EmitCall(YGetMethodInfo);
                    // The loop compares Y without saving the element's address, so the crossing
                    // point has to be fetched again at ThresholdCrossed.
                    generator.EmitTypedOp(OpCodes.Ble, ThresholdCrossed, BuiltinDataType.Double);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Add);
                    SearchIndex.StoreFromStack(generator);

                    generator.MarkLabel(LoopTest);
                    SearchIndex.LoadOnStack(generator);
                    LoopCount.LoadOnStack(generator);
                    generator.EmitTypedOp(OpCodes.Blt, LoopStart, BuiltinDataType.Int32);
                    generator.Emit(OpCodes.Br, ThresholdNotFound);

                    //Interpolate the X value between the point before the crossing and the crossing point
                    generator.MarkLabel(ThresholdCrossed);
                    PointsArrayTerminal.LoadOnStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Sub);
                    // This is the address of the point before the crossing; its X is pushed as the
                    // base of the result.
                    generator.Emit(OpCodes.Ldelema, pointType.CompiledType);
                    LowerPoint.StoreFromStack(generator);
                    LowerPoint.LoadOnStack(generator);
                    generator.EmitCall(XGetMethodInfo);

                    //CurrentPoint.X - LowerPoint.X
                    PointsArrayTerminal.LoadOnStack(generator);
                    SearchIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldelema, pointType.CompiledType);
                    // CurrentPoint is stored again because the loop did not keep the crossing
                    // point's address.
                    CurrentPoint.StoreFromStack(generator);
                    CurrentPoint.LoadOnStack(generator);
                    generator.EmitCall(XGetMethodInfo);
                    LowerPoint.LoadOnStack(generator);
                    generator.EmitCall(XGetMethodInfo);
                    generator.Emit(OpCodes.Sub);

                    //Threshold - LowerPoint.Y
                    ThresholdTerminal.LoadOnStack(generator);
                    LowerPoint.LoadOnStack(generator);
                    generator.EmitCall(YGetMethodInfo);
                    generator.Emit(OpCodes.Sub);

                    //CurrentPoint.Y - LowerPoint.Y
                    CurrentPoint.LoadOnStack(generator);
                    generator.EmitCall(YGetMethodInfo);
                    LowerPoint.LoadOnStack(generator);
                    generator.EmitCall(YGetMethodInfo);
                    generator.Emit(OpCodes.Sub);

                    // Completes LowerPoint.X + (CurrentPoint.X - LowerPoint.X) * (Threshold -
                    // LowerPoint.Y) / (CurrentPoint.Y - LowerPoint.Y). For example, points (0, 1)
                    // and (2, 5) with threshold 3 give 0 + 2 * 2 / 4 = 1.
                    generator.EmitTypedOp(OpCodes.Div, BuiltinDataType.Double);
                    generator.Emit(OpCodes.Mul);
                    generator.Emit(OpCodes.Add);
                }
                // Both interpolated results are stored here; the start-point paths already stored
                // theirs and jumped to Exit.
                DistanceTerminal.StoreFromStack(generator);
                generator.Emit(OpCodes.Br_S, Exit);

                generator.MarkLabel(NoPoint);
                // The NaN constant is converted to the distance output's type.
                generator.LoadConstantOnTheStack(Double.NaN, DistanceTerminal.TerminalType);
                DistanceTerminal.StoreFromStack(generator);
                generator.Emit(OpCodes.Br_S, Exit);

                //No crossing found, the result is the last element's position
                generator.MarkLabel(ThresholdNotFound);
                // With no crossing, or with a start index at or past the end, the result is the
                // last index LoopCount - 1 for numbers, or the last point's X.
                if (pointType.IsPrimitive)
                {
                    LoopCount.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Sub);
                    generator.ConvertStackValue(BuiltinDataType.Int32, pointType);
                }
                else
                {
                    MethodInfo LastXGetMethodInfo = typeof(System.Windows.Point).GetProperty(XPropertyName).GetGetMethod();
                    PointsArrayTerminal.LoadOnStack(generator);
                    LoopCount.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Sub);
                    generator.Emit(OpCodes.Ldelema, pointType.CompiledType);
                    generator.EmitCall(LastXGetMethodInfo);
                }
                DistanceTerminal.StoreFromStack(generator);

                // Compiled is set only on this path, where the distance output is wired.
                generator.MarkLabel(Exit);
                Compiled = true;
            }
        }
    }
}
