using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Reads a native method type: the function type of a call into a shared library, which carries the library,
    /// calling convention, thread and callbacks of the call as attributes (see <see cref="NativeMethodTypeBuilder"/>).
    /// </summary>
    public static class NativeMethodType
    {
        /// <summary>The attribute that marks a function type as a native method (its value: the library path).</summary>
        public const string LibraryPathAttributeName = "NativeMethod.LibraryPath";

        /// <summary>The attribute holding whether the library path is wired on the diagram.</summary>
        public const string SpecifyPathOnDiagramAttributeName = "NativeMethod.SpecifyPathOnDiagram";

        /// <summary>The attribute holding the calling convention.</summary>
        public const string CallingConventionAttributeName = "NativeMethod.CallingConvention";

        /// <summary>The attribute holding the thread the call must run on.</summary>
        public const string ThreadingRestrictionAttributeName = "NativeMethod.ThreadingRestriction";

        /// <summary>The attribute holding the name of the library function called when the call is aborted.</summary>
        public const string AbortCallbackAttributeName = "NativeMethod.AbortCallback";

        /// <summary>The attribute holding the name of the library function called when the call is reserved.</summary>
        public const string ReserveCallbackAttributeName = "NativeMethod.ReserveCallback";

        /// <summary>The attribute holding the name of the library function called when the call is unreserved.</summary>
        public const string UnreserveCallbackAttributeName = "NativeMethod.UnreserveCallback";

        /// <summary>The attribute of how the call checks for errors.</summary>
        public const string ErrorCheckingLevelAttributeName = "NativeMethod.ErrorCheckingLevel";

        /// <summary>The attribute of how the call encodes its strings.</summary>
        public const string StringEncodingAttributeName = "NativeMethod.StringEncoding";

        /// <summary>Indicates whether the type is a native method type.</summary>
        public static bool IsNativeMethodType(ValriTor type) =>
            !type.IsUnset() && type.IsFunction() && type.TryGetAttributeValue(LibraryPathAttributeName).HasValue;

        /// <summary>
        /// Indicates whether the method is in the application's own library: its library name is exactly the one the
        /// native calls into the runtime engine are built with (case-sensitive), which the DFIR serializer leaves
        /// unresolved; such a function is looked up among the loaded runtime's exports.
        /// </summary>
        public static bool IsAppLibraryMethod(ValriTor type) =>
            IsNativeMethodType(type) && GetLibraryPathWithWildcardsResolved(type) == "LabVIEW";

        /// <summary>Gets the path (or name) of the library the method is in, as written.</summary>
        /// <summary>
        /// The name a call of the native method is compiled under (351's UDR property node decomposition and registration
        /// builder name their calls so): the method's name, with no component, URL, content id or version, as 260's
        /// JSMethodType names its calls.
        /// </summary>
        public static NationalInstruments.Linking.ExtendedQualifiedName GetExtendedQualifiedName(this ValriTor methodType)
        {
            return NationalInstruments.Linking.ExtendedQualifiedName.CreateName(new NationalInstruments.Core.QualifiedName(methodType.GetName()),
                NationalInstruments.Linking.ExtendedQualifiedName.NoComponent, string.Empty, NationalInstruments.Core.ContentId.EmptyId, string.Empty);
        }

        public static string GetLibraryPath(this ValriTor nativeMethod) => GetString(nativeMethod, LibraryPathAttributeName);

        /// <summary>Gets the library path with its wildcards resolved (see <see cref="GetLibraryPathWithWildcardsResolved(string)"/>).</summary>
        public static string GetLibraryPathWithWildcardsResolved(ValriTor nativeMethod) => GetLibraryPathWithWildcardsResolved(GetLibraryPath(nativeMethod));

        /// <summary>
        /// Resolves the wildcards of a library path: an extension ".*" becomes the shared-library extension of the
        /// platform (".dll"), then a '*' in the name becomes the bitness of the process ("32" or "64").
        /// </summary>
        public static string GetLibraryPathWithWildcardsResolved(string libraryPath)
        {
            if (string.IsNullOrEmpty(libraryPath))
            {
                return libraryPath ?? string.Empty;
            }
            var path = libraryPath.EndsWith(".*", StringComparison.Ordinal)
                ? libraryPath.Substring(0, libraryPath.Length - 2) + ".dll"
                : libraryPath;
            return path.Replace("*", Environment.Is64BitProcess ? "64" : "32");
        }

        /// <summary>The attribute of whether the library is embedded in the built package.</summary>
        public const string IsEmbeddedLibraryAttributeName = "NativeMethod.IsEmbeddedLibrary";

        /// <summary>Gets whether the method's library is embedded in the built package (false when none is given).</summary>
        public static bool GetIsEmbeddedLibrary(this ValriTor nativeMethod) =>
            !nativeMethod.IsUnset() && nativeMethod.TryGetAttributeValue(IsEmbeddedLibraryAttributeName)?.Value is bool embedded && embedded;

        /// <summary>Gets whether the library path is wired on the diagram (a terminal of the call) instead of fixed in the type.</summary>
        public static bool GetSpecifyPathOnDiagram(this ValriTor nativeMethod) =>
            nativeMethod.TryGetAttributeValue(SpecifyPathOnDiagramAttributeName)?.Value is bool specify && specify;

        /// <summary>Gets the calling convention of the call (<see cref="CallingConvention.Cdecl"/> when none is given).</summary>
        public static CallingConvention GetNativeCallingConvention(this ValriTor nativeMethod) =>
            nativeMethod.TryGetAttributeValue(CallingConventionAttributeName)?.Value is CallingConvention convention ? convention : CallingConvention.Cdecl;

        /// <summary>Gets the thread the call must run on (<see cref="NativeMethodThreadingRestriction.ApplicationMainThread"/> when none is given).</summary>
        public static NativeMethodThreadingRestriction GetThreadingRestriction(this ValriTor nativeMethod) =>
            nativeMethod.TryGetAttributeValue(ThreadingRestrictionAttributeName)?.Value is NativeMethodThreadingRestriction restriction
                ? restriction
                : NativeMethodThreadingRestriction.ApplicationMainThread;

        /// <summary>Gets the name of the library function called when the call is aborted, or an empty string.</summary>
        public static string GetAbortCallbackMethodName(this ValriTor nativeMethod) => GetString(nativeMethod, AbortCallbackAttributeName);

        /// <summary>Gets the name of the library function called when the call is reserved, or an empty string.</summary>
        public static string GetReserveCallbackMethodName(this ValriTor nativeMethod) => GetString(nativeMethod, ReserveCallbackAttributeName);

        /// <summary>Gets the name of the library function called when the call is unreserved, or an empty string.</summary>
        public static string GetUnreserveCallbackMethodName(this ValriTor nativeMethod) => GetString(nativeMethod, UnreserveCallbackAttributeName);

        /// <summary>Gets how the call checks for errors (<see cref="NativeMethodErrorCheckingLevel.Default"/> when none is given).</summary>
        public static NativeMethodErrorCheckingLevel GetErrorCheckingLevel(this ValriTor nativeMethod) =>
            !nativeMethod.IsUnset() && nativeMethod.TryGetAttributeValue(ErrorCheckingLevelAttributeName)?.Value is NativeMethodErrorCheckingLevel level
                ? level
                : NativeMethodErrorCheckingLevel.Default;

        /// <summary>Gets how the call encodes its strings (<see cref="NativeMethodStringEncoding.Utf8"/> when none is given).</summary>
        public static NativeMethodStringEncoding GetStringEncoding(this ValriTor nativeMethod) =>
            !nativeMethod.IsUnset() && nativeMethod.TryGetAttributeValue(StringEncodingAttributeName)?.Value is NativeMethodStringEncoding encoding
                ? encoding
                : NativeMethodStringEncoding.Utf8;

        private static string GetString(ValriTor type, string attributeName) =>
            type.IsUnset() ? string.Empty : type.TryGetAttributeValue(attributeName)?.Value as string ?? string.Empty;
    }

    /// <summary>
    /// Builds a native method type: a function named after the library function, with its parameters and return
    /// type, attributed with the library, calling convention, thread, callbacks, error checking and string encoding of
    /// the call. Built either with the library fixed in the type or (from the function name alone) with the library
    /// path wired on the diagram.
    /// </summary>
    public class NativeMethodTypeBuilder
    {
        private readonly NIFunctionBuilder _function;

        /// <summary>Starts a native method of the function <paramref name="functionName"/> in the library <paramref name="libraryPath"/>.</summary>
        public NativeMethodTypeBuilder(string libraryPath, string functionName, CallingConvention callingConvention)
            : this(functionName, libraryPath)
        {
            NativeCallingConvention = callingConvention;
        }

        /// <summary>Starts a native method of the function <paramref name="functionName"/> whose library path is wired on
        /// the diagram.</summary>
        public NativeMethodTypeBuilder(string functionName)
            : this(functionName, string.Empty)
        {
            SpecifyPathOnDiagram = true;
        }

        /// <summary>Starts a native method of the function <paramref name="functionName"/> in the library <paramref name="libraryPath"/>
        /// (C calling convention, main thread).</summary>
        public NativeMethodTypeBuilder(string functionName, string libraryPath)
        {
            FunctionName = functionName ?? string.Empty;
            LibraryPath = libraryPath ?? string.Empty;
            NativeCallingConvention = CallingConvention.Cdecl;
            _function = SolvaNia.Factory.DefineFunction(FunctionName);
            _function.IsStatic = true;
        }

        /// <summary>Gets or sets the path (or name) of the library.</summary>
        public string LibraryPath { get; set; }

        /// <summary>Gets the name of the library function.</summary>
        public string FunctionName { get; }

        /// <summary>Gets the name of the library function (as <see cref="FunctionName"/>).</summary>
        public string MethodName => FunctionName;

        /// <summary>Gets or sets the calling convention.</summary>
        public CallingConvention NativeCallingConvention { get; set; }

        /// <summary>Gets the calling convention (as <see cref="NativeCallingConvention"/>).</summary>
        public CallingConvention CallingConvention => NativeCallingConvention;

        /// <summary>Gets or sets whether the library path is wired on the diagram.</summary>
        public bool SpecifyPathOnDiagram { get; set; }

        /// <summary>Gets or sets the thread the call must run on.</summary>
        public NativeMethodThreadingRestriction ThreadingRestriction { get; set; }

        /// <summary>Gets or sets how the call checks for errors.</summary>
        public NativeMethodErrorCheckingLevel ErrorCheckingLevel { get; set; }

        /// <summary>Gets or sets how the call encodes its strings.</summary>
        public NativeMethodStringEncoding StringEncoding { get; set; }

        /// <summary>Gets or sets whether a model of computation's compiler compiles the method (false marks it with
        /// <see cref="NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute"/>).</summary>
        public bool MocCompilable { get; set; } = true;

        /// <summary>Gets or sets the return type (void when unset).</summary>
        public ValriTor ReturnType { get; set; }

        /// <summary>Gets or sets the name of the library function called when the call is aborted.</summary>
        public string AbortCallbackMethodName { get; set; } = string.Empty;

        /// <summary>Gets or sets the name of the library function called when the call is reserved.</summary>
        public string ReserveCallbackMethodName { get; set; } = string.Empty;

        /// <summary>Gets or sets the name of the library function called when the call is unreserved.</summary>
        public string UnreserveCallbackMethodName { get; set; } = string.Empty;

        /// <summary>Gets the parameters added so far, in order.</summary>
        public IEnumerable<NIParameterBuilder> Parameters => _function.ParameterBuilders;

        /// <summary>Adds a parameter after the ones added before.</summary>
        public void AddParameter(ValriTor type, string name, NIParameterPassingRule inputRule, NIParameterPassingRule outputRule)
        {
            _function.DefineParameter(type, name, inputRule, outputRule);
        }

        /// <summary>Adds a parameter after the ones added before, which a call may wire in and out.</summary>
        public void AddParameter(ValriTor type, string name)
        {
            AddParameter(type, name, NIParameterPassingRule.Optional, NIParameterPassingRule.Optional);
        }

        /// <summary>Makes the native method type.</summary>
        public ValriTor CreateType()
        {
            _function.SetReturnType(ReturnType.IsUnset() ? SolvaNia.Void : ReturnType);
            var attributed = _function.CreateType().DefineAttributed();
            attributed.AddAttribute(NativeMethodType.LibraryPathAttributeName, LibraryPath ?? string.Empty, true);
            attributed.AddAttribute(NativeMethodType.SpecifyPathOnDiagramAttributeName, SpecifyPathOnDiagram, true);
            attributed.AddAttribute(NativeMethodType.CallingConventionAttributeName, NativeCallingConvention, true);
            attributed.AddAttribute(NativeMethodType.ThreadingRestrictionAttributeName, ThreadingRestriction, true);
            attributed.AddAttribute(NativeMethodType.AbortCallbackAttributeName, AbortCallbackMethodName ?? string.Empty, true);
            attributed.AddAttribute(NativeMethodType.ReserveCallbackAttributeName, ReserveCallbackMethodName ?? string.Empty, true);
            attributed.AddAttribute(NativeMethodType.UnreserveCallbackAttributeName, UnreserveCallbackMethodName ?? string.Empty, true);
            attributed.AddAttribute(NativeMethodType.ErrorCheckingLevelAttributeName, ErrorCheckingLevel, true);
            attributed.AddAttribute(NativeMethodType.StringEncodingAttributeName, StringEncoding, true);
            var type = attributed.CreateType();
            return MocCompilable ? type : type.AddDoesNotImplementMocCompilerAttribute();
        }

        /// <summary>Makes the native method type (as <see cref="CreateType"/>).</summary>
        public ValriTor CreateNativeMethodType() => CreateType();
    }

    /// <summary>
    /// How a native method call checks for errors.
    /// </summary>
    public enum NativeMethodErrorCheckingLevel
    {
        /// <summary>The default checks.</summary>
        Default,

        /// <summary>The most checks (of the parameters and the call).</summary>
        Maximum,

        /// <summary>No checks.</summary>
        Disabled,

        /// <summary>The parameters' checks, then the system's.</summary>
        ParamsThenSystem,

        /// <summary>The error code the native function returns.</summary>
        UseNativeErrorCode,

        // Plain values named by 133's shared-library conversion (the shared-library entry point's levels).
        Auto,
        Silent,
        OnError,
    }

    /// <summary>
    /// How a native method call encodes its strings.
    /// </summary>
    public enum NativeMethodStringEncoding
    {
        /// <summary>UTF-8.</summary>
        Utf8,

        /// <summary>UTF-8 (as <see cref="Utf8"/>).</summary>
        UTF8 = Utf8,

        /// <summary>The system's active code page.</summary>
        Acp,

        /// <summary>A given code page.</summary>
        CodePage,

        /// <summary>ANSI.</summary>
        Ansi,
    }
}
