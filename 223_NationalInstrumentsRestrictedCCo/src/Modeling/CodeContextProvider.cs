/*
 * Generates the C source text that wraps a user's C node code: UpdateNodePrefixText emits
 * includes, callbacks, global declarations and the opening of an exported entry-point function up
 * to the start of the user block, and UpdateNodeSuffixText closes that block and emits the error
 * label, teardown and cleanup. Each terminal becomes a CTerminalParameter subclass whose string
 * properties (includes, globals, one-time setup, per-parameter initialization and cleanup) are
 * spliced into those two texts, so both texts must come from the same terminal list for
 * declarations and cleanups to line up. An error parameter is always present: a user-supplied one
 * is taken out of the list and handled first, otherwise a dummy is made. Generated checks set the
 * error code and status variables and jump to the shared error label, which sits in the suffix
 * ahead of the cleanup code. The prefix call also stores the parameters it built in
 * TerminalParameters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Dfir;

#pragma warning disable 1591  // We don't document anything in this file
namespace NationalInstruments.Restricted.CCode.Modeling
{
    /// <summary>
    /// Builds the two halves of the generated entry-point function around the user's code; the
    /// prefix opens a function body and a user block that only the suffix closes.
    /// </summary>
    public class CodeContextProvider
    {
        #region Constructor

        public CodeContextProvider()
        {
            // Create as non-null so that the caller doesn't need to indefinitely do null checks
            TerminalParameters = new List<CTerminalParameter>();
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Name of the exported function written into the prefix signature; it must match the name
        /// used to look the function up after compilation.
        /// </summary>
        public const string LibraryEntryPointFuncName = "__cnode_EntryPoint";
        /// <summary>
        /// Fed through CallingConventionToString, so it must stay Cdecl or StdCall or prefix
        /// generation throws.
        /// </summary>
        public const CallingConvention LibraryEntryPointCallingConvention =
            CallingConvention.Cdecl;

        /// <summary>
        /// Replaced on every UpdateNodePrefixText call and read there for the doc comments and the
        /// parameter list; UpdateNodeSuffixText rebuilds its own list and does not read it.
        /// </summary>
        internal IReadOnlyCollection<CTerminalParameter> TerminalParameters { get; private set; }

        public string UpdateNodePrefixText(IEnumerable<VariableInfo> terminalInfo)
        {
            // Invalid terminals are filtered out and duplicates merged by GetParameterInfo before
            // the list is frozen here.
            TerminalParameters = GetParameterInfo(terminalInfo).ToSafeEnumerable().ToList().ToReadOnlyCollection();
            // A mutable copy, so the error parameter can be removed from it while
            // TerminalParameters keeps it for the signature.
            var parameters = new List<CTerminalParameter>(TerminalParameters);
            // The error parameter is found by the variable name "error"; a parameter with that
            // name that is not a CErrorTerminalParameter yields null here, so it stays in the list
            // and a dummy is created as well.
            var errorParam = parameters.FirstOrDefault(param => param.VariableName == "error") as CErrorTerminalParameter;
            // If the user did not provide an "error" parameter, create one ourselves.
            // Define the "error" variable with a default of ErrorCode.Success and set a pointer to the address of that variable.
            string forceCreateErrorDefineString = string.Empty;
            // Without a user error parameter the entry point has no error argument, so the dummy
            // is declared as a local instead of appearing in the parameter list.
            if (errorParam == null)
            {
                errorParam = new CErrorTerminalParameter(
                    name: "error",
                    type: PFTypes.Error,
                    direction: NationalInstruments.Dfir.Direction.Input,
                    dummy: true);
                // The doubled braces survive formatting as a literal {0}, giving C of the form "T
                // P_ = {0}, *P = &P_;", a zero-initialized local plus a pointer to it that the
                // rest of the code uses like a passed-in pointer.
                forceCreateErrorDefineString = String.Format(CultureInfo.InvariantCulture,
                    "\r\n    {0} {1}_ = {{0}}, *{1} = &{1}_;\r\n",
                    errorParam.VariableTypeString, errorParam.ParameterName);
            }
            else
            {
                // Removed so the error parameter is not emitted twice; it is handled separately
                // and always before the other parameters.
                parameters.Remove(errorParam);
            }


            var sb = new StringBuilder();

            // Everything up to the user block is attributed to this pseudo file name; the later
            // #line with the placeholder switches attribution to the user code and the suffix
            // switches it back.
            sb.Append(
                "// __cvi_interactive_execution__ tells clang.exe to not inject stoppoints so that the debugger will never break in non-user code\r\n" +
                "#line 1 \"__cvi_interactive_execution__\"\r\n");

            // A set, so an include required by several parameters is written once; the fixed
            // headers are always present, which keeps the Any check true.
            var headerFiles = new HashSet<string>(new[]
                {"#include <ansi_c.h>", "#include <advanlys.h>", "#include <lowlvlio.h>", @"#include <cnode_helper.h>", "#include <setjmp.h>"});
            headerFiles.AddRange(errorParam.RequiredIncludes);
            parameters.ForEach(param => headerFiles.AddRange(param.RequiredIncludes));
            if (headerFiles.Any())
            {
                sb.Append(string.Join("\n", headerFiles));
                sb.Append("\n\n");
            }


            // Lets user code print with cnode_printf; the macro simply renames DebugPrintf.
            sb.Append(@"
/// <summary>
/// C node macro around DebugPrintf that prints to the Output window
/// or the Standard I/O window when it is enabled.
/// </summary>
/// <param name=""fmt"">A printf format string.</param>
/// <returns>The number of characters that were printed.</returns>
extern int __cdecl DebugPrintf(const char *fmt, ...);
#define cnode_printf DebugPrintf
");

            // Exported callbacks for reserve, unreserve and abort; each forwards the instance
            // pointer to a helper and reports success with 0.
            sb.Append(@"
/// <summary>
/// LabVIEW Call Library Node callback called when memory for the call is reserved.
/// </summary>
/// <param name=""instance"">LabVIEW cookie representing the call instance.</param>
/// <returns>Zero on success; negative on error.</returns>
DLLEXPORT int __cdecl __cnode_reserve_callback(void *instance)
{
    __cnode_on_reserve(instance);
    return 0;
}

/// <summary>
/// LabVIEW Call Library Node callback called when memory for the call is unreserved.
/// </summary>
/// <param name=""instance"">LabVIEW cookie representing the call instance.</param>
/// <returns>Zero on success; negative on error.</returns>
DLLEXPORT int __cdecl __cnode_unreserve_callback(void *instance)
{
    __cnode_on_unreserve(instance);
	return 0;
}

/// <summary>
/// LabVIEW Call Library Node callback called when the call is aborted.
/// </summary>
/// <param name=""instance"">LabVIEW cookie representing the call instance.</param>
/// <returns>Zero on success; negative on error.</returns>
DLLEXPORT int __cdecl __cnode_abort_callback(void *instance)
{
    __cnode_on_abort(instance);
	return 0;
}
");

            // Global declarations are deduplicated by exact text, so two parameters producing
            // identical declarations emit one copy.
            var globalDecls = new HashSet<string>();
            globalDecls.AddRange(errorParam.GlobalDeclarations);
            parameters.ForEach(param => globalDecls.AddRange(param.GlobalDeclarations));
            if (globalDecls.Any())
            {
                sb.Append(string.Join("\n", globalDecls));
                sb.Append("\n\n");
            }

            // Doc comment for the entry point; the per-parameter lines come from
            // TerminalParameters, so a user-supplied error parameter is documented too.
            sb.Append(@"
/// <summary>
/// C Node Entry-Point Function.
/// </summary>
/// <param name=""instance"">The instance data parameter.</param>
");
            // Add doc comments for all the inputs
            TerminalParameters.SafeForEach(param => sb.AppendFormat(CultureInfo.InvariantCulture, "/// <param name=\"{0}\">{1} {2} parameter.</param>\r\n", param.VariableName, param.ParameterDirection, param.DataType));

            // Produces "void _export __cdecl __cnode_EntryPoint(void *" plus the instance
            // parameter name; each parameter then adds ", type name" and the text ends with ")"
            // and an opening brace.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                "void _export {0} {1}(void *{2}",
                CallingConventionToString(LibraryEntryPointCallingConvention),
                LibraryEntryPointFuncName,
                SourceCodeGenHelper.InstanceDataParameterName);
            // Parameter order here follows TerminalParameters, which includes a user-supplied
            // error parameter; the dummy error parameter is never part of the signature.
            TerminalParameters.SafeForEach(param => sb.Append(", " + param.ParameterTypeString + " " + param.ParameterName));
            sb.Append(")\n{");

            // Declares the exception bookkeeping struct and a local pair used later: one to
            // receive exception state and one to keep the previously installed state so the suffix
            // can restore it.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
#pragma pack(8)
    /* NOTE: When you make changes to this definition, you must also update the */
    /*       definition in p4:.../alex/debugger/cdbcommon.h (CdbExceptionInfo)  */
    typedef struct {{
	    void *continuation;
	    void *stack_pointer;
	    void *frame_pointer;
    }} {0}exception_info_t;
