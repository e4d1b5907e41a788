/*
 * Holds one shared error-severity connection message, reported when a TDMS input terminal is left
 * unwired.
 */
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
	internal static class TdmsErrorHelper
	{
		public static readonly DfirMessage TdmsInputTerminalUnwired =
			new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Connection, VIUserMessage.TdmsInputTerminalUnwired);
	}
}
