/*
 * Shared type-propagation steps for plugin nodes. One routine checks the wiring of a
 * number-to-string style node, validates its width and precision inputs against a signed 16-bit
 * default, and derives a string-typed output from the number's type. The other turns an element
 * type into an array type, wrapping array elements in a one-field cluster first.
 */
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    internal static class PluginTypePropagationHelper
    {
        public static void NumberToStringTypePropagation(Terminal numberTerminal, Terminal widthTerminal, Terminal precisionTerminal, Terminal useSystemDecimalPointTerminal, Terminal formatStringTerminal, ITypePropagationAccessor typePropagationAccessor)
        {
            // The number input is checked as required, while width, precision and the
            // decimal-point input are only recommended; the decimal-point input gets no further
            // typing here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(numberTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(widthTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(precisionTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(useSystemDecimalPointTerminal);

            SemanticAnalysisTools.PullInputType(numberTerminal);

            if (widthTerminal.IsConnected)
            {
                SemanticAnalysisTools.PullInputType(widthTerminal);
                // A conflict is reported only when the wired source has a non-void type and the
                // pulled type is not numeric, or is fixed-point or complex; an Int32 or Double
                // width passes, while a string or complex width is flagged against Int16.
                if (!widthTerminal.ConnectedTerminal.DataType.IsVoid()
                    && (!widthTerminal.DataType.IsNumeric()
                    || widthTerminal.DataType.IsAnyFixedPoint()
                    || widthTerminal.DataType.IsComplex()))
                {
                    widthTerminal.SetDfirMessage(TerminalUserMessages.CreateTypeConflictMessage(widthTerminal.DataType, SolvaNia.Int16));
                }
            }
            else
            {
                widthTerminal.DataType = SolvaNia.Int16;
            }

            if (precisionTerminal.IsConnected)
            {
                SemanticAnalysisTools.PullInputType(precisionTerminal);
                if (!precisionTerminal.ConnectedTerminal.DataType.IsVoid()
                    && (!precisionTerminal.DataType.IsNumeric()
                    || precisionTerminal.DataType.IsAnyFixedPoint()
                    || precisionTerminal.DataType.IsComplex()))
                {
                    precisionTerminal.SetDfirMessage(
                        TerminalUserMessages.CreateTypeConflictMessage(
                            precisionTerminal.DataType,
                            SolvaNia.Int16));
                }
            }
            else
            {
                precisionTerminal.DataType = SolvaNia.Int16;
            }

            // The output type is only set when a number is wired; otherwise the format string
            // terminal keeps whatever type it already had.
            if (numberTerminal.IsConnected)
            {
                SemanticAnalysisTools.PullInputType(numberTerminal);

                var converted = UnaryTypePropagation.CorrectInputCalculateOutput(
                    typePropagationAccessor,
                    numberTerminal,
                    SolvaNia.String,
                    UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy);

                // The output type is derived from the corrected number type, with every type the
                // conversion visits mapped to String.
                formatStringTerminal.DataType = TypeConversion.RecursiveConvert(converted, t => SolvaNia.String);
            }
        }

        public static ValriTor MakeArrayWithClusterIfNeeded(this ValriTor elementType)
        {
            if (elementType.IsArray())
            {
                var clusterBuilder = SolvaNia.Factory.DefineCluster();
                clusterBuilder.DefineField(elementType, "Element 0");
                elementType = clusterBuilder.CreateType();
            }

            // Wrapping keeps the result from being an array whose element is itself an array:
            // Int32 gives an array of Int32, while an array of Int32 gives an array of clusters
            // holding that array in the field "Element 0".
            return elementType.MakeArray();
        }
    }
}
