/*
 * Holds shared type propagation for plugin primitives. NumberToStringTypePropagation checks that
 * the number input is wired and that the width, precision and decimal-point inputs are wired where
 * recommended. It then validates width and precision, defaulting each to Int16 when unwired, and
 * derives the format string output from the number's type. MakeArrayWithClusterIfNeeded builds an
 * array type, first wrapping an array element in a one-field cluster.
 */
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Common type propagation functions for plugin primitives.
	/// </summary>
	internal static class PluginTypePropagationHelper
	{
		/// <summary>
		/// Propagates types for the number to string conversion primitives.
		/// </summary>
		public static void NumberToStringTypePropagation(Terminal numberTerminal, Terminal widthTerminal, Terminal precisionTerminal,
			Terminal useSystemDecimalPointTerminal, Terminal formatStringTerminal, ITypePropagationAccessor typePropagationAccessor)
		{
			SemanticAnalysisTools.TestRequiredTerminalConnected(numberTerminal);
			SemanticAnalysisTools.TestRecommendedTerminalConnected(widthTerminal);
			SemanticAnalysisTools.TestRecommendedTerminalConnected(precisionTerminal);
			SemanticAnalysisTools.TestRecommendedTerminalConnected(useSystemDecimalPointTerminal);
			SemanticAnalysisTools.PullInputType(numberTerminal);

			if (widthTerminal.IsConnected)
			{
				SemanticAnalysisTools.PullInputType(widthTerminal);
				// A conflict is reported only when the wired source is not void and the pulled
				// type is not a plain numeric. For example, a wired Double passes, while a
				// fixed-point, complex or string input is flagged against Int16.
				if (!widthTerminal.ConnectedTerminal.DataType.IsVoid() &&
					(!widthTerminal.DataType.IsNumeric() || widthTerminal.DataType.IsAnyFixedPoint() || widthTerminal.DataType.IsComplex()))
				{
					DfirMessageHelper.SetDfirMessage(widthTerminal, TerminalUserMessages.CreateTypeConflictMessage(widthTerminal.DataType, PFTypes.Int16));
				}
			}
			else
			{
				// An unwired width is given Int16, the same type used in the conflict message.
				widthTerminal.DataType = PFTypes.Int16;
			}

			if (precisionTerminal.IsConnected)
			{
				SemanticAnalysisTools.PullInputType(precisionTerminal);
				if (!precisionTerminal.ConnectedTerminal.DataType.IsVoid() &&
					(!precisionTerminal.DataType.IsNumeric() || precisionTerminal.DataType.IsAnyFixedPoint() || precisionTerminal.DataType.IsComplex()))
				{
					DfirMessageHelper.SetDfirMessage(precisionTerminal, TerminalUserMessages.CreateTypeConflictMessage(precisionTerminal.DataType, PFTypes.Int16));
				}
			}
			else
			{
				precisionTerminal.DataType = PFTypes.Int16;
			}

			if (numberTerminal.IsConnected)
			{
				SemanticAnalysisTools.PullInputType(numberTerminal);
				// The number type is corrected with the real-numeric strategy, using String as the
				// output type. RecursiveConvert then maps every type it is given to String, so the
				// output follows the structure of the number's type.
				ValriTor outputType = UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, numberTerminal, PFTypes.String,
					UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy);
				// The format string output is set only when the number terminal is connected.
				formatStringTerminal.DataType = TypeConversion.RecursiveConvert(outputType, new TypeConverter(t => PFTypes.String));
			}
		}

		/// <summary>
		/// Makes an array of the given element type, wrapping array elements in a cluster.
		/// </summary>
		public static ValriTor MakeArrayWithClusterIfNeeded(this ValriTor elementType)
		{
			// A 1D Double array element becomes a cluster with one field, "Element 0", holding
			// that array, and the result is an array of that cluster. A scalar Double becomes an
			// array of Double directly.
			if (elementType.IsArray())
			{
				NIClusterBuilder clusterBuilder = PFTypes.Factory.DefineCluster();
				clusterBuilder.DefineField(elementType, "Element 0");
				elementType = clusterBuilder.CreateType();
			}
			return elementType.MakeArray();
		}
	}
}
