using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Utility methods to create DFIR and messages about External Code Entry Point.
    /// </summary>
    public static class ExternalCodeDfirMessages
    {
        /// <summary>
        /// Creates a DuplicateEntryPointName after defining a descriptor params.
        /// </summary>
        /// <param name="name">The name of the entry point.</param>
        /// <param name="number">The number of duplicates.</param>
        /// <returns>The DfirMessage.</returns>
        public static DfirMessage DuplicateEntryPointName(string name, uint number)
        {
            // Severity is Error and category is Semantic; the entry point name fills the "Name"
            // argument of the message.
            var result = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.DuplicateEntryPointName, "Name", name);
            // The duplicate count is added as an extra attribute so the message can show how many
            // duplicates were found.
            result.AddAttribute("Number of duplicates", number, true);
            return result;
        }

        /// <summary>Creates an InvalidMinimumSize</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage InvalidMinimumSize = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.InvalidMinimumSize);
        
        /// <summary>Creates a TooManyParameters</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage TooManyParameters = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.TooManyParameters);

        /// <summary>Creates a DuplicateParameterName</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage DuplicateParameterName = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.DuplicateParameterName);
        
        /// <summary>Creates a VoidParameterType</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage VoidParameterType = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.VoidParameterType);

        /// <summary>Creates a InvalidEntryPointName</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage InvalidEntryPointName = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.InvalidEntryPointName);
        /// <summary>
        /// Creates an AbortCallbackOnUIThreadEntryPoint
        /// </summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage AbortCallbackOnUIThreadEntryPoint = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, ExternalCodeMessageDescriptors.AbortCallbackOnUIThreadEntryPoint);
        /// <summary>
        /// Creates a ParameterInvalidPassingMode
        /// </summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage ParameterInvalidPassingMode = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, ExternalCodeMessageDescriptors.ParameterInvalidPassingMode);

        /// <summary>Creates a EntryPointHasNoReturnType</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage EntryPointHasNoReturnType = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild,  ExternalCodeMessageDescriptors.EntryPointHasNoReturnType);

        /// <summary>Creates a EntryPointHasMultipleReturnTypes</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage EntryPointHasMultipleReturnTypes = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild,  ExternalCodeMessageDescriptors.EntryPointHasMultipleReturnTypes);

        /// <summary>Creates a ParameterCannotBeConstant</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage ParameterCannotBeConstant= new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.ParameterCannotBeConstant);

        /// <summary>Creates a ParameterNameCannotBeEmpty</summary>
        /// <returns>The DfirMessage.</returns>
        public static readonly DfirMessage ParameterNameCannotBeEmpty = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,  ExternalCodeMessageDescriptors.ParameterNameCannotBeEmpty);
    }
}
