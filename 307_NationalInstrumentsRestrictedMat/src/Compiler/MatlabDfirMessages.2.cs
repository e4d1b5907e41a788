using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// A collection of DFIR error messages related to usage of "Matlab Function" nodes
    /// </summary>
    public static class MatlabDfirMessages
    {
        /// <summary>
        /// The DFIR error message for situations where that script used is not available for use for some reason.
        /// </summary>
        public static readonly DfirMessage InvalidMatlabFilePath = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, MatlabMessageDescriptors.InvalidMatlabFilePath);

        /// <summary>
        /// A "Matlab function" does not support the type on its input or output terminal.
        /// </summary>
        public static readonly DfirMessage UnsupportedType = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, MatlabMessageDescriptors.UnsupportedType);

        /// <summary>
        /// The DFIR error message for situations where the function or script name provided by the user is either an empty string or it contains invalid characters.
        /// </summary>
        public static readonly DfirMessage InvalidFunctionOrScriptName = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, MatlabMessageDescriptors.InvalidFunctionOrScriptName);

        /// <summary>
        /// The DFIR error message for situations where the name of a Matlab script or function contains invalid characters.
        /// </summary>
        public static readonly DfirMessage InvalidParameterName = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, MatlabMessageDescriptors.InvalidParameterName);

        /// <summary>
        /// The DFIR error message for situations where a field name specified by a user is invalid.
        /// </summary>
        public static readonly DfirMessage InvalidFieldName = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, MatlabMessageDescriptors.InvalidFieldName);
    }
}