#pragma pack()

    extern {0}exception_info_t *__DBG_SetExceptionInfo ({0}exception_info_t *info);
    extern DWORD                __DBG_GetExceptionInfo ({0}exception_info_t *info);
    {0}exception_info_t *{0}previous_exception_info = 0, {0}exception_info;
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix);

            // Debug break behaviour is set before any setup runs, and resource tracking is
            // switched off so the wrapper's own allocations are not counted as user resources.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    {0}SetBreakOnLibraryErrors(0);
    {0}SetBreakOnProtectionErrors(1);
    {0}SetBreakOnFirstChanceExceptions(0);
    {0}SetEnableResourceTracking(0);
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix);

            // Empty unless a dummy error parameter was created; it must precede helper
            // initialization because that call takes the error pointer.
            sb.Append(forceCreateErrorDefineString);

            // On a failed helper initialization the function returns at once; nothing has been
            // allocated yet, so skipping the error label and cleanup is harmless at this point.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    // Initialize C Node Helper API
    if (!{0}helper_initialize({1}, {2}))
        return;
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix,
                SourceCodeGenHelper.InstanceDataParameterName,
                CTerminalParameter.ToParameterName(errorParam.VariableName));

            // One-time setup text is deduplicated, so parameter kinds sharing the same setup
            // (handle parameters all return an empty string) contribute it once; the error
            // parameter's entry is added first.
            var oneTimeInits = new HashSet<string> { errorParam.OneTimeInitialization };
            foreach (var param in parameters)
            {
                oneTimeInits.Add(param.OneTimeInitialization);
            }
            oneTimeInits.SafeForEach(init => sb.Append(init));
            // Error initialization precedes other parameters, and the suffix cleans the error
            // parameter last, mirroring this order.
            sb.Append(errorParam.ParameterInitialization);
            parameters.ForEach(param => sb.Append(param.ParameterInitialization));

            // Any parameter initialization that failed, such as an allocation failure setting the
            // status variable to 1, skips the user block entirely and jumps to the error label in
            // the suffix.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    if ({0})
        goto {1};
