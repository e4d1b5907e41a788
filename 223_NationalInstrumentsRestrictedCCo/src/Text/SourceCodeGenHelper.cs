using System;
using System.Text.RegularExpressions;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.CCode.Text.Lexing;
namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// Contains string constants and methods for use in generated source.
    /// </summary>
    internal static class SourceCodeGenHelper
    {
        /// <summary>
        /// Matches ASCII letters, digits and underscores, not starting with a digit. "_x1" matches;
        /// "1x" and "é" do not.
        /// </summary>
        private static readonly Regex _validIdentifierRegex = new Regex("^[_a-zA-Z][_a-zA-Z0-9]*$");

        // Write the instance data parameter into all methods for easy removal in case someone has some issues with this
        internal const string InstanceDataParameterName = "__cnode_func_instance";
        /// <summary>
        /// These names appear in generated C source. Changing one changes that source and also what
        /// counts as reserved.
        /// </summary>
        internal const string ErrorTypeName = "__cnode_lverror";
        internal const string ErrorVariableName = "error";            // address of internal cluster must be passed in if present
        internal const string ErrorClusterCodeFieldName = "code";
        internal const string ErrorClusterStatusFieldName = "status";
        internal const string ErrorClusterSourceFieldName = "source";

        internal const string ErrorCodeVariableName = "cnode_error_code";
        internal const string ErrorStatusVariableName = "cnode_error_status";
        internal const string ErrorSourceVariableName = "cnode_error_source";

        internal const string ErrorSetMacroName = "cnode_error_set";
        internal const string ErrorCheckMacroName = "cnode_error_check";
        internal const string NullCheckMacroName = "cnode_null_check";
        internal const string ErrorLabelName = "Error";

        // Public identifiers
        private const string CNodePublicIdentifierPrefix = "cnode_";

        // All macros or functions present in CNodeUser.h MUST start with this. 
        internal const string CNodeUserPrintfMacro = CNodePublicIdentifierPrefix + "printf";
        /// <summary>
        /// The cnode_ prefix alone reserves nothing. Only the exact names in PublicIdentifierNames
        /// are reserved, so "cnode_foo" is still a valid user name.
        /// </summary>
        internal const string CNodeUserNewArray = CNodePublicIdentifierPrefix + "size_array";
        internal const string CNodeUserGetArrayLength = CNodePublicIdentifierPrefix + "get_array_length";
        internal const string CNodeUserResizeStrMacro = CNodePublicIdentifierPrefix + "size_string";

        // Private identifiers
        internal const string CNodePrivateIdentifierPrefix = "__cnode_";
        internal const string CDocPrivateIdentifierPrefix = "__lv_private_";
        internal const string CviIdentifierPrefix = "__cvi_";

        /// <summary>
        /// This composes to "__cnode_func_", and the two prefixes below compose to
        /// "__cnode_func_array_param_" and "__cnode_func_string_param_".
        /// </summary>
        internal const string CNodeGeneratedVariablePrefix = CNodePrivateIdentifierPrefix + "func_";     // This is the prefix to all the generated variables for CNode functions
        internal const string CNodeArrayTerminalParameterPrefix = CNodeGeneratedVariablePrefix + "array_param_";     // all the array terminals present in the front panel are prefixed by this special name
        internal const string CNodeStringTerminalParameterPrefix = CNodeGeneratedVariablePrefix +"string_param_";   // all the string terminals present in the front panel are prefixed by this special name
        internal const string CNodeArrayResizerPrefix = CNodePrivateIdentifierPrefix + "resizer_";
        internal const string SourceFileNamePlaceHolder = CNodePrivateIdentifierPrefix + "placeholder_for_fileNAME__"; // placeholder to insert vi relative path. During snippet insertion this will be replaced with proper relative path.

        // Private macros in CNodeSupport.h
        internal const string CNodeFreeUserProtection = CNodePrivateIdentifierPrefix + "FreeUserProtection";
        internal const string CNodeProtectMemory = CNodePrivateIdentifierPrefix + "ProtectMemory";

        /// <summary>
        /// A name must match the identifier pattern and must not be reserved. A null name throws
        /// ArgumentNullException from Regex.IsMatch.
        /// </summary>
        public static bool IsValidUserVariableName(string name)
        {
            return _validIdentifierRegex.IsMatch(name) && !IsReservedVariableName(name);
        }

        public static string GetVariableName(string name, ValriTor type)
        {
            // Error-typed values always use the fixed name "error", whatever name was passed in.
            return type.IsError() ? ErrorVariableName : name;
        }

        /// <summary>
        /// Determines if a given name is equal to the name of the cluster terminal
        /// we use when a CNode has an error cluster.
        /// </summary>
        /// <param name="name">The name</param>
        /// <returns></returns>
        public static bool IsErrorTerminalVariableName(string name)
        {
            // Ordinal and case-sensitive, so "Error" is not the error terminal name.
            return StringComparer.Ordinal.Compare(name, ErrorVariableName) == 0;
        }

        public static bool IsGeneratedIdentifierName(string name)
        {
            // Case-insensitive, so "__CNODE_x" counts as generated and is therefore reserved.
            return name.StartsWith(CNodePrivateIdentifierPrefix, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsCviVariableName(string name)
        {
            return name.StartsWith(CviIdentifierPrefix, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsReservedVariableName(string name)
        {
            // A name is reserved if it has any "__cnode_" prefix, is an exact public C-Node name,
            // or is a C keyword, type, language extension keyword or library global recognised by
            // DefaultStateLexer.
            return IsGeneratedIdentifierName(name) ||
                IsPublicIdentifierName(name) ||
                DefaultStateLexer.IsCKeyword(name) ||
                DefaultStateLexer.IsCType(name) ||
                DefaultStateLexer.IsCLanguageExtensionKeyword(name) ||
                DefaultStateLexer.IsCLibraryGlobalVariable(name);
        }

        /// <summary>
        /// Adding a name here reserves it for user variables through IsPublicIdentifierName.
        /// </summary>
        internal static string[] PublicIdentifierNames = { 
                                    CNodeUserNewArray,
                                    CNodeUserGetArrayLength,
                                    CNodeUserResizeStrMacro,
                                    CNodeUserPrintfMacro,
                                    ErrorCodeVariableName,
                                    ErrorStatusVariableName,
                                    ErrorSourceVariableName,
                                    ErrorCheckMacroName,
                                    NullCheckMacroName,
                                    ErrorSetMacroName};

        /// <summary>
        /// Tells whether the given name is a public C-Node identifier name. The public C-Node identifiers are captured in 
        /// CNodeUser.h
        /// </summary>
        public static bool IsPublicIdentifierName(string name)
        {
            foreach (var id in PublicIdentifierNames)
            {
                if (name.OrdinalEqual(id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines if the name is cnode_error_source, cnode_error_status or cnode_error_code.
        /// </summary>
        public static bool IsErrorVariableName(string name)
        {
            return name.OrdinalEqual(ErrorCodeVariableName) ||
                    name.OrdinalEqual(ErrorStatusVariableName) ||
                    name.OrdinalEqual(ErrorSourceVariableName);
        }
    }
}
