using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Class exposing the DFIR messages for analyzing issues in a MatLab diagram.
    /// </summary>
    public static class MatlabDfirMessages
    {
        /// <summary>
        /// If the MATLAB file path cannot be found when the diagram is compiled.
        /// </summary>
        public static readonly DfirMessage InvalidMatlabFilePath = new DfirMessage(MessageSeverity.Error, 
                                                                                   BuiltInMessageCategory.Semantic,
                                                                                   MatlabMessageDescriptors.InvalidMatlabFilePath);

        /// <summary>
        /// If a type is not supported.
        /// </summary>
        public static readonly DfirMessage UnsupportedType = new DfirMessage(MessageSeverity.Error,
                                                                                   BuiltInMessageCategory.Semantic,
                                                                                   MatlabMessageDescriptors.UnsupportedType);

        /// <summary>
        /// If the function or script name is invalid.
        /// </summary>
        public static readonly DfirMessage InvalidFunctionOrScriptName = new DfirMessage(MessageSeverity.Error,
                                                                                         BuiltInMessageCategory.Semantic,
                                                                                         MatlabMessageDescriptors.InvalidFunctionOrScriptName);

        /// <summary>
        /// If a parameter cannot be found because its original name was used.
        /// </summary>
        public static readonly DfirMessage InvalidParameterName = new DfirMessage(MessageSeverity.Error,
                                                                                  BuiltInMessageCategory.Semantic,
                                                                                  MatlabMessageDescriptors.InvalidParameterName);

        /// <summary>
        /// If a field to be added to a struct already exists.
        /// </summary>
        public static readonly DfirMessage InvalidFieldName = new DfirMessage(MessageSeverity.Error,
                                                                              BuiltInMessageCategory.Semantic,
                                                                              MatlabMessageDescriptors.InvalidFieldName);
    }
}
