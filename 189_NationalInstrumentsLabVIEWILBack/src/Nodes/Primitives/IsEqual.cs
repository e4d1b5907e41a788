/*
 * Generates the equality comparison for IsEqual nodes, both as a reusable static helper and as
 * this node's scalar comparison. EmitIsEqual leaves a Boolean on the stack, using Ceq for
 * primitives. For other types it tries op_Equality, then IEquatable of the type itself, and
 * finally the static object.Equals. EmitCompareScalar stores that result in the output and, on
 * request, also produces the inverted flag that the base class's array loop branches on to stop at
 * the first unequal element.
 */
using System;
using NationalInstruments.SourceModel.DataTypes;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive IsEqual (x1 == x2).
    /// </summary>
    public class IsEqual : ComparisonPrimitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public IsEqual(Element parent, int id) :
            base(parent, id, nameof(IsEqual), true)
        {
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Chooses the comparison from the first operand's type alone; the second operand is loaded
        /// as if it had the same type.
        /// </summary>
        static internal void EmitIsEqual(ILGeneratorWrapper generator, IStackObject first, IStackObject second)
        {
            IDataType firstType = first.GetStackType();
            // Primitives are compared directly by Ceq after both values pass through
            // EnforceRangeIfFloatingPoint.
            if (firstType.IsPrimitive)
            {
                first.LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(firstType);
                second.LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(firstType);
                generator.Emit(OpCodes.Ceq);
            }
            else
            {
                // First try op_Equality
                var opMethod = firstType.CompiledType.GetMethod(@"op_Equality", new Type[] { firstType.CompiledType, firstType.CompiledType });

                // Only an op_Equality declared for two operands of exactly this compiled type is
                // used.
                if (opMethod != null)
                {
                    first.LoadOnStack(generator);
                    second.LoadOnStack(generator);
                    generator.EmitCall(opMethod);
                }
                else
                {
                    // Then try IEquatable
                    var equatableInterfaces = firstType.CompiledType.GetInterfaces();

                    // Only an IEquatable whose type argument is this same type qualifies, so
                    // IEquatable of a base type or another type falls through to object.Equals.
                    var iequatableInterface =
                        equatableInterfaces.FirstOrDefault(
                            type =>
                            type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEquatable<>) &&
                            type.GetGenericArguments()[0] == firstType.CompiledType);

                    if (iequatableInterface != null)
                    {
                        var equalsMethod = generator.GetInterfaceMethod(firstType.CompiledType, iequatableInterface, @"Equals");
                        // A value type needs an instance receiver: it is boxed when the resolved
                        // Equals is declared on the interface, and otherwise its address is loaded
                        // for a direct call on the struct.
                        if (firstType.IsValueType)
                        {
                            if (equalsMethod.DeclaringType.IsInterface)
                            {
                                first.LoadOnStack(generator);
                                generator.Emit(OpCodes.Box, firstType.CompiledType);
                            }
                            else
                            {
                                first.LoadReferenceOnStack(generator);
                            }
                            second.LoadOnStack(generator);
                            generator.EmitCall(equalsMethod);
                        }
                        else
                        {
                            // Reference types are null-checked before calling Equals on the first
                            // operand.
                            var returnLabel = generator.DefineLabel();
                            var doneLabel = generator.DefineLabel();
                            first.LoadOnStack(generator);
                            generator.Emit(OpCodes.Brfalse, returnLabel);
                            first.LoadOnStack(generator);
                            second.LoadOnStack(generator);
                            generator.EmitCall(equalsMethod);
                            generator.Emit(OpCodes.Br, doneLabel);

                            // When the first operand is null, the result is whether the second
                            // operand is also null, so two nulls compare equal.
                            generator.MarkLabel(returnLabel);
                            second.LoadOnStack(generator);
                            generator.Emit(OpCodes.Ldnull);
                            generator.Emit(OpCodes.Ceq);
                            generator.MarkLabel(doneLabel);
                        }
                    }
                    else
                    {
                        // The fallback is the static object.Equals(object, object); both operands
                        // are converted to Object before the call.
                        var equalsMethod = typeof(object).GetMethod(@"Equals", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new Type[] { typeof(object), typeof(object) }, null);
                        first.LoadOnStack(generator);
                        generator.ConvertStackValue(firstType, BuiltinDataType.Object);
                        second.LoadOnStack(generator);
                        generator.ConvertStackValue(firstType, BuiltinDataType.Object);
                        generator.EmitCall(equalsMethod);
                    }
                }
            }

        }

        #endregion Helper Methods

        #region ComparisonPrimitive Member Functions
        /// <summary>
        /// Emits the scalar to scalar comparison compiler: firstInput and secondInput are compared, 
        /// and output is a Boolean value indicating the result of the comparison.
        /// </summary>
        /// <param name="generator">IL generator wrapper.</param>
        /// <param name="firstInput">First value for comparison.</param>
        /// <param name="secondInput">Second value for comparison.</param>
        /// <param name="output">Boolean output described above.</param>
        /// <param name="needNotEqual">Whether a not-equal result is needed.</param>
        /// <returns>The intermediate stack object containing the actual comparison result.</returns>
        internal override IStackObject EmitCompareScalar(ILGeneratorWrapper generator, IStackObject firstInput, IStackObject secondInput,
                                                            IStackObject output, bool needNotEqual)
        {
            LocalStackObject tempCompareResult = null;

            // The equality result goes straight into output, so the output holds it even when the
            // caller later leaves a loop early.
            EmitIsEqual(generator, firstInput, secondInput);
            output.StoreFromStack(generator);

            // The flag is output == 0, which is 1 when the inputs differ; the base class's Brtrue
            // on it ends the element loop at the first mismatch.
            if (needNotEqual)
            {
                tempCompareResult = new LocalStackObject(BuiltinDataType.Int32);
                output.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ceq);
                tempCompareResult.StoreFromStack(generator);
            }
            // Returns null unless needNotEqual was set, and the base class asks for the flag only
            // when it will branch on it.
            return tempCompareResult;
        }

        #endregion
    }
}
