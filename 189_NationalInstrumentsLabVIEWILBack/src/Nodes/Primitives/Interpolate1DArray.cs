/*
 * Generates IL that reads a value out of the first input array at the position given by the second
 * input and stores it in the single output. For primitive elements the position is a fractional
 * index: it is clamped to the first or last element, and otherwise the value is linearly
 * interpolated between the two neighbouring elements. For Point elements the position is matched
 * against each point's X to find the bracketing pair, and the result is interpolated from their Y
 * values, clamped at both ends. An empty array yields NaN, and every other path jumps past that
 * assignment to a shared done label.
 */
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive Interpolate1DArray.
    /// </summary>
    public class Interpolate1DArray : Primitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public Interpolate1DArray(Element parent, int id) :
            base(parent, id, nameof(Interpolate1DArray))
        {
        }
        #endregion

        /// <summary>
        /// Function for compiling the primitive.
        /// </summary>
        /// <param name="generator">IL Generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, nameof(generator));

            // Inputs and outputs count should be static
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);

            // Output may be not connected.
            var ya = InputTerminals.First();
            // The array is taken from the first input and the position from the last; with exactly
            // two inputs these are different terminals.
            var x = InputTerminals.Last();
            var y = OutputTerminals.First();
            // The rest of the method emits IL only when y is wired.
            if (y.IsOutputWired)
            {
                var yType = ya.TerminalType.GetElementType();

                var yCount = new LocalStackObject(BuiltinDataType.Int32);
                var empty = generator.DefineLabel();
                var done = generator.DefineLabel();

                // Only dimension 0 is read; the array is treated as one-dimensional.
                generator.EmitGetLength(ya, 0, true);
                yCount.StoreFromStack(generator);

                yCount.LoadOnStack(generator);
                // A zero count jumps to the NaN assignment at the end.
                generator.Emit(OpCodes.Brfalse, empty);

                // Primitive elements: x is an index into ya, and values between indices are
                // blended.
                if (yType.IsPrimitive)
                {
                    var outOfRange = generator.DefineLabel();
                    var inRange = generator.DefineLabel();

                    var lastIndex = new LocalStackObject(BuiltinDataType.Int32);
                    var temp = new LocalStackObject(y.TerminalType);

                    x.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(0, x.TerminalType);
                    // For x at or below 0, execution jumps to the outOfRange block, which returns
                    // ya[0] without interpolating.
                    generator.EmitTypedOp(OpCodes.Ble, outOfRange, x.TerminalType);
                    {
                        // Subtract 1 from yCount since if there are 2 items then the max value that  (double)index
                        // should be able to take is 1.
                        yCount.LoadOnStack(generator);
                        // After this step yCount holds the last valid index; for three elements it
                        // becomes 2.
                        generator.Emit(OpCodes.Ldc_I4_1);
                        generator.Emit(OpCodes.Sub);
                        yCount.StoreFromStack(generator);

                        x.LoadOnStack(generator);
                        yCount.LoadOnStack(generator);
                        generator.ConvertStackValue(BuiltinDataType.Int32, x.TerminalType);
                        // For x at or beyond the last index, execution branches to the inRange
                        // label, whose block clamps to the last element.
                        generator.EmitTypedOp(OpCodes.Bge, inRange, x.TerminalType);
                        {
                            // It is in range
                            // lastIndex = (int)x
                            // temp = ya[lastIndex]
                            // y = temp + (x - lastIndex) * (ya[lastIndex + 1] - temp)
                            // goto done
                            x.LoadOnStack(generator);
                            // Conv_I4 truncates toward zero, and x is positive here, so this gives
                            // the floor. Because x is below the last index, lastIndex + 1 is still
                            // a valid element.
                            generator.Emit(OpCodes.Conv_I4);
                            lastIndex.StoreFromStack(generator);

                            ya.LoadOnStack(generator);
                            lastIndex.LoadOnStack(generator);
                            generator.Emit(OpCodes.Ldelem, yType.CompiledType);
                            generator.ConvertStackValue(yType, y.TerminalType);
                            temp.StoreFromStack(generator);

                            // Worked case: for ya = [10, 20, 40] and x = 1.5, lastIndex is 1 and
                            // temp is 20, so y = 20 + 0.5 * (40 - 20) = 30.
                            temp.LoadOnStack(generator);
                            x.LoadOnStack(generator);
                            lastIndex.LoadOnStack(generator);
                            generator.ConvertStackValue(lastIndex.GetStackType(), x.TerminalType);
                            generator.Emit(OpCodes.Sub);
                            ya.LoadOnStack(generator);
                            lastIndex.LoadOnStack(generator);
                            generator.Emit(OpCodes.Ldc_I4_1);
                            generator.Emit(OpCodes.Add);
                            generator.Emit(OpCodes.Ldelem, yType.CompiledType);
                            generator.ConvertStackValue(yType, y.TerminalType);
                            temp.LoadOnStack(generator);
                            generator.Emit(OpCodes.Sub);

                            generator.Emit(OpCodes.Mul);
                            generator.Emit(OpCodes.Add);

                            y.StoreFromStack(generator);

                            // Each block ends with a branch to done so it never falls into the
                            // next block or the NaN assignment.
                            generator.Emit(OpCodes.Br_S, done);
                        }

                        generator.MarkLabel(outOfRange);
                        {
                            // x <= 0
                            // y = ya[0]
                            // goto done
                            ya.LoadOnStack(generator);
                            generator.Emit(OpCodes.Ldc_I4_0);
                            generator.Emit(OpCodes.Ldelem, yType.CompiledType);
                            generator.ConvertStackValue(yType, y.TerminalType);
                            y.StoreFromStack(generator);

                            generator.Emit(OpCodes.Br_S, done);
                        }

                        // The last index is read from yCount, which was reduced by one above; for
                        // ya = [10, 20, 40] and x = 2.7 the result is 40.
                        generator.MarkLabel(inRange);
                        {
                            // x >= yCount
                            // y = ya[yCount]
                            // goto done
                            ya.LoadOnStack(generator);
                            yCount.LoadOnStack(generator);
                            generator.Emit(OpCodes.Ldelem, yType.CompiledType);
                            generator.ConvertStackValue(yType, y.TerminalType);
                            y.StoreFromStack(generator);

                            generator.Emit(OpCodes.Br_S, done);
                        }
                    }
                }
                else
                {
                    // Non-primitive elements are treated as System.Windows.Point values. The X and
                    // Y getters are called on element addresses taken with Ldelema, because
                    // calling an instance getter on a struct needs its address.
                    var xPropertyInfo = typeof(System.Windows.Point).GetProperty(nameof(System.Windows.Point.X)).GetGetMethod();
                    var yPropertyInfo = typeof(System.Windows.Point).GetProperty(nameof(System.Windows.Point.Y)).GetGetMethod();
                    var outOfRange = generator.DefineLabel();
                    var inRange = generator.DefineLabel();

                    // If x is less than or equal to ya[0].X, then put y = ya[0].Y
                    x.LoadOnStack(generator);
                    ya.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.Emit(OpCodes.Ldelema, yType.CompiledType);
                    generator.EmitCall(xPropertyInfo);
                    // At or before the first point's X, execution jumps to the outOfRange block,
                    // which returns ya[0].Y.
                    generator.EmitTypedOp(OpCodes.Ble, outOfRange, x.TerminalType);

                    // Find the first i such that x <= ya[i].X
                    var loopCondition = generator.DefineLabel();
                    var loopBody = generator.DefineLabel();
                    var firstIndex = new LocalStackObject(BuiltinDataType.Int32);

                    // The search starts at index 1 because index 0 was ruled out above. It stops
                    // at the first point whose X is at least x, so for points sorted by ascending
                    // X, x then lies between ya[i-1] and ya[i].
                    generator.Emit(OpCodes.Ldc_I4_1);
                    firstIndex.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br_S, loopCondition);
                    {
                        generator.MarkLabel(loopBody);
                        x.LoadOnStack(generator);
                        ya.LoadOnStack(generator);
                        firstIndex.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldelema, yType.CompiledType);
                        generator.EmitCall(xPropertyInfo);
                        generator.EmitTypedOp(OpCodes.Ble, inRange, x.TerminalType);

                        //i++
                        firstIndex.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_1);
                        generator.Emit(OpCodes.Add);
                        firstIndex.StoreFromStack(generator);

                        // The loop test runs first via the branch above, so the body never runs
                        // when there is only one point.
                        generator.MarkLabel(loopCondition);
                        firstIndex.LoadOnStack(generator);
                        yCount.LoadOnStack(generator);
                        generator.EmitTypedOp(OpCodes.Blt_S, loopBody, BuiltinDataType.Int32);
                    }

                    // x is beyond the last point
                    // y = ya[yCount-1].Y
                    ya.LoadOnStack(generator);
                    yCount.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Sub);
                    generator.Emit(OpCodes.Ldelema, yType.CompiledType);
                    generator.EmitCall(yPropertyInfo);
                    y.StoreFromStack(generator);

                    generator.Emit(OpCodes.Br, done);

                    generator.MarkLabel(outOfRange);
                    {
                        // x<=ya[0].X
                        // y = ya[0].Y
                        ya.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_0);
                        generator.Emit(OpCodes.Ldelema, yType.CompiledType);
                        generator.EmitCall(yPropertyInfo);
                        y.StoreFromStack(generator);

                        generator.Emit(OpCodes.Br, done);
                    }

                    // x is in range
                    // y = y1 + ((x-x1)/(x2-x1))*(y2-y1)
                    generator.MarkLabel(inRange);
                    {
                        // The by-ref locals keep both element addresses, so each point's X and Y
                        // are read without recomputing Ldelema.
                        var point1Ref = new LocalStackObject(yType.MakeByRefDataType());
                        var point2Ref = new LocalStackObject(yType.MakeByRefDataType());

                        // The stack builds p1.Y + (p2.Y - p1.Y) * ((x - p1.X) / (p2.X - p1.X));
                        // for points (2,10) and (4,30) with x = 3 this is 10 + 20 * 0.5 = 20.
                        ya.LoadOnStack(generator);
                        firstIndex.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_1);
                        generator.Emit(OpCodes.Sub);
                        generator.Emit(OpCodes.Ldelema, yType.CompiledType);
                        point1Ref.StoreFromStack(generator);
                        point1Ref.LoadOnStack(generator);
                        generator.EmitCall(yPropertyInfo);
                        ya.LoadOnStack(generator);
                        firstIndex.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldelema, yType.CompiledType);
                        point2Ref.StoreFromStack(generator);
                        point2Ref.LoadOnStack(generator);
                        generator.EmitCall(yPropertyInfo);
                        point1Ref.LoadOnStack(generator);
                        generator.EmitCall(yPropertyInfo);
                        generator.Emit(OpCodes.Sub);
                        x.LoadOnStack(generator);
                        point1Ref.LoadOnStack(generator);
                        generator.EmitCall(xPropertyInfo);
                        generator.Emit(OpCodes.Sub);
                        point2Ref.LoadOnStack(generator);
                        generator.EmitCall(xPropertyInfo);
                        point1Ref.LoadOnStack(generator);
                        generator.EmitCall(xPropertyInfo);
                        generator.Emit(OpCodes.Sub);
                        generator.EmitTypedOp(OpCodes.Div, BuiltinDataType.Double);
                        generator.Emit(OpCodes.Mul);
                        generator.Emit(OpCodes.Add);
                        y.StoreFromStack(generator);

                        generator.Emit(OpCodes.Br_S, done);
                    }
                }

                // ya is empty, then y = NaN
                generator.MarkLabel(empty);
                generator.LoadConstantOnTheStack(double.NaN, y.TerminalType);
                y.StoreFromStack(generator);
                generator.MarkLabel(done);
            }

            // The node is marked compiled even when y is unwired and no IL was emitted.
            Compiled = true;
        }
    }
}
