using NationalInstruments.Dfir;
using static NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisMessageCategories;

namespace NationalInstruments.VI.Dfir
{
    //This class creates messages for Properties nodes and TDMS VIs
    internal static class TdmsErrorHelper
    {
        /// <summary>
        /// Shared message for a required input left unwired, reported in the connection category.
        /// </summary>
        public static readonly DfirMessage TdmsInputTerminalUnwired =
            new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, Connection, VIUserMessage.TdmsInputTerminalUnwired);
    }
}
