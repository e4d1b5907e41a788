/*
 * Holds one shared error message, filed in the built-in Semantic category, for a shift register
 * whose data type is void; every reference reads the same static instance.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    public static class ShiftRegisterMessages
    {
        public static readonly DfirMessage VoidTypeOnShiftRegister = new DfirMessage(
           MessageSeverity.Error,
           BuiltInMessageCategory.Semantic,
           AllModelsOfComputationErrorMessages.VoidTypeOnShiftRegister);
    }
}
