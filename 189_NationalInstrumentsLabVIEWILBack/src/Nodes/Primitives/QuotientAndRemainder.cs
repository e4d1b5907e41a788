using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Emits floored division: output 0 is the remainder and output 1 is the quotient, and integer
    /// division by zero gives quotient 0 instead of throwing.
    /// </summary>
    public class QuotientAndRemainder : Primitive
    {
        public QuotientAndRemainder(Element parent, int id) : base(parent, id, "QuotientAndRemainder")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 2);
            LogicException.Assert(ReturnTerminal != null);

            var x = InputTerminals.ElementAt(0);
            var y = InputTerminals.ElementAt(1);
            var r = OutputTerminals.ElementAt(0);
            var q = OutputTerminals.ElementAt(1);
            IDataType type = x.TerminalType;
            Label dividByZeroLabel = generator.DefineLabel();

            // Signed integers always need the remainder computed, because the sign correction
            // below reads r even when r itself is not wired.
            bool wireRemainder = r.IsOutputWired || NumericDataTypeHelper.IsSignedInteger(type);
            if (wireRemainder)
            {
                // This copy of x and y stays under the quotient on the stack; the mul and sub
                // below turn it into x - y*q.
                x.LoadOnStack(generator); // dividend
                y.LoadOnStack(generator); // divisor
            }
            
            // Test if divisor is zero
            if (NumericDataTypeHelper.IsInteger(type))
            {
                // Integer division by zero would throw, so a zero divisor jumps past div with a
                // leftover copy of y still on the stack.
                y.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, dividByZeroLabel);
            }

            x.LoadOnStack(generator);
            y.LoadOnStack(generator);
            generator.EmitTypedOp(OpCodes.Div, type);

            // For integers, a zero divisor gives a zero quotient
            if (NumericDataTypeHelper.IsInteger(type))
            {
                Label skipLabel = generator.DefineLabel();
                generator.Emit(OpCodes.Br, skipLabel);
                generator.MarkLabel(dividByZeroLabel);
                // On the zero path the loaded y is 0 and serves as the quotient, so the remainder
                // becomes x - 0*0 = x.
                y.LoadOnStack(generator);

                generator.MarkLabel(skipLabel);
            }

            // Round down to floor if floating point
            if (NumericDataTypeHelper.IsFloatingPoint(type))
            {
                // Floating-point div truncates toward zero, so Floor is applied to round toward
                // negative infinity; for example -7.0/2.0 = -3.5 becomes -4.0 with remainder 1.0.
                MethodInfo floorMethod = typeof(System.Math).GetMethod("Floor", new System.Type[] { typeof(Double) });
                generator.ConvertStackValue(type, BuiltinDataType.Double);
                generator.EmitCall(floorMethod);                
                generator.ConvertStackValue(BuiltinDataType.Double, type);
            }

            if (q.IsOutputWired)
            {
                // When the remainder is needed, the quotient is duplicated so one copy is stored
                // in q while the other stays on the stack for the remainder.
                if (wireRemainder)
                {
                    generator.Emit(OpCodes.Dup);
                }
                q.StoreFromStack(generator);
            }

            if (wireRemainder)
            {
                // The stack holds x, y, q; mul gives y*q and sub gives x - y*q.
                generator.Emit(OpCodes.Mul);
                generator.Emit(OpCodes.Sub);
                r.StoreFromStack(generator);
            }

            // Required to match LabVIEW behavior
            if (NumericDataTypeHelper.IsSignedInteger(type))
            {
                // Integer div truncates toward zero, so a nonzero remainder whose sign differs
                // from the divisor's is moved by one divisor; for example -7/2 gives q=-3, r=-1,
                // adjusted to q=-4, r=1.
                Label setQEqualZero = generator.DefineLabel();

                // If the remainder or the divisor is zero, then skip this part
                r.LoadOnStack(generator); 
                generator.Emit(OpCodes.Brfalse, setQEqualZero);
                y.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, setQEqualZero);

                // If the remainder and the divisor have the same sign,
                // no adjustment is needed
                r.LoadOnStack(generator);
                y.LoadOnStack(generator);
                // The xor of r and y is negative exactly when their sign bits differ.
                generator.Emit(OpCodes.Xor);
                generator.LoadConstantOnTheStack(0, type);
                generator.EmitTypedOp(OpCodes.Bge, setQEqualZero, type);

                // Adjust the remainder by adding the divisor
                r.LoadOnStack(generator);
                y.LoadOnStack(generator);
                generator.Emit(OpCodes.Add);
                r.StoreFromStack(generator);

                // Decrement the quotient
                if (q.IsOutputWired)
                {
                    // q is reloaded from its stored value and decremented only when wired, since
                    // it is only stored when wired.
                    q.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(1, type);
                    generator.Emit(OpCodes.Sub); 
                    q.StoreFromStack(generator);
                }

                generator.MarkLabel(setQEqualZero);
            }

            Compiled = true;
        }
    }
}