",
                SourceCodeGenHelper.ErrorStatusVariableName,
                CError.ErrorLabelName);

            // Resource tracking is enabled only from here, just before user code runs, and
            // disabled again right after the error label in the suffix.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    {0}SetEnableResourceTracking(1);
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix);

            // Registers a setjmp point in thread-local data when it exists; a later longjmp to it
            // marks the run as aborted with the AbortedCNode code and jumps to the error label,
            // skipping the rest of the user code.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    extern int                  __cvi_cnode_abort_tlv_handle;
    __cnode_abort_tlv_data_t *  __cnode_tlv_data;
    if ({0}CmtGetThreadLocalVar(__cvi_cnode_abort_tlv_handle, &__cnode_tlv_data) >= 0 && __cnode_tlv_data) {{
        if (setjmp(__cnode_tlv_data->env)) {{
            // set cnode_error_code to a value that indicates that we've aborted
            cnode_error_code = {2};
            cnode_error_status = 1;
            goto {1};
        }}
    }}
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix,
                CError.ErrorLabelName,
                CError.GetCIdentifier(CErrorEnum.AbortedCNode));

            // A nonzero return means control came back here after an exception, so the run is
            // flagged with the UnhandledExceptionOccurred code and sent to the error label;
            // otherwise the local record is installed and the previous one kept for the suffix.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    if (__DBG_GetExceptionInfo(&{0}exception_info)) {{
        // set cnode_error_code to a value that indicates that we've recovered from an exception
        cnode_error_code = {2};
        cnode_error_status = 1;
        goto {1};
    }}
    {0}previous_exception_info = __DBG_SetExceptionInfo (&{0}exception_info);
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix,
                CError.ErrorLabelName,
                CError.GetCIdentifier(CErrorEnum.UnhandledExceptionOccurred));

            // Marks the start of user code; the suffix calls the matching on_end_user_code after
            // the error label, so both exit paths reach it.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    {0}on_begin_user_code({1});
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix,
                SourceCodeGenHelper.InstanceDataParameterName);

            // Magic comment that the debugger uses for user code boundary detection - Do Not Remove!
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
{{ // Begin user code
// start injecting stoppoints
#line 1 ""{0}""
",
                "__cnode_placeholder_for_fileNAME__");

            // The returned text ends inside an open user block and an open function body; only
            // UpdateNodeSuffixText's text closes them.
            return sb.ToString();
        }

        /// <summary>
        /// Builds the closing half from the same terminal information as the prefix; it recomputes
        /// the parameters rather than reading TerminalParameters.
        /// </summary>
        public string UpdateNodeSuffixText(IEnumerable<VariableInfo> terminalInfo)
        {
            // Same filtering and deduplication as the prefix, so the cleanups emitted here
            // correspond to the initializations emitted there.
            List<CTerminalParameter> parameters = GetParameterInfo(terminalInfo).ToSafeEnumerable().ToList();
            var errorParam = parameters.FirstOrDefault(param => param.VariableName == "error") as CErrorTerminalParameter;
            // If the user did not provide an "error" parameter, create one ourselves.
            if (errorParam == null)
            {
                // A dummy is made again when no user error parameter exists, so its one-time
                // finalization and cleanup are still emitted.
                errorParam = new CErrorTerminalParameter(
                    name: "error",
                    type: PFTypes.Error,
                    direction: NationalInstruments.Dfir.Direction.Input,
                    dummy: true);
            }
            else
            {
                // Removed so the error parameter's cleanup is appended once, after all other
                // parameters.
                parameters.Remove(errorParam);
            }

            // Closes the user block opened at the end of the prefix and switches source
            // attribution back to the pseudo file name.
            var sb = new StringBuilder(
                @"
// suppress stoppoints
#line 1 ""__cvi_interactive_execution__""
} // End User Code
");
            // Every goto emitted by the prefix and by parameter initialization lands on this
            // label, so normal completion, failed setup, abort and recovered exceptions all run
            // the code below.
            sb.AppendFormat(CultureInfo.InvariantCulture, "\n{0}:\n", CError.ErrorLabelName);
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    {0}on_end_user_code({1});
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix,
                SourceCodeGenHelper.InstanceDataParameterName);

            // Restores the exception record that was current before the prefix installed its own.
            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    __DBG_SetExceptionInfo ({0}previous_exception_info);
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix);

            sb.AppendFormat(
                CultureInfo.InvariantCulture,
                @"
    {0}SetEnableResourceTracking(0);
",
                SourceCodeGenHelper.CNodePrivateIdentifierPrefix);

            // One-time finalizations are deduplicated by text like the one-time initializations in
            // the prefix, with the error parameter's entry added last.
            var oneTimeCleanup = new HashSet<string>();
            parameters.ForEach(param => oneTimeCleanup.Add(param.OneTimeFinalization));
            oneTimeCleanup.Add(errorParam.OneTimeFinalization);
            oneTimeCleanup.SafeForEach(fin => sb.Append(fin));
            // Other parameters are cleaned first and the error parameter last, the reverse of
            // initialization order.
            parameters.ForEach(param => sb.Append(param.ParameterCleanup));
            sb.Append(errorParam.ParameterCleanup);
            // Closes the entry-point function body opened by the prefix.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Maps a calling convention to its C keyword, e.g. Cdecl gives "__cdecl"; any value other
        /// than Cdecl or StdCall throws ArgumentException with a localized message.
        /// </summary>
        private static string CallingConventionToString(CallingConvention callconv)
        {
            switch (callconv)
            {
                case CallingConvention.Cdecl:
                    return "__cdecl";
                case CallingConvention.StdCall:
                    return "__stdcall";
                default:
                    throw new ArgumentException(CNodeStrings.CallingConventionUnsupported);
            }
        }

        #endregion // Public Interface

        /// <summary>
        /// Returns null when no terminal information is given; otherwise only valid terminals are
        /// passed to the factory, which returns one parameter per distinct terminal.
        /// </summary>
        private static IEnumerable<CTerminalParameter> GetParameterInfo(IEnumerable<VariableInfo> terminalInfo)
        {
            if (terminalInfo != null)
            {
                var terms = from varInfo in terminalInfo where varInfo.IsValid select varInfo;
                return ParameterFactory.GetDistinctParametersFromTerminals(terms);
            }
            return null;
        }
    }

    /// <summary>
    /// Handles a one-dimensional array terminal whose elements are booleans, floating-point or
    /// integer numbers; element-type-specific C names are derived from the element's C type string.
    /// </summary>
    class CArrayTerminalParameter : CHandleTerminalParameter
    {
        #region Private Members

        /// <summary>
        /// Element kind fixed by the constructor; every derived name looks it up in the shared
        /// type-to-string map.
        /// </summary>
        private ValriTorKind _elementTypeKind;

        #endregion

        #region Constants

        internal const string GetParamName = "__cnode_ARRAY_PARAM_NAME";
        internal const string GetArrayElements = "__cnode_GET_ARRAY_ELEMENTS";
        internal const string GetArrayLength = "__cnode_GET_ARRAY_LENGTH";
        internal const string GetArray = "__cnode_GetArray";

        internal const string ArrayResizerMacroName = "__cnode_ARRAY_RESIZER";
        internal const string ArrayGetterMacroName = "__cnode_ARRAY_GETTER";

        #endregion

        /// <summary>
        /// Entry-point parameter name, built in the constructor so the handle argument does not
        /// clash with the user-visible variable of the same terminal.
        /// </summary>
        private string _parameterName;

        #region Properties

        // Array Handle Type Name
        private String ArrayHandleTypeName
        {
            get
            {
                // For an element type string "unsigned int" this yields
                // "__cnode_lv_unsigned_int_array_handle".
                return "__cnode_lv_" + GetIdentifierFromTypeName(_typeToStrMap[_elementTypeKind]) + "_array_handle";
            }
        }

        private static string GetIdentifierFromTypeName(string typename)
        {
            // Underscores are removed first and spaces then become underscores, e.g. "unsigned
            // int" gives "unsigned_int" and "__int64" gives "int64".
            return typename.Replace("_", string.Empty).Replace(' ', '_');
        }

        internal static String GetArrayResizerNameFromTypeName(string typename)
        {
            // Shared with string arrays, which pass "string" and get
            // "__cnode_string_array_resizer_t".
            return "__cnode_" + GetIdentifierFromTypeName(typename) + "_array_resizer_t";
        }

        internal static String GetArrayGetterNameFromTypeName(string typename)
        {
            return "__cnode_" + GetIdentifierFromTypeName(typename) + "_array_getter_t";
        }

        // ResizeArrayHandle variable name
        private String ResizeArrayHandle
        {
            get
            {
                return "__cnode_resize_" + GetIdentifierFromTypeName(_typeToStrMap[_elementTypeKind]) + "_array_handle";
            }
        }

        // GetArrayHandle variable name
        private String GetArrayHandle
        {
            get
            {
                return "__cnode_get_" + GetIdentifierFromTypeName(_typeToStrMap[_elementTypeKind]) + "_array_handle";
            }
        }

        // Array Resizer Typedef Name
        private String ArrayResizerTypedefName
        {
            get
            {
                return GetArrayResizerNameFromTypeName(_typeToStrMap[_elementTypeKind]);
            }
        }

        // Array Getter Typedef Name
        private String ArrayGetterTypedefName
        {
            get
            {
                return GetArrayGetterNameFromTypeName(_typeToStrMap[_elementTypeKind]);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Throws ArgumentException for anything but a rank-1 array, and again for element kinds
        /// outside the allowed list, so every later map lookup uses a supported kind.
        /// </summary>
        public CArrayTerminalParameter(VariableInfo info) : base(info)
        {
            // Assert if not an array
            if (!DataType.IsArray() || (DataType.GetRank() != 1))
            {
                throw new ArgumentException("Invalid array type terminal passed to CArrayTerminalParameter");
            }
            _elementTypeKind = DataType.GetElementType().GetKind();
            switch (_elementTypeKind)
            {
                case ValriTorKind.Boolean:
                case ValriTorKind.Single:
                case ValriTorKind.Double:
              case ValriTorKind.Int8:
                case ValriTorKind.Int16:
                case ValriTorKind.Int32:
                case ValriTorKind.Int64:
                case ValriTorKind.UInt8:
                case ValriTorKind.UInt16:
                case ValriTorKind.UInt32:
                case ValriTorKind.UInt64:
                    break;
                default:
                    throw new ArgumentException("Invalid array type terminal passed to CArrayTerminalParameter");
            }
            // The user-visible variable keeps the terminal's name while the entry-point parameter
            // gets this prefixed name.
            _parameterName = "__cnode_func_array_param_" + VariableName;
        }

        #endregion

        #region Code Templates
        /// <summary>
        /// Base declarations come first, then one resizer and one getter static per array variable;
        /// each is declared as the macro applied to the variable name and initialized from the
        /// element type's handle variable cast to the matching typedef.
        /// </summary>
        public override IEnumerable<string> GlobalDeclarations
        {
            get
            {
                foreach(var decl in base.GlobalDeclarations)
                {
                    yield return decl;
                }
                // With typedef T, macro M, variable x and handle H this writes "static T M(x) =
                // (T)H;".
                yield return String.Format(CultureInfo.InvariantCulture, "static {0} {1}({2}) = ({0}){3};\r\n",
                  ArrayResizerTypedefName,
                  ArrayResizerMacroName,
                  VariableName,
                  ResizeArrayHandle);
                yield return String.Format(CultureInfo.InvariantCulture, "static {0} {1}({2}) = ({0}){3};\r\n",
                  ArrayGetterTypedefName,
                  ArrayGetterMacroName,
                  VariableName,
                  GetArrayHandle);
            }
        }

        /// <summary>
        /// Declares the user's element pointer as zero; for inputs and other non-output terminals
        /// it is filled by the array-getting macro, whose failure sets the allocation error code
        /// and status 1 so the prefix's status check skips user code.
        /// </summary>
        public override string ParameterInitialization
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(CultureInfo.InvariantCulture,
                    @"
    // Initialize {1}
    {0} {1} = 0;", VariableTypeString, VariableName);
                if (ParameterDirection != ParameterDirections.Output)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture,
                        @"
    if (!{1}({0})) {{
        {2} = {3};
        {4} = 1;
    }}
", VariableName, GetArray, SourceCodeGenHelper.ErrorCodeVariableName, CError.GetCIdentifier(CErrorEnum.CouldNotAllocateMemory), SourceCodeGenHelper.ErrorStatusVariableName);
                }
                // Declares a prefixed variable of the handle type, initialized to zero, whose
                // address is meant to be passed when the array is resized.
                sb.AppendFormat(CultureInfo.InvariantCulture, "    {2} {0}{1} = 0; // NOTE: Passed to cnode_size_array.\n",
                  SourceCodeGenHelper.CNodeStringTerminalParameterPrefix, VariableName, ParameterTypeString); // We need to pass address and we don't want the compiler to complain
                return sb.ToString();
            }
        }

        /// <summary>
        /// Appends a release of the user's array variable to the base cleanup, which is empty for
        /// handle parameters.
        /// </summary>
        public override string ParameterCleanup
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(CultureInfo.InvariantCulture,
                    @"
    {0}({1});
",
                    SourceCodeGenHelper.CNodeFreeUserProtection,
                    VariableName);
                return base.ParameterCleanup + sb.ToString();
            }
        }

        public override string ParameterTypeString
        {
            get
            {
                return ArrayHandleTypeName;
            }
        }

        public override string VariableTypeString
        {
            get
            {
                // The user variable is a const pointer to the element type, so user code can write
                // elements but not repoint the variable.
                return _typeToStrMap[_elementTypeKind] + " * const ";
            }
        }

        public override string ParameterName
        {
            get
            {
                return _parameterName;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds the shared error label name and builds the C identifiers for error codes used by the
    /// generated checks.
    /// </summary>
    class CError
    {
        #region Constants

        internal const string ErrorLabelName = "__cnode_ErrorLabel";
        internal static string GetCIdentifier(CErrorEnum error)
        {
            // Composed as private prefix plus "Error_" plus the enum member name, e.g.
            // AbortedCNode gives the prefix followed by "Error_AbortedCNode".
            return SourceCodeGenHelper.CNodePrivateIdentifierPrefix + "Error_" + Enum.GetName(typeof(CErrorEnum), error);
        }

        #endregion
    }

    /// <summary>
    /// Base for parameters passed as handles; by default they need no one-time initialization and
    /// no cleanup, and subclasses append their own cleanup to this empty text.
    /// </summary>
    class CHandleTerminalParameter : CTerminalParameter
    {
        #region Constructor

        /// <summary>
        /// Unpacks name, data type and direction from the terminal information and forwards them.
        /// </summary>
        protected CHandleTerminalParameter(VariableInfo info) : this(info.Name, info.DataType, info.Direction)
        {
        }

        protected CHandleTerminalParameter(string name, ValriTor type, Direction direction) : base(name, type, direction)
        {
        }

        #endregion

        #region Templates

        public override string OneTimeInitialization
        {
            get
            {
                // Empty, so in the prefix's set all handle parameters collapse into one empty
                // entry.
                return string.Empty;
            }
        }

        public override string ParameterCleanup
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }

    /// <summary>
    /// Handles a one-dimensional array of strings, converting it to a C array of char pointers on
    /// entry and freeing that array on exit.
    /// </summary>
    class CStringArrayTerminalParameter : CHandleTerminalParameter
    {
        #region Constants

        private const string ArrayHandleTypeName = "__cnode_string_array";
        private const string ResizeArrayHandle = "__cnode_resize_string_array";
        private const string GetCStrArray = "GetCStrArray";
        private const string FreeCStrArray = "FreeCStrArray";

        #endregion

        private string _parameterName;

        #region Constructors

        /// <summary>
        /// Throws ArgumentException unless the terminal is a rank-1 array whose elements are
        /// strings.
        /// </summary>
        public CStringArrayTerminalParameter(VariableInfo info) : base(info)
        {
            // Assert if not an array of strings
            if (!DataType.IsArray() || (DataType.GetRank() != 1) || !DataType.GetElementType().IsString())
            {
                throw new ArgumentException("Invalid array type terminal passed to CArrayTerminalParameter");
            }
            // The entry-point parameter name is a macro call on the variable name, e.g. variable
            // "names" gives "__cnode_ARRAY_PARAM_NAME(names)".
            _parameterName = String.Format(CultureInfo.InvariantCulture, "{0}({1})", CArrayTerminalParameter.GetParamName, VariableName);
        }

        #endregion

        #region Code Templates
        /// <summary>
        /// Base declarations first, then only a resizer static; unlike numeric arrays no getter is
        /// declared.
        /// </summary>
        public override IEnumerable<string> GlobalDeclarations
        {
            get
            {
                foreach(var decl in base.GlobalDeclarations)
                {
                    yield return decl;
                }
                yield return String.Format(CultureInfo.InvariantCulture, "static {0} {1}({2}) = ({0}){3};\r\n",
                  CArrayTerminalParameter.GetArrayResizerNameFromTypeName("string"),
                  CArrayTerminalParameter.ArrayResizerMacroName,
                  VariableName,
                  ResizeArrayHandle);
            }
        }

        /// <summary>
        /// Declares the user's char pointer array as zero; for non-output terminals a helper fills
        /// it from the handle and instance data, and on failure the allocation error code and
        /// status 1 are set.
        /// </summary>
        public override string ParameterInitialization
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(CultureInfo.InvariantCulture,
                    @"
    // Initialize {0}.
    char * const * const {0} = 0;", VariableName);
                if (ParameterDirection != ParameterDirections.Output)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture,
                        @"
    if (!{2}{1}({3}, &{0}, {7})) {{
        {4} = {5};
        {6} = 1;
    }}
", VariableName, GetCStrArray, SourceCodeGenHelper.CNodePrivateIdentifierPrefix, ParameterName, SourceCodeGenHelper.ErrorCodeVariableName, CError.GetCIdentifier(CErrorEnum.CouldNotAllocateMemory), SourceCodeGenHelper.ErrorStatusVariableName, SourceCodeGenHelper.InstanceDataParameterName);
                }
                // Also declares a prefixed pointer to the handle's elements, obtained through the
                // array-elements and parameter-name macros.
                sb.AppendFormat(CultureInfo.InvariantCulture, "    LStrHandle * {0}{1} = {3}({2}({1})); // NOTE: Passed to cnode_size_array.\\n",
                  SourceCodeGenHelper.CNodeStringTerminalParameterPrefix, VariableName, CArrayTerminalParameter.GetParamName, CArrayTerminalParameter.GetArrayElements); // We need to pass address and we don't want the compiler to complain
                return sb.ToString();
            }
        }

        /// <summary>
        /// The conversion helper is called only when the variable was filled, so an output or a
        /// failed conversion leaves nothing to free here.
        /// </summary>
        public override string ParameterCleanup
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture,
                    @"
    // Cleanup {0}
    if ({0})
        {1}{2}({3}, {0}, {4});
", VariableName, SourceCodeGenHelper.CNodePrivateIdentifierPrefix, FreeCStrArray, SourceCodeGenHelper.InstanceDataParameterName, ParameterName);
            }
        }

        public override string ParameterTypeString
        {
            get
            {
                return ArrayHandleTypeName;
            }
        }
        public override string VariableTypeString
        {
            get
            {
                return "char **";
            }
        }

        public override string ParameterName
        {
            get
            {
                return _parameterName;
            }
        }
        #endregion
    }

    class CStringTerminalParameter : CHandleTerminalParameter
    {
        #region Static Fields

        /// <summary>
        /// Registers the C type for string terminals in the shared type-to-string map when the
        /// class is first used; ParameterTypeString reads that entry.
        /// </summary>
        static CStringTerminalParameter()
        {
            _typeToStrMap[ValriTorKind.String] = "LStrHandle";
        }

        #endregion

        #region Constants

        internal const string GetCStr = "GetCStr";

        #endregion

        private readonly string _parameterName;

        #region Constructors

        public CStringTerminalParameter(VariableInfo info) : this(info.Name, info.DataType, info.Direction)
        {
        }

        public CStringTerminalParameter(string name, ValriTor type, Direction direction) : base(name, type, direction)
        {
            // The entry-point parameter is the terminal name with the string parameter prefix,
            // while user code sees the plain name as a char pointer.
            _parameterName = ToParameterName(VariableName);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Shared with other code that needs the handle name for a variable, e.g. the prefix builds
        /// the error argument for helper initialization through the base class's version.
        /// </summary>
        internal static string ToParameterName(string variableName)
        {
            return SourceCodeGenHelper.CNodeStringTerminalParameterPrefix + variableName;
        }

        #endregion

        #region Code Templates

        /// <summary>
        /// Outputs start as a null pointer; any other direction gets a converted C string from the
        /// handle, and a null result sets the allocation error code and status 1.
        /// </summary>
        public override string ParameterInitialization
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Ouput buffers are handled later in the generation so at this point all we need to do is assign
                // them to zero (to ensure we detect if a library has a bug in it and doesn't initialize the output)
                sb.AppendFormat(CultureInfo.InvariantCulture,
                    @"
    // Initialize {0}
    char * const {0} = ", VariableName);
                if (ParameterDirection == ParameterDirections.Output)
                {
                    sb.Append("0;\n");
                }
                else
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}({2});",
                        SourceCodeGenHelper.CNodePrivateIdentifierPrefix, GetCStr, ParameterName);
                    sb.AppendFormat(CultureInfo.InvariantCulture, @"
    if (!{0}) {{
        {1} = {2};
        {3} = 1;
    }}
", VariableName, SourceCodeGenHelper.ErrorCodeVariableName, CError.GetCIdentifier(CErrorEnum.CouldNotAllocateMemory),
                        SourceCodeGenHelper.ErrorStatusVariableName);
                }
                return sb.ToString();
            }
        }

        public override string ParameterTypeString
        {
            get
            {
                // Read from the shared map entry set by the static constructor.
                return CStringTerminalParameter._typeToStrMap[ValriTorKind.String];
            }
        }

        public override string VariableTypeString
        {
            get
            {
                return "char *";
            }
        }

        public override string ParameterName
        {
            get
            {
                return _parameterName;
            }
        }

        /// <summary>
        /// Releases the user's char pointer after the base cleanup, which is empty for handle
        /// parameters.
        /// </summary>
        public override string ParameterCleanup
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(CultureInfo.InvariantCulture,
                    @"
    {0}({1});
",
                    SourceCodeGenHelper.CNodeFreeUserProtection,
                    VariableName);
                return base.ParameterCleanup + sb.ToString();
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
