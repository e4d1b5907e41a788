/*
 * Renders one instruction as a single line of text that is the same under any culture: a
 * zero-padded four-digit address, a colon, then the opcode name left-aligned in ten columns.
 * Operands follow in a layout chosen by opcode group, as bracketed slots, a call target or a
 * comparison with its jump target. Opcodes with no case of their own print only the name.
 */
using System.Globalization;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick
{
    public static class InstructionFormatter
    {
        public static string ToString(Instruction inst)
        {
            string instString = null;

            switch (inst.OpCode)
            {
                case PBrickOpCode.Add:
                case PBrickOpCode.BoolAnd:
                case PBrickOpCode.BoolOr:
                case PBrickOpCode.BoolXor:
                    // The third parameter is shown as the destination and the first two as sources
                    // in reverse order: parameters a, b, c give "[c] <- [b], [a]". This case
                    // expects at least three parameters.
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{3}] <- [{2}], [{1}]", inst.OpCode, inst.Parameters[0], inst.Parameters[1], inst.Parameters[2]);
                    break;
                case PBrickOpCode.Call:
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10}  {1}", inst.OpCode, inst.Parameters[0]);
                    break;
                case PBrickOpCode.Move:
                case PBrickOpCode.CopyElement:
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}] <- [{2}]", inst.OpCode, inst.Parameters[0], inst.Parameters[1]);
                    break;
                case PBrickOpCode.BranchIfFalse:
                    // Parameter 0 is printed as the tested slot and parameter 1 as the jump
                    // target.
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10}  if [{1}] jump [{2}]", inst.OpCode, inst.Parameters[0], inst.Parameters[1]);
                    break;
                case PBrickOpCode.LoadIndexer:
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}]", inst.OpCode, inst.Parameters[0]);
                    break;
                case PBrickOpCode.IntBranchIsEqual:
                case PBrickOpCode.IntBranchIsGreaterThanOrEqual:
                case PBrickOpCode.IntBranchIsGreaterThan:
                case PBrickOpCode.Int32BranchIsGreaterThanOrEqual:
                    // The symbol comes from the opcode: IntBranchIsEqual gives "==",
                    // IntBranchIsGreaterThan gives ">", and the other two cases give ">=".
                    // Parameters 0, 1 and 2 then read as "p0 >= p1 -> p2".
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10}  {1} {4} {2} -> {3}", inst.OpCode, inst.Parameters[0], inst.Parameters[1], inst.Parameters[2], inst.OpCode == PBrickOpCode.IntBranchIsEqual ? "==" : inst.OpCode == PBrickOpCode.IntBranchIsGreaterThan ? ">" : ">=");
                    break;
                // Nop has no operands and prints only its name.
                case PBrickOpCode.Nop:
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10} ", inst.OpCode);
                    break;
                // Operands of any opcode without a case here are not printed.
                default:
                    instString = string.Format(CultureInfo.InvariantCulture, "{0,-10} ", inst.OpCode);
                    break;
            }
            System.Diagnostics.Debug.Assert(instString != null, "Something wrong with instruction string");
            // The "0000" format pads the address on the left, so 42 becomes "0042 : ...";
            // addresses above 9999 keep all their digits.
            return string.Format(CultureInfo.InvariantCulture, "{0:0000} : {1}", inst.Address, instString);
        }
    }
}
