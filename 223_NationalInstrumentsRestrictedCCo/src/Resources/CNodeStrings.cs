/*
 * Exposes the C node's localized texts as static properties, each of which looks up the resource
 * entry whose key is the string literal it passes to a shared ResourceManager. That manager is
 * built on first use and then reused, and the optional Culture property decides which localized
 * set answers every lookup. No text is cached here, so each read goes back to the resource
 * manager.
 */
namespace NationalInstruments.Restricted.CCode.Resources
{
    // Written new (the tree holds neither the table nor its class): the C node's strings, CNodeStrings.resx, texts from the
    // names, placeholders as many as the callers pass.
    /// <summary>The C node's localized strings.</summary>
    internal static class CNodeStrings
    {
        /// <summary>
        /// Holds the shared manager; it stays null until the first text is read and is reused from
        /// then on.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Built from the base name and this class's assembly; the base name must match the
        /// embedded resources' namespace-qualified name, or the first lookup throws
        /// MissingManifestResourceException instead of returning text.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Restricted.CCode.Resources.CNodeStrings", typeof(CNodeStrings).Assembly));

        /// <summary>
        /// When left null, GetString uses the current thread's UI culture; once set, every later
        /// lookup uses this culture and falls back through its parent cultures to the neutral
        /// resources when an entry is not localized.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Every property reads through ResourceManager on each access, so a change of Culture
        /// takes effect on the next read, and a key absent from the resources yields null rather
        /// than an exception.
        /// </summary>
        internal static string AddExpression => ResourceManager.GetString("AddExpression", Culture);
        internal static string BuildToolFailed => ResourceManager.GetString("BuildToolFailed", Culture);
        internal static string CLanguageName => ResourceManager.GetString("CLanguageName", Culture);
        internal static string CNodeDisplayName => ResourceManager.GetString("CNodeDisplayName", Culture);
        internal static string CNodeFunction => ResourceManager.GetString("CNodeFunction", Culture);
        internal static string CSyntaxGroupName => ResourceManager.GetString("CSyntaxGroupName", Culture);
        internal static string CallingConventionUnsupported => ResourceManager.GetString("CallingConventionUnsupported", Culture);
        internal static string ConfigurePaths => ResourceManager.GetString("ConfigurePaths", Culture);
        internal static string ConversionOfFunctionNotSupported => ResourceManager.GetString("ConversionOfFunctionNotSupported", Culture);
        internal static string CorruptedLVMemoryMessage => ResourceManager.GetString("CorruptedLVMemoryMessage", Culture);
        internal static string DeclarationIsReserved => ResourceManager.GetString("DeclarationIsReserved", Culture);
        internal static string DeclarationsWithCNodePrefixAreReserved => ResourceManager.GetString("DeclarationsWithCNodePrefixAreReserved", Culture);
        /// <summary>
        /// The lookup uses the string literal, not the property's name: renaming a property alone
        /// keeps its text, while changing the literal without the matching resource entry makes the
        /// property return null.
        /// </summary>
        internal static string ErrorEditExprValueActiveDocNoDebugger => ResourceManager.GetString("ErrorEditExprValueActiveDocNoDebugger", Culture);
        internal static string ErrorEditExprValueActiveDocNoExecution => ResourceManager.GetString("ErrorEditExprValueActiveDocNoExecution", Culture);
        internal static string ErrorEditExprValueFailed => ResourceManager.GetString("ErrorEditExprValueFailed", Culture);
        internal static string ErrorEditExprValueMustBeSuspended => ResourceManager.GetString("ErrorEditExprValueMustBeSuspended", Culture);
        internal static string ErrorEditExprValueMustBeSuspendedInC => ResourceManager.GetString("ErrorEditExprValueMustBeSuspendedInC", Culture);
        internal static string ErrorEditExprValueNoActiveDocument => ResourceManager.GetString("ErrorEditExprValueNoActiveDocument", Culture);
        internal static string ErrorUsingTerminalMacro => ResourceManager.GetString("ErrorUsingTerminalMacro", Culture);
        internal static string ExternFunctionDeclUnsupported => ResourceManager.GetString("ExternFunctionDeclUnsupported", Culture);
        internal static string ExternVariableDeclUnsupported => ResourceManager.GetString("ExternVariableDeclUnsupported", Culture);
        internal static string FunctionDefinitionsAreUnsupported => ResourceManager.GetString("FunctionDefinitionsAreUnsupported", Culture);
        internal static string FunctionHasBeenConvertedToEquivalent => ResourceManager.GetString("FunctionHasBeenConvertedToEquivalent", Culture);
        internal static string FunctionIsReserved => ResourceManager.GetString("FunctionIsReserved", Culture);
        internal static string FunctionNotSupported => ResourceManager.GetString("FunctionNotSupported", Culture);
        /// <summary>
        /// Each entry is returned exactly as stored; nothing here trims, formats or combines the
        /// texts.
        /// </summary>
        internal static string FunctionReturnsZeroForNegativeInputs => ResourceManager.GetString("FunctionReturnsZeroForNegativeInputs", Culture);
        internal static string IncludeDirectiveUnsupported => ResourceManager.GetString("IncludeDirectiveUnsupported", Culture);
        internal static string LabelIsReserved => ResourceManager.GetString("LabelIsReserved", Culture);
        internal static string MacroArgumentIsNotAnIdentifier => ResourceManager.GetString("MacroArgumentIsNotAnIdentifier", Culture);
        internal static string MacroUsesInvalidArrayTerminalName => ResourceManager.GetString("MacroUsesInvalidArrayTerminalName", Culture);
        internal static string MacroUsesInvalidStringTerminalName => ResourceManager.GetString("MacroUsesInvalidStringTerminalName", Culture);
        internal static string PlatformUnsupportedMsg => ResourceManager.GetString("PlatformUnsupportedMsg", Culture);
        internal static string ReturnKeywordIsNotAllowed => ResourceManager.GetString("ReturnKeywordIsNotAllowed", Culture);
        /// <summary>
        /// Texts used as command labels and as error messages come from the same table and the same
        /// culture, so a single Culture setting changes both together.
        /// </summary>
        internal static string RunToCursor => ResourceManager.GetString("RunToCursor", Culture);
        internal static string SdkNotFound => ResourceManager.GetString("SdkNotFound", Culture);
        internal static string SetNextStatement => ResourceManager.GetString("SetNextStatement", Culture);
        internal static string SetNextStatementDifferentScope => ResourceManager.GetString("SetNextStatementDifferentScope", Culture);
        internal static string SetNextStatementInsideLibrary => ResourceManager.GetString("SetNextStatementInsideLibrary", Culture);
        internal static string SetNextStatementNoCode => ResourceManager.GetString("SetNextStatementNoCode", Culture);
        internal static string SetNextStatementNotAvailable => ResourceManager.GetString("SetNextStatementNotAvailable", Culture);
        internal static string StateLexersMustHaveParent => ResourceManager.GetString("StateLexersMustHaveParent", Culture);
        internal static string StaticVariablesAreUnsupported => ResourceManager.GetString("StaticVariablesAreUnsupported", Culture);
        internal static string StdioUnsupported => ResourceManager.GetString("StdioUnsupported", Culture);
        /// <summary>
        /// Keys keep their underscores and case exactly as written; ResourceManager matches keys
        /// case-sensitively by default, so "SyntaxColor_Label" and "SyntaxColor_label" are
        /// different entries.
        /// </summary>
        internal static string SyntaxColor_EnumValue => ResourceManager.GetString("SyntaxColor_EnumValue", Culture);
        internal static string SyntaxColor_EscapeSequence => ResourceManager.GetString("SyntaxColor_EscapeSequence", Culture);
        internal static string SyntaxColor_FormatSpecifier => ResourceManager.GetString("SyntaxColor_FormatSpecifier", Culture);
        internal static string SyntaxColor_Label => ResourceManager.GetString("SyntaxColor_Label", Culture);
        internal static string SyntaxColor_Macro => ResourceManager.GetString("SyntaxColor_Macro", Culture);
        internal static string SyntaxColor_Preprocessor => ResourceManager.GetString("SyntaxColor_Preprocessor", Culture);
        internal static string SyntaxColor_UserDefinedType => ResourceManager.GetString("SyntaxColor_UserDefinedType", Culture);
        internal static string TerminalDataRepresentationGroupName => ResourceManager.GetString("TerminalDataRepresentationGroupName", Culture);
        internal static string TerminalDataShapeRadioGroup => ResourceManager.GetString("TerminalDataShapeRadioGroup", Culture);
        /// <summary>
        /// The group title and its two option texts are three independent lookups; nothing links
        /// them except their shared key prefix, so a missing option entry shows as null while the
        /// title still resolves.
        /// </summary>
        internal static string TerminalDataShapeRadioGroup_Array => ResourceManager.GetString("TerminalDataShapeRadioGroup_Array", Culture);
        internal static string TerminalDataShapeRadioGroup_Scalar => ResourceManager.GetString("TerminalDataShapeRadioGroup_Scalar", Culture);
        internal static string TerminalPointerVariableIsNotAssignable => ResourceManager.GetString("TerminalPointerVariableIsNotAssignable", Culture);
        internal static string UnexpectedLexicalTokenId => ResourceManager.GetString("UnexpectedLexicalTokenId", Culture);
        /// <summary>
        /// Texts whose keys end in Format come back unformatted; any placeholder they hold is
        /// filled by the reader, for example with string.Format, and a mismatch between
        /// placeholders and arguments surfaces there, not here.
        /// </summary>
        internal static string UnreferencedTerminalVariableNameFormat => ResourceManager.GetString("UnreferencedTerminalVariableNameFormat", Culture);
        internal static string UseCNodePrintf => ResourceManager.GetString("UseCNodePrintf", Culture);
        internal static string UsePowFunctionInsteadOfOperator => ResourceManager.GetString("UsePowFunctionInsteadOfOperator", Culture);
        internal static string VariableNameConflictsWithTerminalFormat => ResourceManager.GetString("VariableNameConflictsWithTerminalFormat", Culture);
        /// <summary>
        /// Adding a text means adding both a resource entry and a property in this pattern whose
        /// literal matches its key exactly.
        /// </summary>
        internal static string WireDataType => ResourceManager.GetString("WireDataType", Culture);
    }
}
