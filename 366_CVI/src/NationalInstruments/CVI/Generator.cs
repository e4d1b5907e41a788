/*
 * Turns the public types of a loaded .NET assembly into C wrapper source and header text, and also
 * supports a second mode that only collects the identifier names those wrappers would use. Whether
 * m_GeneratingCode is set decides which mode runs: when it is true, ProcessAssembly and
 * ProcessType feed reflected members to the CreateFunction overloads, and each builds a Function
 * object whose declaration and definition are appended to the StringBuilder buffers; when it is
 * false, the same walk builds Identifier objects kept in m_Identifiers. GetCTypeName maps each
 * .NET type to a C type name and registers non-primitive types both as external references and as
 * custom data types on the CVI function tree. Reset must run after each pass because it empties
 * every buffer and table and releases the CVI application object.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;


namespace NationalInstruments.CVI
{
    internal partial class Generator
    {
        #region Private Variables

        /// <summary>
        /// LoadInstrument result that Reset treats as a user cancellation: it makes Reset return
        /// false instead of passing the code to Module1.CheckCVI.
        /// </summary>
        private const int UserCancelledError = -2147221480;

        /// <summary>
        /// Assembly being processed; ProcessAssembly throws ApplicationException while it is null,
        /// and types from any other assembly count as external in RegisterType.
        /// </summary>
        private Assembly m_CurrentAssembly = null;
        /// <summary>
        /// Absolute source path, or null when the constructor got a null path; Reset derives the
        /// .fp path from it by changing the extension.
        /// </summary>
        private string m_srcFilePath = null;
        private string m_hdrFilePath = null;

        /// <summary>
        /// Output buffers for separate sections of the generated text; all are replaced with empty
        /// builders by Reset.
        /// </summary>
        private StringBuilder m_HandleDefinitions;
        private StringBuilder m_CallbackTypeDefinitions;
        private StringBuilder m_EnumDefinitions;
        private StringBuilder m_FunctionDeclarations;
        private StringBuilder m_FunctionDefinitions;
        private StringBuilder m_ForwardDeclarations;
        private StringBuilder m_InternalFunctions;
        /// <summary>
        /// Maps each external Type to the C type name it was first registered under, so later
        /// references to it are not registered again.
        /// </summary>
        private Hashtable m_ReferencedExternalTypes;
        /// <summary>
        /// Maps an enum Type to the name of its boxing function; GetEnumCreationFunction treats a
        /// missing entry differently from an empty-string entry.
        /// </summary>
        private Hashtable m_EnumCreationFunctions;
        /// <summary>
        /// Every function name handed out so far, used by GetUniqueNameForFunction to add numeric
        /// suffixes.
        /// </summary>
        private StringCollection m_FunctionNames;
        /// <summary>
        /// Distinct assemblies that supplied at least one external type.
        /// </summary>
        private ArrayList m_ReferencedAssemblies;
        /// <summary>
        /// CVI application object through which function-tree and custom-data-type calls are made;
        /// Reset releases it and sets it to null.
        /// </summary>
        private NationalInstruments.CVI.Interop._Application m_CVI = null;
        /// <summary>
        /// Handle of the function tree that RegisterFPType adds types to; zero means no tree, and
        /// Reset discards a nonzero one.
        /// </summary>
        private Int32 m_FPTreeId = 0;
        private Int32 m_FPReturnValueParameterId;
        private Int32 m_FPExceptionParameterId;
        /// <summary>
        /// Names already passed to FPGenAddCustomDataType, so each type is added to the tree only
        /// once.
        /// </summary>
        private StringCollection m_FPTypes;
        private XmlDocument m_HelpDocument = null;
        /// <summary>
        /// Free-form messages collected during a pass, one per line, such as reflection failures.
        /// </summary>
        private StringBuilder m_OtherMessageBuilder;

        /// <summary>
        /// Names of classes and functions left out of the function panel, and of enums that were
        /// coerced, gathered one per line by the Report methods.
        /// </summary>
        private StringBuilder m_ExcludedFPClassesBuilder;
        private StringBuilder m_ExcludedFPsBuilder;
        private StringBuilder m_CoercedEnumsBuilder;

        /// <summary>
        /// Names of helper functions and macros used in the generated C text.
        /// </summary>
        public static string DisposeScalarFunction = "_CDotNetGenDisposeScalar";

        public static string DisposeArrayFunction =  "_CDotNetGenDisposeArray";

        public static string MakeQualifiedTypeNameFunction = "CDotNetMakeQualifiedTypeName";

        public static string MakeClosedTypeNameFunction = "CDotNetMakeClosedGenericTypeName";

        public static string XMLNodeQueryFormatString = "/doc/members/member[@name = '{0}:{1}']";

        /// <summary>
        /// The core library assembly, the one that defines string; types from it never get an
        /// assembly-qualified name.
        /// </summary>
        private static Assembly m_RuntimeAssembly = null;
        /// <summary>
        /// Flags computed once in the static constructor and shared by all instances.
        /// </summary>
        private static bool m_ClrVersion1;
        private static bool m_Pre81CVI;
        private static bool m_Pre85CVI;

        /// <summary>
        /// Selects the mode of a pass: true writes C text, false only gathers Identifier objects.
        /// Several methods throw ApplicationException when called in the wrong mode.
        /// </summary>
        private bool m_GeneratingCode = false;

        // Maps type qualification names (i.e. Namespace1/Classs1/Class2) to identifiers
        private Hashtable m_Identifiers = new Hashtable();        

        // Flags indicating whether a function to release strings and other loaned out
        // memory is needed in the C source file.
        private bool m_DisposeScalar = false;
        private bool m_DisposeArray = false;

        // Flags indicating whether the custom data type definition was in the .srcx file
        private bool m_InsertedFP = false;

        // Disables use of custom data type editor
        private bool m_StopFPGeneration = false;

        // It is needed to include nilib2dotNetUtility.h in the generated .h file.
        private bool m_IncludeUtilityHeader = false;

        // List of classes that are inheritors of the class passed into GenerateCode.
        private StringCollection m_FilteredTypes = null;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Runs once per process. Both CVI flags stay false unless the host executable is cvi.exe
        /// (compared without regard to case), so a different host is treated as a current version.
        /// </summary>
        static Generator()
        {
            m_RuntimeAssembly = typeof(string).Assembly;
            m_ClrVersion1 = IsCLRVersion1(m_RuntimeAssembly);
            m_Pre81CVI = false;
            m_Pre85CVI = false;

            Process process = Process.GetCurrentProcess();
            // The version check uses only the host module's file major and minor parts.
            if (String.Compare(process.MainModule.ModuleName, "cvi.exe", true) == 0)
            {
                FileVersionInfo fileVersionInfo = process.MainModule.FileVersionInfo;
                // For example, file version 8.2 gives Pre81 false and Pre85 true, 8.5 makes both
                // false, and any 7.x makes both true.
                m_Pre81CVI = fileVersionInfo.FileMajorPart < 8 || (fileVersionInfo.FileMajorPart == 8 && fileVersionInfo.FileMinorPart < 1);
                m_Pre85CVI = fileVersionInfo.FileMajorPart < 8 || (fileVersionInfo.FileMajorPart == 8 && fileVersionInfo.FileMinorPart < 5);
            }
        }

        /// <summary>
        /// Paths are made absolute only when both are supplied; if either is null, both stay null.
        /// </summary>
        public Generator(string srcFilePath, string hdrFilePath)
        {
            if (srcFilePath != null && hdrFilePath != null)
            {
                this.m_srcFilePath = Path.GetFullPath(srcFilePath);
                this.m_hdrFilePath = Path.GetFullPath(hdrFilePath);
            }

            m_HandleDefinitions = new StringBuilder();
            m_EnumDefinitions = new StringBuilder();
            m_CallbackTypeDefinitions = new StringBuilder();
            m_FunctionDeclarations = new StringBuilder();
            m_FunctionDefinitions = new StringBuilder();
            m_ForwardDeclarations = new StringBuilder();
            m_InternalFunctions = new StringBuilder();
            m_ExcludedFPClassesBuilder = new StringBuilder();
            m_ExcludedFPsBuilder = new StringBuilder();
            m_CoercedEnumsBuilder = new StringBuilder();
            m_OtherMessageBuilder = new StringBuilder();
            m_ReferencedExternalTypes = new Hashtable();
            m_EnumCreationFunctions = new Hashtable();
            m_FunctionNames = new StringCollection();
            m_ReferencedAssemblies = new ArrayList();
            m_FPTypes = new StringCollection();
            m_HelpDocument = null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Forwards to the seven-argument overload and passes null in its fifth position.
        /// </summary>
        public string GenerateCode(Assembly assembly, [MarshalAs(UnmanagedType.U1)] bool addToProject, StringCollection oldIdentifiers, StringCollection newIdentifiers, StringCollection referencedAssemblies, StringCollection referencedModules)
        {
            return GenerateCode(assembly, addToProject, oldIdentifiers, newIdentifiers, null, referencedAssemblies, referencedModules);
        }

        /// <summary>
        /// Walks the current assembly once. In code mode, it first writes the assembly initialize
        /// and close functions under a shared heading to both the declarations and definitions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ProcessAssembly()
        {
            if (m_CurrentAssembly == null)
                throw new ApplicationException();
            
            // The heading and the blank line that follows are written to both buffers so that the
            // header and the source stay in the same order.
            if (m_GeneratingCode)
            {
                string comment = "// Global Functions\r\n";
                m_FunctionDeclarations.Append(comment);
                m_FunctionDefinitions.Append(comment);

                // Initialize comes before close; a FunctionNotSupportedException from either is
                // swallowed, and the heading is still written.
                this.CreateFunction(true);
                this.CreateFunction(false);

                m_FunctionDeclarations.Append("\r\n");
                m_FunctionDefinitions.Append("\r\n");
            }

            // GetTypes can throw if a type cannot be loaded, and nothing here catches that.
            Type[] types = m_CurrentAssembly.GetTypes();            
            for (int index = 0; index < types.Length; index++)
            {
                Type type = types[index];                
                // Type.IsPublic is false for nested types, so this loop reaches only public
                // top-level types; nested ones have to come in through ProcessType.
                if (!Module1.IsTypeConvertible(type) && type.IsPublic &&
                    (type.IsClass || type.IsInterface || type.IsValueType))
                {
                    ProcessType(type, false);
                }                   
            }
            
            return true;
        }

        /// <summary>
        /// Shorthand for the three-argument ProcessType with no parent identifier.
        /// </summary>
        private void ProcessType(Type type, [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            ProcessType(type, excludeFP, null);
        }

        /// <summary>
        /// Emits wrappers, or only gathers names, for the methods of every interface that the type
        /// implements, using the implementing type as the owner.
        /// </summary>
        private void ProcessParentInterfaces(Type type, [MarshalAs(UnmanagedType.U1)] bool excludeFP, Identifier parentInterface)
        {
            // Once function-panel generation has been stopped, every later function is excluded
            // from it, whatever the caller passed.
            if (m_StopFPGeneration)
                excludeFP = true;

            Type[] interfaces = null;
            string typeFullName = Module1.GetTypeFullName(type);
            try
            {
                // If the interface list cannot be read, the whole type is skipped. In code mode, a
                // NOTE comment naming the type and the error goes into both output buffers, and
                // the message is also recorded.
                interfaces = type.GetInterfaces();
            }
            catch (Exception e)
            {
                if (m_GeneratingCode)
                {
                    ReportOtherMessage(string.Format("{0}:\r\n{1}", typeFullName, e.Message));
                    string message = string.Format("// NOTE - Could not generate wrapper for {0}: {1}\r\n", 
                        typeFullName, e.Message);
                    this.m_FunctionDeclarations.Append(message);
                    this.m_FunctionDefinitions.Append(message);
                }
                // Returning here means no interface methods are processed for this type.
                return;
            }
    
            int numInterfaces = interfaces.Length;
            BindingFlags methodFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;               
 
            for (int i = 0; i < numInterfaces; i++)
            {
                // Before CVI 8.1, generic interfaces and generic methods are skipped silently,
                // with no message.
                if (m_Pre81CVI && Module1.IsGeneric(interfaces[i]))
                    continue;

                MethodInfo[] definedMethods = null;
                try
                {
                    // Public instance and static methods; a failure on one interface skips only
                    // that interface.
                    definedMethods = interfaces[i].GetMethods(methodFlags);
                }
                catch (Exception e)
                {
                    if (m_GeneratingCode)
                    {
                        string interfaceName = Module1.GetTypeFullName(interfaces[i]);
                        ReportOtherMessage(string.Format("{0}:\r\n{1}", interfaceName, e.Message));
                        string message = string.Format("// NOTE - Could not generate wrapper for {0}: {1}\r\n", 
                            interfaceName, e.Message);
                        this.m_FunctionDeclarations.Append(message);
                        this.m_FunctionDefinitions.Append(message);
                    }
                    continue;
                }

                foreach (MethodInfo method in definedMethods)
                {
                    if (m_Pre81CVI && Module1.IsGeneric(method))
                        continue;

                    // In name-gathering mode, each method becomes an Identifier under
                    // parentInterface, with generic markers replaced in its name; the new object
                    // is not kept here.
                    if (!m_GeneratingCode)
                        new Identifier(Module1.ReplaceGenericMarkers(method.Name), parentInterface, true);
                    else
                        CreateFunction(method, type, excludeFP);
                }
            }
        }

        // This is a utility function which defines a handle to an object type.
        private void DefineHandleTypedef(string typeName)
        {
            // Don't need to define object void *. It's a comm api datatype.
            if (typeName != "CDotNetHandle")
            {
                // For example, the name Widget produces "typedef struct __Widget * Widget;", an
                // opaque handle type that is distinct for each wrapped class.
                m_HandleDefinitions.AppendFormat("typedef struct __{0} * {0};\r\n", typeName);
            }
        }

        // Resets the code generator to a proper initial state and releases the
        // associated buffers and variables.
        [return: MarshalAs(UnmanagedType.U1)]
        private bool Reset([MarshalAs(UnmanagedType.U1)] bool done, [MarshalAs(UnmanagedType.U1)] bool addToProject)
        {
            // Returns the generator to its empty state so a fresh pass can start. m_InsertedFP and
            // m_GeneratingCode are not changed here.
            m_CurrentAssembly = null;
            m_HandleDefinitions = new StringBuilder();
            m_EnumDefinitions = new StringBuilder();
            m_CallbackTypeDefinitions = new StringBuilder();
            m_FunctionDeclarations = new StringBuilder();
            m_FunctionDefinitions = new StringBuilder();
            m_ForwardDeclarations = new StringBuilder();
            m_InternalFunctions = new StringBuilder();
            m_ExcludedFPClassesBuilder = new StringBuilder();
            m_ExcludedFPsBuilder = new StringBuilder();
            m_CoercedEnumsBuilder = new StringBuilder();
            m_OtherMessageBuilder = new StringBuilder();
            m_DisposeScalar = false;
            m_DisposeArray = false;
            m_StopFPGeneration = false;
            m_IncludeUtilityHeader = false;
            m_FilteredTypes = null;
            m_ReferencedExternalTypes.Clear();
            m_EnumCreationFunctions.Clear();
            m_FunctionNames.Clear();
            m_ReferencedAssemblies.Clear();
            m_FPTypes.Clear();
            m_Identifiers.Clear();
            // Stays true unless LoadInstrument reports UserCancelledError; any other failure code
            // goes to Module1.CheckCVI instead.
            bool runtimeSuccess = true;

            if (m_CVI != null)
            {
                // The two parameter controls are discarded before the function tree, and each id
                // is zeroed so that a second Reset makes no second discard call.
                if (m_FPReturnValueParameterId != 0)
                {
                    Module1.CheckCVI(m_CVI.FPGenDiscardParamCtrl(m_FPReturnValueParameterId));
                    m_FPReturnValueParameterId = 0;
                }

                if (m_FPExceptionParameterId != 0)
                {
                    Module1.CheckCVI(m_CVI.FPGenDiscardParamCtrl(m_FPExceptionParameterId));
                    m_FPExceptionParameterId = 0;
                }

                if (m_FPTreeId != 0)
                {
                    // done is passed as 1 or 0 as the tree's remove argument.
                    int remove = done == true ? 1 : 0;
                    Module1.CheckCVI(m_CVI.FPGenDiscardFunctionTree(m_FPTreeId, remove));
                    m_FPTreeId = 0;
                }

                // On a finished pass, the .fp file beside the source file (same name, .fp
                // extension) is optionally added to the project and then loaded.
                if (done)
                {
                    string fpPath;
                    fpPath = Path.ChangeExtension(m_srcFilePath, ".fp");

                    if (addToProject)
                    {
                        Module1.CheckCVI(m_CVI.AddFileToProject(fpPath));
                    }

                    // The load result is checked by hand instead of going straight to CheckCVI, so
                    // a user cancel becomes a false return value and not an error.
                    int error = m_CVI.LoadInstrument(fpPath);
                    if (error == UserCancelledError)
                    {
                        runtimeSuccess = false;
                    }
                    else
                    {
                        Module1.CheckCVI(error);
                    }
                }

                // Releases the COM reference when m_CVI is a runtime-callable wrapper, and then
                // drops the field either way.
                if (Marshal.IsComObject(m_CVI))
                    Marshal.ReleaseComObject(m_CVI);

                m_CVI = null;
            }
            
            m_HelpDocument = null;
            
            return runtimeSuccess;
        }
        
        /// <summary>
        /// Registers the built-in C types and the two handle types, and their pointer and array
        /// forms, so that they can be used on the function tree.
        /// </summary>
        private void RegisterStandardFPTypes() 
        {
            RegisterFPType("int", true);
            RegisterFPType("unsigned int", true);
            RegisterFPType("short", true);
            RegisterFPType("unsigned short", true);
            RegisterFPType("char", true);
            RegisterFPType("unsigned char", true);
            RegisterFPType("__int64", true);
            RegisterFPType("unsigned __int64", true);
            RegisterFPType("float", true);
            RegisterFPType("double", true);
            RegisterFPType("char *", true);
            RegisterFPType("void *", true);
            RegisterFPType("CDotNetHandle", true);
            RegisterFPType("CDotNetAssemblyHandle", true);
            RegisterFPType("size_t", true);
            RegisterFPType("ssize_t", true);
        }

        // This creates the assembly initialization or close function in the source file
        private void CreateFunction([MarshalAs(UnmanagedType.U1)] bool initAssembly)
        {
            // Function is constructed with the flag choosing the initialize or the close function;
            // if it is not supported, nothing is written.
            try
            {
                Function function = new Function(this, initAssembly);
                m_FunctionDeclarations.Append(function.GetDeclaration());
                m_FunctionDefinitions.Append(function.GetDefinition());
            }
            catch (FunctionNotSupportedException)
            {
            }
        }

        // This creates the function to create an enum for boxing
        private string CreateFunction(Type type)
        {
            // Boxing helpers for enums go to the forward declarations and internal functions, not
            // to the public declarations, and are cached in m_EnumCreationFunctions by type.
            try
            {
                Function function = new Function(this, type);
                m_ForwardDeclarations.Append(function.GetDeclaration());
                m_InternalFunctions.Append(function.GetDefinition());                                
                string functionName = function.GetName();
                // Once cached, later GetEnumCreationFunction calls return this name without
                // building the function again.
                m_EnumCreationFunctions[type] = functionName;
                return functionName;
            }
            catch (FunctionNotSupportedException)
            {
                // No cache entry is written on failure, so a later request tries again and the
                // caller gets null.
                return null;
            }
        }

        /// <summary>
        /// The wrappers for fields, properties, methods and constructors all follow the same
        /// pattern: apply the stop flag, build a Function, and append its declaration and
        /// definition, or write nothing if FunctionNotSupportedException is raised.
        /// </summary>
        private void CreateFunction(FieldInfo field, [MarshalAs(UnmanagedType.U1)] bool setAccessor, [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            if (m_StopFPGeneration)
                excludeFP = true;

            try
            {
                Function function = new Function(this, field, setAccessor, excludeFP);
                m_FunctionDeclarations.Append(function.GetDeclaration());
                m_FunctionDefinitions.Append(function.GetDefinition());
            }
            catch (FunctionNotSupportedException)
            {
            }
        }

        /// <summary>
        /// Property accessor wrapper for a given owning type, which lets an inherited property be
        /// wrapped for the type being processed.
        /// </summary>
        private void CreateFunction(PropertyInfo property, [MarshalAs(UnmanagedType.U1)] bool setAccessor, Type owningType, [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            if (m_StopFPGeneration)
                excludeFP = true;

            try
            {
                Function function = new Function(this, property, setAccessor, owningType, excludeFP);
                m_FunctionDeclarations.Append(function.GetDeclaration());
                m_FunctionDefinitions.Append(function.GetDefinition());
            }
            catch (FunctionNotSupportedException)
            {
            }
        }

        private void CreateFunction(PropertyInfo property, [MarshalAs(UnmanagedType.U1)] bool setAccessor, [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            if (m_StopFPGeneration)
                excludeFP = true;

            try
            {
                Function function = new Function(this, property, setAccessor, excludeFP);
                m_FunctionDeclarations.Append(function.GetDeclaration());
                m_FunctionDefinitions.Append(function.GetDefinition());
            }
            catch (FunctionNotSupportedException)
            {
            }
        }

        /// <summary>
        /// Method wrapper for an explicit owning type; ProcessParentInterfaces uses it to attach
        /// interface methods to the implementing type.
        /// </summary>
        private void CreateFunction(MethodInfo method, Type owningType, [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            if (m_StopFPGeneration)
                excludeFP = true;

            try
            {
                Function function = new Function(this, method, owningType, excludeFP);
                m_FunctionDeclarations.Append(function.GetDeclaration());
                m_FunctionDefinitions.Append(function.GetDefinition());
            }
            catch (FunctionNotSupportedException)
            {
            }
        }

        private void CreateFunction(MethodInfo method, [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            if (m_StopFPGeneration)
                excludeFP = true;

            try
            {
                Function function = new Function(this, method, excludeFP);
                m_FunctionDeclarations.Append(function.GetDeclaration());
                m_FunctionDefinitions.Append(function.GetDefinition());
            }
            catch (FunctionNotSupportedException)
            {
            }
        }

        /// <summary>
        /// Builds a constructor wrapper. For a delegate type it also writes, first, a callback
        /// typedef and the callback function that the constructor refers to.
        /// </summary>
        private void CreateFunction(Type type, ParameterInfo[] parameters, [MarshalAs(UnmanagedType.U1)] bool excludeFP, [MarshalAs(UnmanagedType.U1)] bool isDelegate)
        {
            if (m_StopFPGeneration)
                excludeFP = true;

            try
            {
                string functionName = null;
                string callbackSignature = null;

                // The callback name is the type's function name with the "_Callback" suffix; both
                // the typedef name and the constructor wrapper are derived from it.
                if (isDelegate)
                {
                    functionName = GetFunctionName(type, "_Callback");
                    Function function = new Function(this, type, functionName);
                    string functionArgs = function.GetCallbackSignature();
                    m_CallbackTypeDefinitions.AppendFormat("typedef int (CVICALLBACK * {0}){1}",
                        Module1.GetDelegateCallbackTypeName(functionName), functionArgs);
                    // The argument list from GetCallbackSignature has "\r\n\t\t" line breaks;
                    // replacing them with spaces gives a one-line prototype named Callback that is
                    // passed on to the constructor wrapper.
                    callbackSignature = String.Format("int CVICALLBACK {0}{1}", "Callback", functionArgs.Replace("\r\n\t\t", " "));
                    // The callback definition is appended before the constructor definition, so it
                    // appears first in the source buffer.
                    m_FunctionDefinitions.Append(function.GetDefinition());
                }

                // For a non-delegate, functionName and callbackSignature are still null here.
                Function result = new Function(this, type, parameters, excludeFP, functionName, callbackSignature);
                m_FunctionDeclarations.Append(result.GetDeclaration());
                m_FunctionDefinitions.Append(result.GetDefinition());
            }
            catch (FunctionNotSupportedException)
            {
            }
        }

        /// <summary>
        /// Constructor wrapper for types that are not delegates.
        /// </summary>
        private void CreateFunction(Type type, ParameterInfo[] parameters, [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            if (m_StopFPGeneration)
                excludeFP = true;

            CreateFunction(type, parameters, excludeFP, false);
        }

        /// <summary>
        /// Gives the same "_Callback" name that CreateFunction uses, so other code can refer to the
        /// generated callback.
        /// </summary>
        private string GetDelegateCallbackName(Type type)
        {
            return GetFunctionName(type, "_Callback");
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// Name-gathering pass: it fills strings and numChildren through Module1.ProcessIdentifier,
        /// with the assembly's initialize and close names first and then each top-level entry of
        /// m_Identifiers, in the hashtable's enumeration order.
        /// </summary>
        public void GetIdentifiers(Assembly assembly, StringCollection strings, ArrayList numChildren)
        {
            m_CurrentAssembly = assembly;
            m_Identifiers.Clear();
        
            try 
            {            
                this.ProcessAssembly();
                Module1.ProcessIdentifier(new Identifier(Module1.GetInitializeAssemblyFunctionName(m_CurrentAssembly), null, false),
                    strings, numChildren);
                Module1.ProcessIdentifier(new Identifier(Module1.GetCloseAssemblyFunctionName(m_CurrentAssembly), null, false), strings, numChildren);

                // Only the values stored directly in m_Identifiers are passed here; any child
                // Identifiers are reached through them.
                for (IEnumerator enumerator = m_Identifiers.Values.GetEnumerator(); enumerator.MoveNext(); )
                {
                    Module1.ProcessIdentifier(enumerator.Current as Identifier, strings, numChildren);
                }            
            }
            finally
            {
                //There are some issues that caused exceptions to be thrown during generation.
                //One solution is to reset the generator object.
                Reset(true, false);
            }
        }


        /// <summary>
        /// The four Report methods each append their text plus CRLF to their own builder, giving
        /// one entry per line.
        /// </summary>
        public void ReportExcludedFPClass(string name)
        {
            m_ExcludedFPClassesBuilder.Append(name);
            m_ExcludedFPClassesBuilder.Append("\r\n");
        }
        
        public void ReportExcludedFP(string name)
        {
            m_ExcludedFPsBuilder.Append(name);
            m_ExcludedFPsBuilder.Append("\r\n");
        }

        public void ReportCoercedEnum(string name)
        {
            m_CoercedEnumsBuilder.Append(name);
            m_CoercedEnumsBuilder.Append("\r\n");
        }

        public void ReportOtherMessage(string message)
        {
            m_OtherMessageBuilder.Append(message);
            m_OtherMessageBuilder.Append("\r\n");
        }

        /// <summary>
        /// Constructor wrappers are named from the type with a "_Create" suffix.
        /// </summary>
        public string GetConstructorName(Type type)
        {
            return GetFunctionName(type, "_Create");
        }

        /// <summary>
        /// Returns the name of the boxing function for an enum, creating it on first use, or null
        /// if it cannot be created.
        /// </summary>
        public string GetEnumCreationFunction(Type enumType)
        {
            string functionName = m_EnumCreationFunctions[enumType] as string;
            // A missing entry means the enum has not been seen, so it is first processed as a type
            // and then given its boxing function.
            if (functionName == null)
            {
                ProcessType(enumType, false);
                return CreateFunction(enumType);
            }
            else if (functionName == String.Empty)
            {
                // An empty-string entry skips ProcessType and only creates the function.
                return CreateFunction(enumType);
            }
            else
            {
                return functionName;
            }
        }

        /// <summary>
        /// Records a type from outside the current assembly. The first time a type is seen, an enum
        /// is fully processed, and any other type gets a namespace Identifier in name mode or a
        /// handle typedef in code mode.
        /// </summary>
        public void RegisterType(Type type, string typeName)
        {            
            // Types from the current assembly are ignored here; they are covered by
            // ProcessAssembly.
            if (!type.Assembly.Equals(m_CurrentAssembly))
            {
                if (!m_ReferencedExternalTypes.ContainsKey(type))
                {
                    m_ReferencedExternalTypes.Add(type, typeName);
                    // Enums go through ProcessType in both modes, while other external types get
                    // only a handle or a name.
                    if (type.IsEnum)
                    {
                        ProcessType(type, false);
                    }
                    else if (!m_GeneratingCode)
                    {
                        Identifier namespaceId = GetNamespaceIdentifier(type.Namespace);
                        new Identifier(typeName, namespaceId, false);
                    }
                    else
                    {
                        DefineHandleTypedef(typeName);
                    }
                }

                // Checked on every call, not just the first, so a type already recorded still has
                // its assembly added if the list lacks it.
                if (!m_ReferencedAssemblies.Contains(type.Assembly))
                {
                    m_ReferencedAssemblies.Add(type.Assembly);
                }
            }
        }
        
        // This is where the ID for the native data type gets set.
        public unsafe string GetCTypeName(Type type, ref string typeIdString, [MarshalAs(UnmanagedType.U1)] bool getOrig, uint* typeId)
        {
            string cTypeName;
            string typeFullName;
            string strippedCTypeName;
            string typeIdOut;

            // The ByRef loop runs before the array checks, so "ref int[][]" is still recognized as
            // jagged.
            if (type.IsByRef)
            {
                // handles nested byrefs if they imagine such a thing
                do
                    type = type.GetElementType();
                while (type.IsByRef);
            }
            
            // handles jagged arrays
            bool isJaggedArray = type.IsArray && type.GetElementType().IsArray;
            
            // handles multi-dimensional arrays
            if (type.IsArray)
            {
                // Every array level is stripped, so int[] and int[,] both map to "int". Only an
                // element type that is itself an array, as in int[][], leaves isJaggedArray set.
                do
                    type = type.GetElementType();
                while (type.IsArray);
            }

            // Before CVI 8.1, open generic types raise FunctionNotSupportedException. The
            // CreateFunction wrappers swallow that exception, so a member whose Function
            // construction raises it produces no output.
            if (m_Pre81CVI)
            {
                if (Module1.IsGeneric(type, "IsGenericTypeDefinition") || Module1.IsGeneric(type, "ContainsGenericParameters"))
                {
                    // can't support generic types before CVI 8.1
                    throw new FunctionNotSupportedException();
                }
            }

            strippedCTypeName = null;
            typeFullName = Module1.GetTypeFullName(type);


            // A jagged array, or a closed generic type before 8.1, is passed as a generic object
            // handle. Each branch sets typeIdString and *typeId together.
            if (isJaggedArray || (m_Pre81CVI && Module1.IsGeneric(type, "IsGenericType")))
            {
                cTypeName = "CDotNetHandle";
                typeIdOut = "CDOTNET_OBJECT";
                *typeId = 17;
            }
            else if (type.Equals(typeof(Int32)))
            {
                cTypeName = "int";
                typeIdOut = "CDOTNET_INT32";
                *typeId = 6;
            }
            else if (type.Equals(typeof(String)))
            {
                cTypeName = "char *";
                typeIdOut = "CDOTNET_STRING";
                *typeId = 1;
            }
            else if (type.Equals(typeof(Double)))
            {
                cTypeName = "double";
                typeIdOut = "CDOTNET_DOUBLE";
                *typeId = 12;
            }
            else if (type.Equals(typeof(Boolean)))
            {
                cTypeName = "int";
                typeIdOut = "CDOTNET_BOOLEAN";
                *typeId = 2;
            }
            else if (type.Equals(typeof(Int16)))
            {
                cTypeName = "short";
                typeIdOut = "CDOTNET_INT16";
                *typeId = 5;
            }
            else if (type.Equals(typeof(Byte)))
            {
                cTypeName = "unsigned char";
                typeIdOut = "CDOTNET_BYTE";
                *typeId = 3;
            }          
            else if (type.Equals(typeof(Int64)))
            {
                cTypeName = "__int64";
                typeIdOut = "CDOTNET_INT64";
                *typeId = 7;
            }
            else if (type.Equals(typeof(Single)))
            {
                cTypeName = "float";
                typeIdOut = "CDOTNET_SINGLE";
                *typeId = 11;
            }
            else if (type.Equals(typeof(UInt32)))
            {
                cTypeName = "unsigned int";
                typeIdOut = "CDOTNET_UINT32";
                *typeId = 9;
            }
            else if (type.Equals(typeof(UInt16)))
            {
                cTypeName = "unsigned short";
                typeIdOut = "CDOTNET_UINT16";
                *typeId = 8;
            }
            else if (type.Equals(typeof(SByte)))
            {
                cTypeName = "char";
                typeIdOut = "CDOTNET_SBYTE";
                *typeId = 4;
            }
            else if (type.Equals(typeof(UInt64)))
            {
                cTypeName = "unsigned __int64";
                typeIdOut = "CDOTNET_UINT64";
                *typeId = 10;
            }
            else if (type.Equals(typeof(System.Decimal)))
            {
                cTypeName = "double";
                typeIdOut = "CDOTNET_DECIMAL";
                *typeId = 13;
            }
            else if (type.Equals(typeof(Char)))
            {
                cTypeName = "unsigned short";
                typeIdOut = "CDOTNET_CHAR";
                *typeId = 14;
            }
            else if (type.Equals(typeof(IntPtr)))
            {
                cTypeName = "void *";
                typeIdOut = "CDOTNET_INTPTR";
                *typeId = 15;
            }
            else if (type.Equals(typeof(Object)))
            {
                cTypeName = "CDotNetHandle";
                typeIdOut = "CDOTNET_OBJECT";
                *typeId = 17;
            }
            else
            {
                // Any other type gets a C name built from its full name, and it is registered as
                // an external type and as a function-panel type.
                cTypeName = Module1.GetCString(typeFullName);

                strippedCTypeName = cTypeName;

                // For example, a type Foo with no namespace in an assembly named Bar becomes
                // "Bar_Foo" (if Module1.GetCString leaves both unchanged), while the stripped name
                // returned when getOrig is set stays "Foo".
                if (type.Namespace == null)
                {
                    // name types wihout namespaces with their assembly
                    string assemblyName = Module1.GetAssemblyName(type.Assembly);
                    cTypeName = Module1.GetCString(assemblyName) + "_" + cTypeName;
                }

                // In code mode, a name stored in m_Identifiers for this C name replaces it, and
                // that replacement is the name that gets registered.
                if (m_GeneratingCode)
                {
                    cTypeName = this.GetRedefinition(cTypeName);
                }

                // Registration happens after renaming, so external types are recorded and
                // typedef'd under their final name.
                RegisterType(type, cTypeName);

                if (m_GeneratingCode)
                {
                    RegisterFPType(cTypeName, true);
                }

                // The enum test must come before IsValueType, because enums are value types too
                // and would otherwise be classed as structs.
                if (type.IsEnum)
                {
                    typeIdOut = "CDOTNET_ENUM";
                    *typeId = 16;
                }
                else if (type.IsValueType)
                {
                    typeIdOut = "CDOTNET_STRUCT";
                    *typeId = 18;
                }
                else
                {
                    typeIdOut = "CDOTNET_OBJECT";
                    *typeId = 17;
                }
            }

            typeIdString = typeIdOut;


            // getOrig returns the name before the assembly prefix and the renaming; it is null for
            // every primitive branch above.
            if (getOrig)
                return strippedCTypeName;
            else
                return cTypeName;
        }

        /// <summary>
        /// For example, a type Ns.Foo from another assembly gives "Ns.Foo," followed by the
        /// assembly's full display name; current-assembly and core-library types keep the short
        /// name.
        /// </summary>
        public string GetAssemblyQualifiedTypeNameIfNeeded(Type type)
        {
            string shortName = Module1.GetTypeFullName(type);

            if (!type.Assembly.Equals(m_CurrentAssembly) && !type.Assembly.Equals(m_RuntimeAssembly))
            {
                return shortName + "," + type.Assembly.FullName;
            }
            else
            {
                return shortName;
            }
        }

        /// <summary>
        /// Adds a name to m_FunctionNames, first appending _1, _2 and so on if it is taken. For
        /// example, if "Foo" and "Foo_1" are both used, the result is "Foo_2".
        /// </summary>
        public string GetUniqueNameForFunction(string name)
        {
            string result = string.Copy(name);
            int counter = 0;
            if (m_FunctionNames.Contains(result))
            {
                do
                {
                    counter++;
                    result = name + "_" + counter.ToString();
                } 
                while (m_FunctionNames.Contains(result));
            }

            // The result is reserved here, so calling again with the same name always gives a
            // different result.
            m_FunctionNames.Add(result);
            return result;            
        }

        /// <summary>
        /// Accessors for the CVI object, the function-tree ids and the help document, which
        /// Function objects use while they build their output.
        /// </summary>
        public NationalInstruments.CVI.Interop._Application GetCVI()
        {
            return m_CVI;
        }

        public Int32 GetFPTreeId()
        {
            return m_FPTreeId;
        }

        public Int32 GetFPReturnValueParameterId()
        {
            return m_FPReturnValueParameterId;
        }

        public Int32 GetFPExceptionParameterId()
        {
            return m_FPExceptionParameterId;
        }

        public XmlDocument GetHelpDocument()
        {
            return m_HelpDocument;
        }

        // utility function to flag that a custom call back is needed to free
        // memory that has been loaned out.
        public void SetDisposeScalar()
        {
            if (!m_DisposeScalar)
            {
                m_DisposeScalar = true;
            }
        }

        /// <summary>
        /// Like SetDisposeScalar, only raises the flag; Reset clears both flags.
        /// </summary>
        public void SetDisposeArray()
        {
            if (!m_DisposeArray)
            {
                m_DisposeArray = true;
            }         
        }

        /// <summary>
        /// Accessors that let Function objects see which assembly and which mode the pass uses.
        /// </summary>
        public Assembly GetCurrentAssembly()
        {
            return m_CurrentAssembly;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsGeneratingCode()
        {
            return m_GeneratingCode;
        }

        /// <summary>
        /// Name mode only: returns the single Identifier for a namespace, creating it on first
        /// request, so every type in that namespace shares one parent.
        /// </summary>
        public Identifier GetNamespaceIdentifier(string namespaceName)
        {
            if (m_GeneratingCode)
                throw new ApplicationException();
            
            // Namespace Identifiers are stored under the bare namespace name, as top-level entries
            // in m_Identifiers.
            Identifier namespaceIdentifier = m_Identifiers[namespaceName] as Identifier;
            if (namespaceIdentifier == null)
            {
                namespaceIdentifier = new Identifier(namespaceName, null, false);
                m_Identifiers.Add(namespaceName, namespaceIdentifier);
            }
            
            return namespaceIdentifier;
        }

        /// <summary>
        /// Code mode only: returns the string stored in m_Identifiers under the given C name, or
        /// the name unchanged if none is stored.
        /// </summary>
        public string GetRedefinition(string identifier)
        {
            if (!m_GeneratingCode)
                throw new ApplicationException();
            
            if (this.m_Identifiers.Count > 0 && 
                this.m_Identifiers.ContainsKey(identifier))
            {
                return (string) this.m_Identifiers[identifier];
            }

            return identifier;
        }

        // Notifies the generator that the .fp file was generated, so there is
        // no need to provide defaults.
        public void NotifyFPCommit()
        {
            if (!m_InsertedFP)
            {
                m_InsertedFP = true;    
            }           
        }
        
        /// <summary>
        /// Shorthand that always registers the derived types as well.
        /// </summary>
        private void RegisterFPType(string type)
        {
            RegisterFPType(type, true);
        }

        /// <summary>
        /// Adds a C type to the CVI function tree as a custom data type, backed by Int32. With
        /// derivedTypes set, it also adds its pointer, pointer-to-pointer, array, and
        /// array-of-pointer forms, five entries in all.
        /// </summary>
        public void RegisterFPType(string type, [MarshalAs(UnmanagedType.U1)] bool derivedTypes)
        {
            // Only the base name is recorded, so a repeat call for the same type does nothing,
            // even if derivedTypes differs from the first call.
            if (!m_FPTypes.Contains(type))
            {
                m_CVI.FPGenAddCustomDataType(m_FPTreeId, type, NationalInstruments.CVI.Interop.CVIFPGenIntrinsicDataType.Int32);
                if (derivedTypes)
                {
                    string pointerType = Module1.GetPointerType(type);
                    m_CVI.FPGenAddCustomDataType(m_FPTreeId, pointerType, NationalInstruments.CVI.Interop.CVIFPGenIntrinsicDataType.Int32);
                    m_CVI.FPGenAddCustomDataType(m_FPTreeId, Module1.GetPointerType(pointerType), NationalInstruments.CVI.Interop.CVIFPGenIntrinsicDataType.Int32);
                    m_CVI.FPGenAddCustomDataType(m_FPTreeId, Module1.GetArrayType(type), NationalInstruments.CVI.Interop.CVIFPGenIntrinsicDataType.Int32);
                    m_CVI.FPGenAddCustomDataType(m_FPTreeId, Module1.GetArrayType(pointerType), NationalInstruments.CVI.Interop.CVIFPGenIntrinsicDataType.Int32);
                }
                m_FPTypes.Add(type);
            }
        }

        /// <summary>
        /// One-way switch for the rest of the pass: every later CreateFunction call treats
        /// excludeFP as true. Reset clears it.
        /// </summary>
        public void StopFPGeneration()
        {
            if (!m_StopFPGeneration)
                m_StopFPGeneration = true;
        }

        /// <summary>
        /// One-way flag marking that the generated header needs the utility header; Reset clears
        /// it.
        /// </summary>
        public void IncludeUtilityHeader()
        {
            if (!this.m_IncludeUtilityHeader)
            {
                this.m_IncludeUtilityHeader = true;
            }
        }

        /// <summary>
        /// Returns the assembly that defines string, captured in the static constructor.
        /// </summary>
        static public Assembly GetRuntimeAssembly()
        {
            return m_RuntimeAssembly;
        }

        /// <summary>
        /// Looks only at the assembly's image runtime version string; for example, "v1.1.4322"
        /// counts as version 1 and "v2.0.50727" does not.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsCLRVersion1(Assembly assembly)
        {
            return assembly.ImageRuntimeVersion.StartsWith("v1."); 
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsCLRVersion1()
        {
            return m_ClrVersion1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsPre81CVI()
        {
            return m_Pre81CVI;
        }

        /// <summary>
        /// Before CVI 8.5 every type is reported as a non-delegate, so no callback wrappers are
        /// generated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsDelegate(Type type)
        {
            if (m_Pre85CVI)
                return false;

            // IsSubclassOf excludes Delegate itself but is true for MulticastDelegate and every
            // declared delegate type.
            return type.IsSubclassOf(typeof(Delegate));
        }

        #endregion

    }

}
