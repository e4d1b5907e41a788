/*
 * Builds both the C source text and the CVI function panel entry for one generated wrapper around
 * a .NET member: assembly initialize and close, enum boxing, field and property accessors,
 * methods, and constructors or delegate constructors. Each constructor sets a FunctionType and
 * calls Initialize, which creates the section builders. The Declare, Process and Module1 helpers
 * then fill _signature, _locals, _zeroOut, _prologue, _call and _cleanup, while CreateFP,
 * AddFPParameter and CommitFP mirror each C parameter into a panel. GetDeclaration and
 * GetDefinition later join the sections in a fixed order into a prototype or a full body returning
 * __error. Generic type and method parameters become extra char * arguments or run-time lookups,
 * tracked per function in two hashtables.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml;
using System.Text;
using NationalInstruments.CVI.Interop;

namespace NationalInstruments.CVI
{
    internal partial class Function
    {
        /// <summary>
        /// Fixed names of the arrays and variables the generated C code declares. ProcessParameters
        /// declares the parameter arrays under these names and the call builders pass the same
        /// names, so changing one string renames both the declaration and every use.
        /// </summary>
        public static string ParameterTypesString = "__parameterTypes";
        public static string ParameterTypeNamesString = "__parameterTypeNames";
        public static string ParametersString = "__parameters";
        public static string ReturnValueString = "__returnValue";
        public static string ReturnValueTypeIdString = "__returnValueTypeId";
        public static string GenericTypesString = "__genericTypes";
        public static string MemberGenericTypesString = "__mGenericTypes";
        public static string PrevBreakOnProtectionVarString = "__prevBOPE";

        /// <summary>
        /// Help text for an input __instance handle; CreateFunction fills {0} with the full type
        /// name from Module1.GetTypeFullName for instance members.
        /// </summary>
        public static string InputInstanceHandleHelpFormatString =
            "Pass a handle representing a .NET object of type: {0}";

        /// <summary>
        /// Help for the output __instance parameter of a generated constructor; CreateFunction
        /// fills {0} with the full name of the constructed type.
        /// </summary>
        public static string OutputInstanceHandleHelpFormatString =
            "A handle to the requested .NET object of type: {0}\r\n\r\n" +
            "Use this handle to invoke members of this .NET object.\r\n\r\n" +
            "When it is no longer needed, you must discard this handle using CDotNetDiscardHandle.";

        /// <summary>
        /// Tail of a delegate callback prototype. It starts on a new indented line and ends with
        /// the closing parenthesis.
        /// </summary>
        public static string DelegateCallbackParameters =
            "\r\n\tvoid * delegate, void * parameters[], size_t numParameters," +
            "\r\n\tvoid * returnValue, void * callbackData, void * reserved)";

        /// <summary>
        /// The delegate branch of the constructor CreateFunction adds these two names to the
        /// signature and passes them to the create-delegate call, so the declared C parameters and
        /// the call arguments stay in step.
        /// </summary>
        public static string UserCallbackParameterName = "__userCallback";
        public static string UserCallbackDataParameterName = "__userCallbackData";

        /// <summary>
        /// {0} is replaced by the callbackFunctionPrototype given to the delegate constructor.
        /// </summary>
        public static string CallbackHelpString =
            "Pass the callback function to be called by the .NET delegate. " +
            "The prototype of the function should be:\r\n\r\n{0}";

        public static string CallbackDataHelpString =
            "Pass the data to be passed to the callback function called by the .NET delegate.";

        #region Constructors

        // Generic constructor
        public Function(Generator generator, [MarshalAs(UnmanagedType.U1)] bool initAssembly)
        {
            // _generator must be set before Initialize runs, because Initialize reads the CVI
            // application object and the FP tree id from it. Every constructor here keeps that
            // order.
            _generator = generator;
            // Initialize and Close share this constructor. The flag picks both the FunctionType
            // and which assembly function name is redefined.
            _functionType = initAssembly ? FunctionType.Initialize : FunctionType.Close;

            string assemblyFunctionName;

            Assembly assembly = generator.GetCurrentAssembly();
            if (initAssembly)
                assemblyFunctionName = Module1.GetInitializeAssemblyFunctionName(assembly);
            else
                assemblyFunctionName = Module1.GetCloseAssemblyFunctionName(assembly);
            // The redefined name becomes the C function name. Initialize gets staticFunction,
            // excludeFP and hasException all false, so the function is not static and emits no
            // __exception zeroing.
            string redefinition = _generator.GetRedefinition(assemblyFunctionName);

            Initialize(redefinition, false, false, false, false);

            // With no .NET parameters the argument list is closed here with void). The other paths
            // end it with the __exception parameter instead.
            _signature.Append("void)");
            
            if (initAssembly)
            {
                // The assembly is loaded only while __assemblyHandle is still 0. That handle is
                // the one every other generated function passes to its CDotNet calls, so repeated
                // Initialize calls reuse a single handle.
                _prologue.Append(Module1.GetBeginIfBlock(
                    "__assemblyHandle == 0", 1, true));

                // Load the assembly
                _prologue.Append(GetLoadAssemblyFunctionCall(
                    assembly, "__assemblyHandle", 2));

                CreateFP("Initialize",
                    "Initializes this CVI .NET controller.\r\n\r\n" +
                    "Call this function before calling any other functions in this controller.");
            }
            else
            {
                // Close discards __assemblyHandle only when it is nonzero, then resets it to 0. A
                // second Close or a later Initialize therefore sees the unloaded state.
                _prologue.Append(Module1.GetBeginIfBlock("__assemblyHandle", 1, false));

                // Discard the assembly
                _prologue.Append("\t\t__errChk(CDotNetDiscardAssemblyHandle(__assemblyHandle));\r\n");
                _prologue.Append("\t\t__assemblyHandle = 0;\r\n");
                _prologue.Append(Module1.GetEndBlock(1));
                CreateFP("Close",
                    "Closes this CVI .NET controller.\r\n\r\n" +
                    "Call this function after your program is done using this controller.");
            }
            // The FP steps run in a fixed order. CreateFP first obtains _fpFuncId, then the return
            // value is added, and CommitFP inserts and releases the panel.
            AddFPReturnValue();

            CommitFP();
        }

        // Enum constructor
        public Function(Generator generator, Type type)
        {
            _generator = generator;

            // Only enum types are accepted. Any other type throws before anything is generated.
            if (!type.IsEnum)
                throw new ApplicationException();

            _functionType = FunctionType.CreateEnum;

            string constructorName = _generator.GetConstructorName(type);
            // Initialized as static with an __exception parameter; in C, static keeps this helper
            // local to the generated source file. No function panel is created on this path.
            Initialize(constructorName, true, false, true, false);

            string cType = _generator.GetCTypeName(type);
            // Signature order: a pointer to the enum's C type for the value, a pointer that
            // receives the handle, then __exception.
            _signature.AppendFormat("\r\n\t{0} {1},",
                /* 0 */ Module1.GetPointerType(cType),
                /* 1 */ "value");

            _signature.AppendFormat("\r\n\t{0} {1},",
                /* 0 */ Module1.GetPointerType("CDotNetHandle"),
                /* 1 */ "handle");

            _signature.Append("\r\n\tCDotNetHandle * __exception)");

            // GetCTypeName writes the type id string of the enum's underlying type into cEnumType
            // through its ref argument, and the returned C type name is ignored. That id
            // initializes the enumType local, whose address goes to the create call.
            string cEnumType = null;
            _generator.GetCTypeName(Enum.GetUnderlyingType(type), ref cEnumType);
            
            DeclareVariable("unsigned int", "enumType", cEnumType);
            // A separate local handle named assembly is used because the enum may live in an
            // assembly other than the one __assemblyHandle holds. DeclareAssemblyHandle also
            // queues that handle's discard in _cleanup.
            DeclareAssemblyHandle("assembly");

            // The caller's handle is cleared in the prologue before the assembly load or the
            // create call can fail.
            Module1.AssignPointerToNull(
                _prologue,
                /* 0 */ "handle",
                /* 1 */ 1);

            string assemblyHandle = "assembly";
            Assembly enumAssembly = type.Assembly;
            string loadAssemblyFunctionCall =
                GetLoadAssemblyFunctionCall(enumAssembly, assemblyHandle, 1);

            _prologue.Append("\r\n" + loadAssemblyFunctionCall);

            // The enum instance is created from exactly one argument: its type id is enumType and
            // its data is the caller's value pointer, cast to void **.
            _call.Append(Module1.GetCreateInstanceFunctionCall(
                /* 0 */ "assembly",
                /* 1 */ Module1.Quote(Module1.GetTypeFullName(type)),
                /* 2 */ "handle",
                /* 3 */ "1",
                /* 4 */ "&enumType",
                /* 5 */ "(void **)&value",
                /* 6 */ "__exception",
                /* 7 */ 1));
        }
        
        // Field constructor
        public Function(Generator generator, FieldInfo field,
            [MarshalAs(UnmanagedType.U1)] bool setAccessor,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            _generator = generator;

            // Looks up the field's XML node under the F kind with "FullTypeName.FieldName".
            // _xmlNode stays null when no help document is loaded, and the summary is later read
            // from it.
            XmlDocument doc = generator.GetHelpDocument();
            if (doc != null)
            {
                string fieldSignature =
                    Module1.GetTypeFullName(field.ReflectedType) + "." +
                    field.Name;

                string query = string.Format(
                    /* 0 */ Generator.XMLNodeQueryFormatString,
                    /* 1 */ "F",
                    /* 2 */ fieldSignature);

                _xmlNode = doc.DocumentElement.SelectSingleNode(query);
            }

            string accessorName = Module1.GetFieldAccessorName(field, setAccessor);

            // A setter passes the FieldInfo as its parameter source and returns void, so
            // ProcessParameters counts exactly one parameter. A getter passes null, which gives
            // zero parameters, and returns the field's type.
            if (setAccessor)
            {
                _functionType = FunctionType.SetField;
                CreateFunction(
                    field.ReflectedType,
                    accessorName,
                    field.Name,
                    field.IsStatic,
                    typeof(void),
                    field,
                    excludeFP);
            }
            else
            {
                _functionType = FunctionType.GetField;
                CreateFunction(field.ReflectedType,
                    accessorName,
                    field.Name,
                    field.IsStatic,
                    field.FieldType,
                    null,
                    excludeFP);
            }
        }

        // Property constructor
        public Function(Generator generator, PropertyInfo property,
            [MarshalAs(UnmanagedType.U1)] bool setAccessor, Type owningType,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            _generator = generator;
            // The help node is looked up on DeclaringType, while this overload generates the
            // function for owningType rather than property.ReflectedType.
            GetXMLPropertyNode(generator.GetHelpDocument(), property, property.DeclaringType);
            string redefinition = Module1.GetPropertyFunctionName(property, setAccessor);

            if (setAccessor)
            {
                _functionType = FunctionType.SetProperty;
                // A setter's parameters are the index parameters followed by the value. That is
                // why ProcessParameters treats the last one as the value.
                MethodInfo setMethod = property.GetSetMethod();
                CreateFunction(owningType, redefinition, property.Name,
                    setMethod.IsStatic, setMethod.ReturnType,
                    setMethod.GetParameters(), excludeFP);
            }
            else
            {
                _functionType = FunctionType.GetProperty;
                MethodInfo getMethod = property.GetGetMethod();
                // A plain getter has no parameters; an indexed getter has only its index
                // parameters.
                CreateFunction(owningType, redefinition, property.Name,
                    getMethod.IsStatic, getMethod.ReturnType,
                    getMethod.GetParameters(), excludeFP);
            }
        }
        
        // Property constructor
        public Function(Generator generator, PropertyInfo property,
            [MarshalAs(UnmanagedType.U1)] bool setAccessor,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            _generator = generator;
            // Same as the previous overload, except that the generated function belongs to
            // property.ReflectedType.
            GetXMLPropertyNode(generator.GetHelpDocument(), property, property.DeclaringType);
            string redefinition = Module1.GetPropertyFunctionName(property, setAccessor);

            if (setAccessor)
            {
                _functionType = FunctionType.SetProperty;
                MethodInfo setMethod = property.GetSetMethod();
                CreateFunction(property.ReflectedType,
                    redefinition, property.Name,
                    setMethod.IsStatic, setMethod.ReturnType,
                    setMethod.GetParameters(), excludeFP);
            }
            else
            {
                _functionType = FunctionType.GetProperty;
                MethodInfo getMethod = property.GetGetMethod();
                CreateFunction(property.ReflectedType,
                    redefinition, property.Name,
                    getMethod.IsStatic, getMethod.ReturnType,
                    getMethod.GetParameters(), excludeFP);
            }
        }
        
        // Method constructor
        public Function(Generator generator,
            MethodInfo method, Type owningType,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            _generator = generator;
            _functionType = FunctionType.Method;
            // _currentMemberInfo is set only by the method constructors. It lets
            // ProcessMemberGenericParameters find generic method arguments, so fields, properties
            // and constructors never get member generic parameters.
            _currentMemberInfo = method;
            GetXMLMethodNode(generator.GetHelpDocument(), method, owningType);

            CreateFunction(
                owningType,
                method.Name,
                method.Name,
                method.IsStatic,
                method.ReturnType,
                method.GetParameters(),
                excludeFP);
        }

        // Method constructor
        public Function(Generator generator,
            MethodInfo method,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            _generator = generator;
            _functionType = FunctionType.Method;
            _currentMemberInfo = method;
            // The help lookup uses the declaring type while the C function belongs to
            // method.ReflectedType; the two differ for inherited methods.
            GetXMLMethodNode(generator.GetHelpDocument(), method, method.DeclaringType);

            CreateFunction(
                method.ReflectedType,
                method.Name,
                method.Name,
                method.IsStatic,
                method.ReturnType,
                method.GetParameters(),
                excludeFP);
        }

        // Constructor constructor
        public Function(Generator generator,
            Type type,
            ParameterInfo[] parameters,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP,
            string callbackName,
            string callbackFunctionPrototype
            )
        {
            _generator = generator;
            // Delegate variant. callbackName and callbackFunctionPrototype go together, as
            // CreateFunction asserts.
            CreateFunction(type, parameters, excludeFP,
                callbackName, callbackFunctionPrototype);
        }

        // Constructor constructor
        public Function(Generator generator,
            Type type,
            ParameterInfo[] parameters,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            _generator = generator;
            // Ordinary constructor. The null callback arguments select the create-instance path.
            CreateFunction(type, parameters, excludeFP, null, null);
        }
        #endregion

        public string GetName()
        {
            return _name;
        }

        /// <summary>
        /// Prototype form: the accumulated signature, which the builders close with ')', followed
        /// by ';'.
        /// </summary>
        public string GetDeclaration()
        {
            return _signature.ToString() + ";\r\n";
        }
        
        public string GetDefinition()
        {
            // Joins the sections in execution order: locals, __exception zeroing, prologue, call,
            // epilogue, then cleanup. Cleanup begins with the __Error label, so its code runs both
            // on a normal fall-through and on an error exit. Failure-only discards come last, and
            // the function returns __error, which starts at 0.
            return _signature.ToString() + "\r\n{\r\n"
                + _locals.ToString() + "\r\n"
                + _zeroOut.ToString() + "\r\n"
                + _prologue.ToString() + "\r\n"
                + _call.ToString() + "\r\n"
                + _epilogue.ToString() + "\r\n"
                + _cleanup.ToString()
                + GetDiscardStatements()
                + "\treturn __error;\r\n}\r\n\r\n";
        }

        public string GetCallbackSignature()
        {
            // Valid only for delegate callback functions, as the assertion requires. It returns
            // _callbackSignature as text.
            Debug.Assert(_functionType == FunctionType.DelegateCallback);
            return _callbackSignature.ToString();
        }

        #region Construction

        /// <summary>
        /// Replaces every section builder and clears the per-function generic tables. It must run
        /// before any Declare, Process or FP call, because those append to the builders created
        /// here and use the _cvi and _fpTreeId read here.
        /// </summary>
        private void Initialize(string name,
            [MarshalAs(UnmanagedType.U1)] bool staticFunction,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP,
            [MarshalAs(UnmanagedType.U1)] bool hasException,
            [MarshalAs(UnmanagedType.U1)] bool callback)
        {
            _signature = new StringBuilder();
            _locals = new StringBuilder();
            _zeroOut = new StringBuilder();
            _prologue = new StringBuilder();
            _call = new StringBuilder();
            _epilogue = new StringBuilder();
            _cleanup = new StringBuilder();
            _discard = new StringBuilder();

            _name = name;
            _cvi = _generator.GetCVI();

            _fpTreeId = _generator.GetFPTreeId();
            _excludeFP = excludeFP;

            _definedGenerics = null;
            _definedGenericTypeNames = null;

            // For example, a static non-callback function named Foo starts its signature as
            // "static int CVIFUNC Foo(", and the later steps append the parameters.
            if (staticFunction)
                _signature.Append("static ");

            string function = callback
                ? "CVICALLBACK"
                : "CVIFUNC";

            _signature.AppendFormat("int {0} {1}(", function, _name);

            // __error is the generated function's return value. Declaring it here makes it the
            // first local.
            DeclareVariable("int", "__error", "0");

            // The __exception output is cleared in the zero-out section, which GetDefinition
            // places before the prologue.
            if (hasException)
                Module1.AssignPointerToNullWithCheck(
                    _zeroOut,
                    "__exception",
                    /* nTabs */ 1);

            // label for calls to exit the function
            _cleanup.Append("__Error:\r\n");
        }

        /// <summary>
        /// Defaults callback to false.
        /// </summary>
        private void Initialize(string name,
            bool staticFunction, bool excludeFP, bool hasException)
        {
            Initialize(name, staticFunction, excludeFP, hasException, false);
        }

        /// <summary>
        /// Defaults hasException to true and callback to false.
        /// </summary>
        private void Initialize(string name, bool staticFunction, bool excludeFP)
        {
            Initialize(name, staticFunction, excludeFP, true, false);
        }
        /// <summary>
        /// Produces a non-static, non-callback function that has an __exception parameter.
        /// </summary>
        private void Initialize(string name, bool excludeFP)
        {
            Initialize(name, false, excludeFP, true, false);
        }

        /// <summary>
        /// Builds a constructor or delegate-constructor wrapper. The steps are: name and panel,
        /// return value, the __instance output, type generic names, then either the constructor
        /// parameters and a create-instance call or the callback and its data and a create-delegate
        /// call, and finally __exception. The C signature and the panel get their parameters in
        /// this same order.
        /// </summary>
        private void CreateFunction(Type type, ParameterInfo[] parameters,
            bool excludeFP, string callbackName, string callbackFunctionPrototype)
        {
            if (callbackName != null)
                Debug.Assert(callbackFunctionPrototype != null);

            string typeName = Module1.GetTypeFullName(type);

            _functionType = FunctionType.Constructor;

            // Initialize a constructor
            string redefinition = _generator.GetConstructorName(type);
            Initialize(redefinition, false, excludeFP, true, false);

            // FP - Insert a function
            string fpFuncHelp = null;
            // Help comes from the XML summary of Type.#ctor with its parameter signature for
            // ordinary constructors. Delegate constructors get fixed text that names the delegate
            // type.
            if (callbackName == null)
            {
                XmlDocument helpDoc = _generator.GetHelpDocument();
                if (helpDoc != null)
                {
                    string ctorSignature =
                        typeName + "." + "#ctor" + Module1.GetXMLMethodSignatureString(parameters);

                    string query = string.Format(
                        Generator.XMLNodeQueryFormatString, "M", ctorSignature);

                    XmlNode methodNode = helpDoc.DocumentElement.SelectSingleNode(query);
                    _xmlNode = methodNode;

                    fpFuncHelp = Module1.GetXMLNodeInnerString(methodNode, "summary");
                }
            }
            else
            {
                fpFuncHelp = string.Format(
                    /* 0 */ "Constructs a delegate of type:\r\n{0}\r\n\r\n" +
                    /* 1 */ "The library calls your callback function when the delegate is invoked by the .NET runtime.",
                    /* 0 */ type.ToString());
            }

            CreateFP(
                /* 0 */ "Type Constructor",
                /* 1 */ fpFuncHelp);

            AddFPReturnValue();

            // Add instance an output parameter and its help to the UIR function
            string fpParamTypeName = _generator.GetCTypeName(type);
            // __instance is declared as a pointer to the type's C handle type so that the new
            // handle can be written back; the panel marks it as an output.
            DeclareParameter(Module1.GetPointerType(fpParamTypeName), "__instance");
            string fpParamTypeHelp = string.Format(
                OutputInstanceHandleHelpFormatString,
                typeName);
            AddFPParameter(fpParamTypeName, "Instance Handle", true, false, fpParamTypeHelp);

            _prologue.Append("\r\n");
            // The output handle is nulled before any step that can fail.
            Module1.AssignPointerToNull(_prologue, "__instance", 1);

            // Generic type parameters of the constructed type become char * arguments named after
            // them, placed before the constructor's own parameters.
            int numTypeGenericParameters = ProcessTypeGenericParameters(type);

            if (callbackName == null)
            {
                int numParameters = ProcessParameters(parameters);

                // RegisterLicense runs on both branches, always before the create call is
                // appended.
                RegisterLicense(type);

                // Call constructor and create the instance
                _call.Append("\t// Call constructor\r\n");

                // Pre-8.1 CVI gets the older create call, which has no generic type names and no
                // parameter type names. With zero parameters the count, type and value arguments
                // are all 0.
                if (Generator.IsPre81CVI())
                {
                    _call.Append(Module1.GetCreateInstanceFunctionCall(
                        /* 0 */ "__assemblyHandle",
                        /* 1 */ Module1.Quote(typeName),
                        /* 2 */ "__instance",
                        /* 3 */ numParameters > 0 ? numParameters.ToString() : "0",
                        /* 4 */ numParameters > 0 ? ParameterTypesString : "0",
                        /* 5 */ numParameters > 0 ? ParametersString : "0",
                        /* 6 */ "__exception",
                        /* 7 */ 1));
                }
                else
                {
                    // Example: a constructor of Pair<T> with two parameters passes the count 1 and
                    // (const char **)__genericTypes, then the count 2 with __parameterTypeNames,
                    // __parameterTypes and __parameters.
                    _call.Append(Module1.GetCreateGenericInstanceFunctionCall(
                    /* 0 */ "__assemblyHandle",
                    /* 1 */ Module1.Quote(typeName),
                    /* 2 */ numTypeGenericParameters.ToString(),
                    /* 3 */ numTypeGenericParameters > 0
                    ? Module1.GetCastExpression("const char **", GenericTypesString)
                    : "0",
                    /* 4 */ "__instance",
                    /* 5 */ numParameters.ToString(),
                    /* 6 */ numParameters > 0
                    ? Module1.GetCastExpression("const char **", ParameterTypeNamesString)
                    : "0",
                    /* 7 */ numParameters > 0 ? ParameterTypesString : "0",
                    /* 8 */ numParameters > 0 ? ParametersString : "0",
                    /* 9 */ "__exception",
                    /* 10 */ 1));
                }
            }
            else
            {
                RegisterLicense(type);

                // Declare callback parameter
                string cTypeCallbackName = Module1.GetDelegateCallbackTypeName(callbackName);

                DeclareParameter(cTypeCallbackName, UserCallbackParameterName);

                string fpHelp = string.Format(CallbackHelpString, callbackFunctionPrototype);

                AddFPParameter(cTypeCallbackName,
                    "Callback Function", false, false, fpHelp);

                // Declare callback data parameter
                DeclareParameter("void *", UserCallbackDataParameterName);

                fpHelp = CallbackDataHelpString;

                AddFPParameter("void *",
                    "Callback Data", false, false, fpHelp);

                // callbackName itself is passed to the create-delegate call alongside the user
                // callback and its data.
                _call.Append(Module1.GetCreateDelegateFunctionCall(
                    /* 0 */ "__assemblyHandle",
                    /* 1 */ Module1.Quote(typeName),
                    /* 2 */ numTypeGenericParameters.ToString(),
                    /* 3 */ numTypeGenericParameters > 0
                    ? Module1.GetCastExpression("const char **", GenericTypesString)
                    : "0",
                    /* 4 */ callbackName,
                    /* 5 */ UserCallbackDataParameterName,
                    /* 6 */ UserCallbackParameterName,
                    /* 7 */ "__instance",
                    /* 8 */ "__exception",
                    /* 9 */ 1));
            }

            // Closing the list with __exception must be the last signature step, because every
            // DeclareParameter leaves a trailing comma.
            _signature.Append("\r\n\tCDotNetHandle * __exception)");
            AddFPExceptionParameter();

            // CommitFP runs even when FP output is excluded, because it also releases any panel id
            // still held.
            CommitFP();
        }

        /// <summary>
        /// Builds the wrapper for a field, property or method access. The constructor must set
        /// _functionType first, because GetInvocationString and the help switch read it. parameters
        /// must be a ParameterInfo[], a FieldInfo or null, as ProcessParameters requires.
        /// </summary>
        private void CreateFunction(Type type, string name, string invokeName,
            bool isStatic, Type returnType, object parameters,
            [MarshalAs(UnmanagedType.U1)] bool excludeFP)
        {
            string cTypeName = _generator.GetCTypeName(type);
            // Chosen from _functionType; for example, GetProperty yields CDOTNET_GET_PROPERTY.
            string invocationString = GetInvocationString();
            string typeName = Module1.GetTypeFullName(type);

            // Initialize the function
            string redefinition = _generator.GetFunctionName(type, name);
            Initialize(redefinition, false, excludeFP, true, false);
            // _currentType and _isStatic are read by ProcessParameterForGenerics and
            // GetOpenTypeFormatInfo to decide whether generic type names must be fetched from the
            // instance.
            _currentType = type;
            _isStatic = isStatic;

            string fpHelp = null;
            // Accessors get fixed help sentences. Methods and any other kind use the XML summary
            // found by the constructor.
            switch (_functionType)
            {
                case FunctionType.GetProperty:
                    fpHelp = "Gets the " + invokeName + " property of this object.";
                    break;

                case FunctionType.SetProperty:
                    fpHelp = "Sets the " + invokeName + " property of this object.";
                    break;

                case FunctionType.GetField:
                    fpHelp = "Gets the " + invokeName + " field of this object.";
                    break;

                case FunctionType.SetField:
                    fpHelp = "Sets the " + invokeName + " field of this object.";
                    break;

                default:
                    fpHelp = Module1.GetXMLNodeInnerString(_xmlNode, "summary");
                    break;
            }

            CreateFP(Module1.GetFPNodeName(_name), fpHelp);
            AddFPReturnValue();

            int numInstanceTypeGenericParameters = 0;
            // Instance members take the object handle as the first parameter this path declares.
            // Static members have no handle.
            if (!isStatic)
            {
                DeclareParameter(cTypeName, "__instance");

                string fpInstanceParameterTypeHelp = string.Format(
                    InputInstanceHandleHelpFormatString, typeName);

                AddFPParameter(cTypeName,
                    "Instance Handle", false, false,
                    fpInstanceParameterTypeHelp);
            }

            // Type generic names are taken from the caller only for interface or static members.
            // For instance members of a class they are read from __instance at run time by
            // ProcessParameterForGenerics and GetOpenTypeFormatInfo.
            if (type.IsInterface || isStatic)
                numInstanceTypeGenericParameters = ProcessTypeGenericParameters(type);

            // Member generics are processed before the ordinary parameters, so their names are
            // already in _definedGenericTypeNames before parameter processing starts.
            // ProcessParameterForGenerics and GetOpenTypeFormatInfo both consult that table.
            int numMemberGenericParameters = ProcessMemberGenericParameters();
            int numParameters = ProcessParameters(parameters);

            // Process return value
            string cReturnValueTypeId = null;
            string returnTypeVariable = null;
            // ProcessReturnValue supplies the type id expression and the return variable that
            // every call shape passes just before __exception.
            ProcessReturnValue(returnType, ref cReturnValueTypeId, ref returnTypeVariable);

            //Call
            if (Generator.IsPre81CVI())
            {
                if (isStatic)
                {
                    _call.Append("\t// Call static member\r\n");
                    _call.Append(Module1.GetInvokeStaticMemberFunctionCall(
                        /* 0 */ "__assemblyHandle",
                        /* 1 */ Module1.Quote(typeName),
                        /* 2 */ invocationString,
                        /* 3 */ Module1.Quote(invokeName),
                        /* 4 */ numParameters.ToString(),
                        /* 5 */ numParameters > 0 ? ParameterTypesString : "0",
                        /* 6 */ numParameters > 0 ? ParametersString : "0",
                        /* 7 */ cReturnValueTypeId,
                        /* 8 */ returnTypeVariable,
                        /* 9 */ "__exception",
                        /* 10 */ 1));
                }
                else
                {
                    _call.Append("\t// Call instance member\r\n");
                    _call.Append(Module1.GetInvokeMemberFunctionCall(
                        /* 0 */ "__assemblyHandle",
                        /* 1 */ Module1.Quote(typeName),
                        /* 2 */ "__instance",
                        /* 3 */ invocationString,
                        /* 4 */ Module1.Quote(invokeName),
                        /* 5 */ numParameters.ToString(),
                        /* 6 */ numParameters > 0 ? ParameterTypesString : "0",
                        /* 7 */ numParameters > 0 ? ParametersString : "0",
                        /* 8 */ cReturnValueTypeId,
                        /* 9 */ returnTypeVariable,
                        /* 10 */ "__exception",
                        /* 11 */ 1));
                }
            }
            else
            {
                if (isStatic)
                {
                    _call.Append("\t// Call static member\r\n");
                    _call.Append(Module1.GetInvokeGenericStaticMemberFunctionCall(
                        /* 0 */ "__assemblyHandle",
                        /* 1 */ Module1.Quote(typeName),
                        /* 2 */ numInstanceTypeGenericParameters.ToString(),
                        /* 3 */ numInstanceTypeGenericParameters > 0
                        ? Module1.GetCastExpression("const char **", GenericTypesString)
                        : "0",
                        /* 4 */ invocationString,
                        /* 5 */ Module1.Quote(invokeName),
                        /* 6 */ numMemberGenericParameters.ToString(),
                        /* 7 */ numMemberGenericParameters > 0
                        ? Module1.GetCastExpression("const char **", MemberGenericTypesString)
                        : "0",
                        /* 8 */ numParameters.ToString(),
                        /* 9 */ numParameters > 0
                        ? Module1.GetCastExpression("const char **", ParameterTypeNamesString)
                        : "0",
                        /* 10 */ numParameters > 0 ? ParameterTypesString : "0",
                        /* 11 */ numParameters > 0 ? ParametersString : "0",
                        /* 12 */ cReturnValueTypeId,
                        /* 13 */ returnTypeVariable,
                        /* 14 */ "__exception",
                        /* 15 */ 1));
                }
                else if (type.IsInterface)
                {
                    _call.Append("\t// Call interface member\r\n");
                    _call.Append(Module1.GetInvokeGenericInterfaceMemberFunctionCall(
                        /* 0 */ "__assemblyHandle",
                        /* 1 */ Module1.Quote(typeName),
                        /* 2 */ numInstanceTypeGenericParameters.ToString(),
                        /* 3 */ numInstanceTypeGenericParameters > 0
                        ? Module1.GetCastExpression("const char **", GenericTypesString)
                        : "0",
                        /* 4 */ "__instance",
                        /* 5 */ invocationString,
                        /* 6 */ Module1.Quote(invokeName),
                        /* 7 */ numMemberGenericParameters.ToString(),
                        /* 8 */ numMemberGenericParameters > 0
                        ? Module1.GetCastExpression("const char **", MemberGenericTypesString)
                        : "0",
                        /* 9 */ numParameters.ToString(),
                        /* 10 */ numParameters > 0
                        ? Module1.GetCastExpression("const char **", ParameterTypeNamesString)
                        : "0",
                        /* 11 */ numParameters > 0 ? ParameterTypesString : "0",
                        /* 12 */ numParameters > 0 ? ParametersString : "0",
                        /* 13 */ cReturnValueTypeId,
                        /* 14 */ returnTypeVariable,
                        /* 15 */ "__exception",
                        /* 16 */ 1));
                }
                else
                {
                    _call.Append("\t// Call instance member\r\n");
                    _call.Append(Module1.GetInvokeGenericMemberFunctionCall(
                        /* 0 */ "__assemblyHandle",
                        /* 1 */ Module1.Quote(typeName),
                        /* 2 */ "__instance",
                        /* 3 */ invocationString,
                        /* 4 */ Module1.Quote(invokeName),
                        /* 5 */ numMemberGenericParameters.ToString(),
                        /* 6 */ numMemberGenericParameters > 0
                        ? Module1.GetCastExpression("const char **", MemberGenericTypesString)
                        : "0",
                        /* 7 */ numParameters.ToString(),
                        /* 8 */ numParameters > 0
                        ? Module1.GetCastExpression("const char **", ParameterTypeNamesString)
                        : "0",
                        /* 9 */ numParameters > 0 ? ParameterTypesString : "0",
                        /* 10 */ numParameters > 0 ? ParametersString : "0",
                        /* 11 */ cReturnValueTypeId,
                        /* 12 */ returnTypeVariable,
                        /* 13 */ "__exception",
                        /* 14 */ 1));
                }
            }

            // As with constructors, __exception closes the list, and the panel's exception
            // parameter is added right after it.
            _signature.Append("\r\n\tCDotNetHandle * __exception)");
            AddFPExceptionParameter();

            CommitFP();
        }

        /// <summary>
        /// Returns 0 with no output unless the type is a generic type definition with arguments.
        /// Otherwise it declares char * __genericTypes[n], and for each generic parameter adds a
        /// char * C parameter and panel entry named after it, assigning it into the array in the
        /// prologue. For Map&lt;K, V&gt; it adds K and V, assigns them to __genericTypes[0] and
        /// [1], and returns 2.
        /// </summary>
        private int ProcessTypeGenericParameters(Type type)
        {
            if (!Module1.IsGenericTypeDefinition(type))
                return 0;

            Type[] genericArguments = Module1.GetGenericArguments(type);
            if (genericArguments == null)
                return 0;

            int numGenericParameters = genericArguments.Length;
            if (numGenericParameters == 0)
                return 0;

            DeclareArrayVariable("char *", GenericTypesString, numGenericParameters);

            for (int parameter = 0; parameter < numGenericParameters; parameter++)
            {
                string typeName = genericArguments[parameter].Name;

                DeclareParameter("char *", typeName);
                Module1.Assign(_prologue,
                    string.Format("{0}[{1}]", GenericTypesString, parameter),
                    typeName, 1);

                string fpHelp = Module1.GetFPHelpForGenericParameter(
                    genericArguments[parameter], parameter, true);

                AddFPParameter("char *", typeName, false, false, fpHelp);
            }

            return numGenericParameters;
        }

        /// <summary>
        /// Applies the same pattern to a generic method definition, using __mGenericTypes. It
        /// returns 0 for fields, properties, non-generic methods, or when _currentMemberInfo is
        /// unset.
        /// </summary>
        private int ProcessMemberGenericParameters()
        {
            if (_currentMemberInfo == null)
                return 0;

            MethodInfo methodInfo = _currentMemberInfo as MethodInfo;
            if (methodInfo == null)
                return 0;

            if (!Module1.IsGenericMethodDefinition(methodInfo))
                return 0;

            Type[] genericArguments = Module1.GetGenericArguments(methodInfo);

            if (genericArguments == null || genericArguments.Length == 0)
                return 0;

            // Created on first use; Initialize resets the table to null for each function.
            if (_definedGenericTypeNames == null)
                _definedGenericTypeNames = new Hashtable();

            int numGenericParameters = genericArguments.Length;

            DeclareArrayVariable("char *", MemberGenericTypesString, numGenericParameters);

            for (int parameter = 0; parameter < numGenericParameters; parameter++)
            {
                string typeName = genericArguments[parameter].Name;

                DeclareParameter("char *", typeName);
                Module1.Assign(_prologue,
                    string.Format("{0}[{1}]", MemberGenericTypesString, parameter),
                    typeName, 1);

                string fpHelp = Module1.GetFPHelpForGenericParameter(
                    genericArguments[parameter], parameter, false);

                AddFPParameter("char *", typeName, false, false, fpHelp);

                // Each name maps to itself, so later lookups use the caller-supplied char *
                // parameter instead of reading a name from the instance.
                _definedGenericTypeNames.Add(typeName, typeName);
            }

            return numGenericParameters;
        }

        /// <summary>
        /// Accepts null, which means zero parameters, a ParameterInfo[], or a single FieldInfo; any
        /// other object throws ApplicationException. It returns the count that the call builders
        /// pass as the parameter count.
        /// </summary>
        private int ProcessParameters(object parameters)
        {
            if (parameters == null)
                return 0;

            int numParameters;

            ParameterInfo[] parameterInfos = parameters as ParameterInfo[];
            if (parameterInfos != null)
                numParameters = parameterInfos.Length;
            
            else if (parameters is FieldInfo)
                numParameters = 1;

            else
                throw new ApplicationException();

            // No arrays are declared for zero parameters. That is why the call builders pass 0
            // instead of the array names in that case.
            if (numParameters > 0)
            {
                // For two parameters on 8.1 or later this produces char * __parameterTypeNames[2]
                // = {0}; then unsigned int __parameterTypes[2]; and void * __parameters[2]; since
                // the doubled braces write a literal {0}.
                if (!Generator.IsPre81CVI())
                    _locals.AppendFormat("\t{0} {1}[{2}] = {{0}};\r\n",
                        "char *", ParameterTypeNamesString, numParameters);

                _locals.AppendFormat("\t{0} {1}[{2}];\r\n",
                    /* 0 */ "unsigned int",
                    /* 1 */ ParameterTypesString,
                    /* 2 */ numParameters);
                _locals.AppendFormat("\t{0} {1}[{2}];\r\n",
                    /* 0 */ "void *",
                    /* 1 */ ParametersString,
                    /* 2 */ numParameters);
            }

            if (parameterInfos != null)
            {
                for (int index = 0; index < numParameters; index++)
                {
                    string help = null;

                    // For an indexed setter with parameters (i, value), index 0 gets the indexer
                    // help and index 1, the last one, gets the property's XML summary. All getter
                    // parameters are indexers. Method parameters get null help here.
                    if (_functionType == FunctionType.SetProperty)
                    {
                        if (index < (numParameters - 1))
                            help = "The indexer property to set.";
                        else
                            help = Module1.GetXMLNodeInnerString(_xmlNode, "summary");
                    }
                    else if (_functionType == FunctionType.GetProperty)
                    {
                        help = "The indexer property to get.";
                    }

                    ProcessParameter(parameterInfos[index], index, help);
                }
            }
            else
            {
                // A field setter's single value parameter takes the field's XML summary as its
                // help.
                FieldInfo fieldInfo = parameters as FieldInfo;
                if (fieldInfo != null)
                {
                    string help = Module1.GetXMLNodeInnerString(_xmlNode, "summary");
                    ProcessParameter(fieldInfo, help);
                }
            }

            return numParameters;
        }
        
        /// <summary>
        /// Converts the .NET name through Module1.GetCString and writes a comment header into the
        /// prologue. It then appends the three code fragments that the detailed overload returns
        /// through its ref arguments.
        /// </summary>
        private void ProcessParameter(string parameterName, Type parameterType,
            [MarshalAs(UnmanagedType.U1)] bool @out, int index, object defaultValue, string help)
        {
            string parameterNameCString = Module1.GetCString(parameterName);

            string cTypeId = null;
            string cEnumTypeId = null;
            string cOpenTypeNameVariable = null;

            _prologue.AppendFormat(
                "\r\n\t// Pre-process parameter: {0}\r\n",
                parameterNameCString);

            ProcessParameter(parameterNameCString, parameterType, @out, index,
                ref cTypeId, ref cEnumTypeId, ref cOpenTypeNameVariable, defaultValue, help);

            // The type id fragment is used only from CVI 8.1 on. A null fragment appends nothing,
            // because StringBuilder.Append ignores null strings.
            if (!Generator.IsPre81CVI())
                _prologue.Append(cTypeId);

            _prologue.Append(cEnumTypeId);

            _prologue.Append(cOpenTypeNameVariable);
        }

        /// <summary>
        /// A field setter's value is treated as parameter 0 and is never out. Its default is
        /// DBNull.Value, the same value ParameterInfo reports for a parameter without a default.
        /// </summary>
        private void ProcessParameter(FieldInfo fieldInfo, string help)
        {
            ProcessParameter(fieldInfo.Name, fieldInfo.FieldType, false, 0, DBNull.Value, help);
        }

        private void ProcessParameter(ParameterInfo parameterInfo, int index, string help)
        {
            string parameterName = parameterInfo.Name;
            // A parameter without a name adds no code and no panel entry here.
            if (parameterName == null)
                return;

            // Get the default value
            object defaultValue;
            // RawDefaultValue is read through InvokeMember because that property does not exist on
            // CLR version 1; on that version DefaultValue is read instead.
            if (Generator.IsCLRVersion1())
            {
                defaultValue = parameterInfo.DefaultValue;
            }
            else
            {
                defaultValue = parameterInfo.GetType().InvokeMember("RawDefaultValue",
                    BindingFlags.GetProperty, null, parameterInfo, null);
            }
            // Missing.Value, which marks an optional parameter with no default, becomes null.
            // DBNull.Value, reported for a parameter with no default, passes through unchanged.
            if (defaultValue == Missing.Value)
                defaultValue = null;

            ProcessParameter(parameterName, parameterInfo.ParameterType,
                parameterInfo.IsOut, index, defaultValue, help);
        }

        /// <summary>
        /// Emits the code that resolves a generic type at run time. It returns the C variable
        /// holding the type name, or null when the type involves no generic parameters. All out and
        /// ref values are reset first, so callers see nulls and false for non-generic types.
        /// </summary>
        private string ProcessParameterForGenerics(Type type, string parameterName, 
            [MarshalAs(UnmanagedType.U1)] bool retval, out bool isTypeGeneric,
            out bool isMemberGeneric, out bool openNonGenericParameter,
            ref string typeId, ref string enumTypeId)
        {
            typeId = null;
            enumTypeId = null;
            openNonGenericParameter = false;
            isMemberGeneric = false;
            isTypeGeneric = false;

            bool containsGenericParameters = Module1.ContainsGenericParameters(type);
            bool isGenericParameter = Module1.IsGenericParameter(type);

            if (!containsGenericParameters && !isGenericParameter)
                return null;

            string parameterTypeVariableName = null;

            if (isGenericParameter)
            {
                // A generic parameter declared by a method counts as a member generic; any other
                // belongs to the type.
                isMemberGeneric = (Module1.DeclaringMethod(type) != null);
                isTypeGeneric = !isMemberGeneric;

                // Declare a variable to store the retrieved type
                string genericTypeName = type.Name;

                // _definedGenerics caches, for each generic name, the variable holding its type
                // name. A second parameter of type T then reuses the existing ids instead of
                // declaring them again.
                if (_definedGenerics == null)
                    _definedGenerics = new Hashtable();

                // Declare variable {0}TypeId and get the type. Make the call.
                string typeIdVariableName = string.Format("__{0}TypeId", genericTypeName);
                string enumTypeIdVariableName = string.Format("__{0}EnumTypeId", genericTypeName);
                typeId = typeIdVariableName;
                enumTypeId = enumTypeIdVariableName;

                if (_definedGenerics.ContainsKey(genericTypeName))
                    return (string)_definedGenerics[genericTypeName];

                DeclareVariable("unsigned int", typeIdVariableName, "0");
                DeclareVariable("unsigned int", enumTypeIdVariableName, "0");

                // By default the type name is the char * parameter named after the generic
                // parameter, added by ProcessTypeGenericParameters or
                // ProcessMemberGenericParameters.
                parameterTypeVariableName = genericTypeName;
                // A type generic on an instance member of a class has no such parameter, because
                // CreateFunction adds type generic names only for static or interface members. The
                // name then comes from _definedGenericTypeNames if known; otherwise it is read
                // from __instance at the parameter's position into __TTypeName, which cleanup
                // frees when non-null.
                if (isTypeGeneric && !_isStatic && _currentType != null && !_currentType.IsInterface)
                {
                    if (_definedGenericTypeNames != null &&
                        _definedGenericTypeNames.ContainsKey(genericTypeName))
                    {
                        parameterTypeVariableName = (string)_definedGenericTypeNames[genericTypeName];
                    }
                    else
                    {
                        parameterTypeVariableName = string.Format("__{0}TypeName", genericTypeName);
                        int parameterPosition = Module1.GenericParameterPosition(type);
                        DeclareVariable("char *", parameterTypeVariableName, "0");
                        _prologue.Append(Module1.GetGetGenericTypeParameterFunctionCall(
                            "__instance",
                            Module1.Quote(Module1.GetTypeFullName(_currentType)),
                            parameterPosition.ToString(),
                            Module1.GetAddressOfExpression(parameterTypeVariableName),
                            1));
                        _cleanup.Append(Module1.GetBeginIfBlock(parameterTypeVariableName, 1, true));
                        _cleanup.Append(Module1.GetFunctionCall(
                            "CDotNetFreeMemory", parameterTypeVariableName, 2, false));
                    }
                }

                // The prologue resolves the name to a type id. An id with modifier bits set is
                // rejected with CDotNetInvalidInputError, and an enum id triggers a second lookup
                // that fills the enum type id.
                _prologue.Append(Module1.GetGetTypeFromNameFunctionCall(
                    /* 0 */ "__assemblyHandle",
                    /* 1 */ parameterTypeVariableName,
                    /* 2 */ Module1.GetAddressOfExpression(typeIdVariableName),
                    /* 3 */ "0",
                    /* 4 */ 1));
                _prologue.Append(Module1.GetBeginIfBlock(
                    typeIdVariableName + " & CDOTNET_MODIFIER_MASK", 1, true));
                _prologue.Append("\t\t__errChk(CDotNetInvalidInputError);\r\n");

                _prologue.Append(Module1.GetBeginIfBlock(
                    typeIdVariableName + " == CDOTNET_ENUM", 1, true));
                _prologue.Append(Module1.GetGetEnumTypeFromNameFunctionCall(
                    "__assemblyHandle",
                    parameterTypeVariableName,
                    Module1.GetAddressOfExpression(enumTypeIdVariableName),
                    2));

                // The name is recorded only after all of its code is emitted, so the next use of
                // the same name returns early above.
                _definedGenerics.Add(genericTypeName, parameterTypeVariableName);
            }
            else if (!retval && !Module1.IsGenericTypeDefinition(type))
            {
                // Handle open constructed types
                StringCollection argTypes = new StringCollection();
                // GetOpenTypeFormatInfo returns a type name with numbered placeholders and fills
                // argTypes with the C variable that supplies each placeholder.
                string openTypeName = GetOpenTypeFormatInfo(type, argTypes);

                int numArgTypes = argTypes.Count;

                // A closed type name is built at run time only when at least one placeholder
                // exists. For a parameter items of type List<T>, this declares __itemsTypeName,
                // which cleanup frees, and __itemsTypeNames[1]. It assigns T's variable to element
                // 0 and makes the closed name from the placeholder text.
                openNonGenericParameter = (numArgTypes > 0);
                if (openNonGenericParameter)
                {
                    string variableName = string.Format("__{0}TypeName", parameterName);
                    parameterTypeVariableName = variableName;

                    DeclareVariable("char *", variableName, "0");

                    _cleanup.Append(Module1.GetBeginIfBlock(variableName, 1, true));
                    _cleanup.Append(Module1.GetFunctionCall(
                        "CDotNetFreeMemory", variableName, 2, false));

                    string argTypeArray = string.Format("__{0}TypeNames", parameterName);
                    DeclareArrayVariable(
                        /* 0 */ "char *",
                        /* 1 */ argTypeArray,
                        /* 2 */ numArgTypes);

                    for (int index = 0; index < numArgTypes; ++index)
                    {
                        _prologue.AppendFormat("\t{0}[{1}] = {2};\r\n",
                            argTypeArray, index, argTypes[index]);
                    }

                    _prologue.Append(Module1.GetMakeClosedTypeNameFunctionCall(
                        /* 0 */ "__assemblyHandle",
                        /* 1 */ Module1.Quote(openTypeName),
                        /* 2 */ numArgTypes.ToString(),
                        /* 3 */ Module1.GetCastExpression("const char **", argTypeArray),
                        /* 4 */ Module1.GetAddressOfExpression(variableName),
                        /* 5 */ 1));
                }
            }

            return parameterTypeVariableName;
        }

        /// <summary>
        /// Builds a type name in which each generic parameter is replaced by a numbered
        /// placeholder, and appends the C variable for each one to argTypes. Placeholder n matches
        /// argTypes[n] because the number is taken from argTypes.Count just before the add. A type
        /// with a FullName is returned unchanged, leaving argTypes untouched.
        /// </summary>
        private string GetOpenTypeFormatInfo(Type type, StringCollection argTypes)
        {
            if (type.FullName != null)
                return type.FullName;

            string typeName;
            // A type without a FullName that contains no generic parameters falls back to its
            // simple Name.
            if (!Module1.ContainsGenericParameters(type))
            {
                typeName = type.Name;
            }
            else
            {
                string name = Module1.GetBasicType(type).Name;
                string modifierString = Module1.GetTypeModifierString(type);

                StringBuilder builder = new StringBuilder();
                builder.Append(name);

                // Each argument becomes a bracketed entry. A concrete argument is written as
                // [name, assembly], recursing for nested generics, and a generic parameter as
                // [{n}]. For Dictionary<string, T> this gives Dictionary`2[[System.String,
                // X],[{0}]], where X is the full name of string's assembly, and argTypes receives
                // T's variable.
                Type[] genericArguments = Module1.GetGenericArguments(type);
                for (int index = 0;  index < genericArguments.Length; ++index)
                {
                    if (index == 0)
                        builder.Append("[");

                    Type argType = genericArguments[index];
                    if (!Module1.IsGenericParameter(argType))
                    {
                        builder.AppendFormat("[{0}, {1}]",
                            GetOpenTypeFormatInfo(argType, argTypes),
                            argType.Assembly.FullName);
                    }
                    else
                    {
                        // The tripled braces write a literal placeholder; with two names already
                        // collected this appends [{2}].
                        builder.AppendFormat("[{{{0}}}]", argTypes.Count);
                        string parameterName = argType.Name;

                        string typeVariableName;
                        // The variable is looked up in order. First a generic already resolved in
                        // _definedGenerics, then a name recorded in _definedGenericTypeNames.
                        // Next, for class instance members, a name read from __instance, which is
                        // declared, fetched, freed in cleanup and recorded. Otherwise the
                        // parameter name itself is used, matching the char * argument added for
                        // static, interface and constructor functions.
                        if (_definedGenerics != null &&
                            _definedGenerics.ContainsKey(parameterName))
                        {
                            typeVariableName = (string)_definedGenerics[parameterName];
                        }
                        else if (_definedGenericTypeNames != null &&
                            _definedGenericTypeNames.ContainsKey(parameterName))
                        {
                            typeVariableName = (string)_definedGenericTypeNames[parameterName];
                        }
                        else if (!_isStatic && _currentType != null && !_currentType.IsInterface)
                        {
                            if (_definedGenericTypeNames == null)
                                _definedGenericTypeNames = new Hashtable();

                            typeVariableName = string.Format("__{0}TypeName", parameterName);
                            int parameterPosition = Module1.GenericParameterPosition(argType);
                            DeclareVariable("char *", typeVariableName, "0");
                            _prologue.Append(Module1.GetGetGenericTypeParameterFunctionCall(
                                "__instance",
                                Module1.Quote(Module1.GetTypeFullName(_currentType)),
                                parameterPosition.ToString(),
                                Module1.GetAddressOfExpression(typeVariableName),
                                1));
                            _cleanup.Append(Module1.GetBeginIfBlock(typeVariableName, 1, true));
                            _cleanup.Append(Module1.GetFunctionCall(
                                "CDotNetFreeMemory", typeVariableName, 2, false));
                            _definedGenericTypeNames.Add(parameterName, typeVariableName);
                        }
                        else
                        {
                            typeVariableName = parameterName;
                        }

                        Debug.Assert(typeVariableName != null);
                        argTypes.Add(typeVariableName);
                    }

                    // Arguments are separated by commas, and the list is closed after the last
                    // one.
                    string suffix = index == genericArguments.Length - 1 ? "]" : ",";
                    builder.Append(suffix);
                }

                builder.Append(modifierString);

                // The assembly suffix is added only for types outside both the current assembly
                // and the runtime assembly.
                if (!type.Assembly.Equals(_generator.GetCurrentAssembly()) &&
                    !type.Assembly.Equals(Generator.GetRuntimeAssembly()))
                {
                    builder.Append(", ");
                    builder.Append(type.Assembly.FullName);
                }

                typeName = builder.ToString();
            }

            // Nested types are joined to their declaring type with +; other types are prefixed
            // with their namespace and a dot.
            if (Module1.IsNested(type))
                return string.Format("{0}+{1}", Module1.GetTypeFullName(type.DeclaringType), typeName);
            else
                return string.Format("{0}.{1}", type.Namespace, typeName);
        }

        /// <summary>
        /// Every declared parameter ends with a comma. The final __exception or void) entry closes
        /// the list, so it must come last.
        /// </summary>
        private void DeclareParameter(string type, string parameterName)
        {
            _signature.AppendFormat("\r\n\t{0} {1},", type, parameterName);
        }

        private void DeclareExceptionParameter()
        {
            _signature.Append("\r\n\tCDotNetHandle * __exception)");
        }
        /// <summary>
        /// Zero initialization together with the conditional discard in cleanup releases the handle
        /// on both the success and the error path, and skips the discard when the handle was never
        /// set.
        /// </summary>
        private void DeclareAssemblyHandle(string handleName)
        {
            DeclareVariable("CDotNetAssemblyHandle", handleName, "0");
            _cleanup.AppendFormat("\tif ({0})\r\n\t\tCDotNetDiscardAssemblyHandle({0});\r\n",
                handleName);
        }

        /// <summary>
        /// Same pattern for an object handle, released with CDotNetDiscardHandle in cleanup.
        /// </summary>
        private void DeclareHandle(string handleName)
        {
            DeclareVariable("CDotNetHandle", handleName, "0");
            _cleanup.AppendFormat("\tif ({0})\r\n\t\tCDotNetDiscardHandle({0});\r\n",
                handleName);
        }
        /// <summary>
        /// With an initializer, the declaration is written through Module1.Assign so that it
        /// carries its initial value; without one it is a bare declaration. Either way it goes to
        /// _locals, ahead of all prologue code.
        /// </summary>
        private void DeclareVariable(string type, string variableName, string initializer)
        {
            if (initializer != null)
            {
                Module1.Assign(_locals, type + " " + variableName, initializer, 1);
                return;
            }

            _locals.AppendFormat("\t{0} {1};\r\n", type, variableName);
        }

        private void DeclareVariable(string type, string variableName)
        {
            DeclareVariable(type, variableName, null);
        }

        /// <summary>
        /// The array is declared in _locals but filled in _prologue with one assignment per
        /// element, so the elements are set after the zero-out section.
        /// </summary>
        private void DeclareArrayVariable(string elementType, string variableName, string[] elements)
        {
            int numElements = elements.Length;
            _locals.AppendFormat("\t{0} {1}[{2}];\r\n", elementType, variableName, numElements);
            for (int index = 0; index < elements.Length; index++)
            {
                Module1.Assign(_prologue,
                    string.Format("{0}[{1}]", variableName, index),
                    elements[index], 1);
            }
        }

        /// <summary>
        /// Declares the array without initializing it.
        /// </summary>
        private void DeclareArrayVariable(string elementType, string variableName, int length)
        {
            _locals.AppendFormat("\t{0} {1}[{2}];\r\n", elementType, variableName, length);
        }

        /// <summary>
        /// The = {0} initializer zeroes every element of the C array.
        /// </summary>
        private void DeclareArrayVariableAndInitialize(string elementType, string variableName, int length)
        {
            _locals.AppendFormat("\t{0} {1}[{2}] = {{0}};\r\n", elementType, variableName, length);
        }

        private void DisposeScalar(StringBuilder builder, string parameter, string typeId, int nTabs)
        {
            // Appends a call to the generator's scalar dispose function with the parameter and its
            // type id, then notifies the generator through SetDisposeScalar.
            builder.Append(
                Module1.GetFunctionCall(Generator.DisposeScalarFunction, parameter, typeId, nTabs, false));
            _generator.SetDisposeScalar();
        }

        private void DisposeArray(StringBuilder builder, string parameter, string typeId,
            string lengths, int numLengths, int nTabs)
        {
            // Expands numLengths into one index expression per dimension of the lengths array,
            // then delegates. For example, numLengths 2 with lengths __dims passes the index 0 and
            // index 1 expressions of __dims.
            string[] arrayLengths = new string[numLengths];
            for (int index = 0; index < numLengths; ++index)
            {
                arrayLengths[index] = Module1.GetArrayIndexExpression(lengths, index);
            }

            DisposeArray(builder, parameter, typeId, arrayLengths, nTabs);
        }

        private void DisposeArray(StringBuilder builder, string parameter,
            string typeId, string[] lengths, int nTabs)
        {
            // Argument order is the array, its type id, the number of dimensions, then each
            // length; a two-dimensional array therefore produces five arguments.
            string[] parameters = new string[lengths.Length + 3];
            parameters[0] = parameter;
            parameters[1] = typeId;
            parameters[2] = lengths.Length.ToString();
            lengths.CopyTo(parameters, 3);
            builder.Append(Module1.GetFunctionCall(Generator.DisposeArrayFunction, parameters, nTabs, false));
            _generator.SetDisposeArray();
        }

        #endregion Construction

        #region Function Panel Manipulation

        private void CreateFP(string nodeName, string help)
        {
            // Skipped when FP output is excluded. A panel-in-use error reports this function as
            // excluded and sets _excludeFP, which turns every later FP step for it into a no-op
            // while the C code is still generated. Any other error goes to Module1.CheckCVI.
            if (!_excludeFP)
            {
                int err = _cvi.FPGenCreateFunctionPanel(
                    /* functionName */ nodeName,
                    /* description */  _name,
                    /* origin */       null,
                    /* help */         help,
                    out _fpFuncId);
                if (err == FPGenFuncPanelInUseError)
                {
                    _generator.ReportExcludedFP(_name);
                    _excludeFP = true;
                }
                else
                {
                    Module1.CheckCVI(err);
                }
            }
        }

        private void AddFPReturnValue()
        {
            // Adds the generator's return value parameter to the panel, with the same in-use
            // handling as CreateFP.
            if (!_excludeFP)
            {
                int err = _cvi.FPGenAddParamToFunction(_fpFuncId,
                    _generator.GetFPReturnValueParameterId());
                if (err == FPGenFuncPanelInUseError)
                {
                    _generator.ReportExcludedFP(_name);
                    _excludeFP = true;
                }
                else
                {
                    Module1.CheckCVI(err);
                }
            }
        }

        private void AddFPExceptionParameter()
        {
            // Adds the generator's exception parameter. Callers invoke it right after closing the
            // C signature with __exception, which keeps the panel and the signature in the same
            // order.
            if (!_excludeFP)
            {
                int err = _cvi.FPGenAddParamToFunction(_fpFuncId,
                    _generator.GetFPExceptionParameterId());

                if (err == FPGenFuncPanelInUseError)
                {
                    _generator.ReportExcludedFP(_name);
                    _excludeFP = true;
                }
                else
                {
                    Module1.CheckCVI(err);
                }
            }
        }

        private void AddFPParameter(string typeName, string paramName,
            [MarshalAs(UnmanagedType.U1)] bool @out, [MarshalAs(UnmanagedType.U1)] bool @ref,
            string help)
        {
            // Used for generated arguments such as __instance, generic names and callback
            // parameters. They carry DBNull.Value as the default, the same value used for
            // parameters without one.
            AddFPParameter(typeName, paramName, @out, @ref, false, null, false,
                DBNull.Value, help);
        }

        private void CommitFP()
        {
            // Inserts the finished panel into the generator's tree as a sibling. Any negative
            // result excludes this function, and the maximum nesting depth error also stops FP
            // generation for the whole generator. Success is reported through NotifyFPCommit.
            if (!_excludeFP)
            {
                int insertedFuncId;
                int err = _cvi.FPGenInsertFunctionInTree(
                    /* funcPanelTreeId */ _fpTreeId,
                    /* funcPanelId */     _fpFuncId,
                    /* siblingFuncId */   -1,
                    CVIFPGenFunctionInsertLocation.FPGenSibling,
                    out insertedFuncId);

                if (err < 0)
                {
                    _generator.ReportExcludedFP(_name);
                    _excludeFP = true;

                    // Give up trying to create this FP tree
                    if (err == FPGenMaxNestingDepthError)
                        _generator.StopFPGeneration();
                }
                else
                {
                    _generator.NotifyFPCommit();
                }
            }

            // The panel id is discarded whenever one is held, whether insertion succeeded, failed
            // or was skipped, and is reset to 0 so it is not released twice.
            int fpFuncId = _fpFuncId;
            if (fpFuncId != 0)
            {
                _cvi.FPGenDiscardFunctionPanel(fpFuncId);
                _fpFuncId = 0;
            }
        }

        #endregion FP

        #region XML

        private void GetXMLMethodNode(XmlDocument helpDoc, MethodInfo method, Type owningType)
        {
            // Queries the M kind with owningType, the method name and its parameter signature.
            // With no help document, _xmlNode keeps its previous value.
            if (helpDoc != null)
            {
                string methodSignature =
                    Module1.GetTypeFullName(owningType) + "." + method.Name +
                    Module1.GetXMLMethodSignatureString(method.GetParameters());

                string query = string.Format(Generator.XMLNodeQueryFormatString,
                    "M", methodSignature);

                _xmlNode = helpDoc.DocumentElement.SelectSingleNode(query);
            }
        }

        private void GetXMLPropertyNode(XmlDocument helpDoc, PropertyInfo property, Type owningType)
        {
            if (helpDoc != null)
            {
                // Index parameters are part of the signature, so each indexer overload finds its
                // own node.
                string propertySignature =
                    Module1.GetTypeFullName(owningType) + "." + property.Name +
                    Module1.GetXMLMethodSignatureString(property.GetIndexParameters());

                string query = string.Format(Generator.XMLNodeQueryFormatString,
                    "P", propertySignature);

                _xmlNode = helpDoc.DocumentElement.SelectSingleNode(query);
            }
        }

        #endregion XML

        #region Helpers

        private string GetInvocationString()
        {
            // Maps the four accessor kinds to their invocation constants. Methods and every other
            // FunctionType use CDOTNET_CALL_METHOD.
            switch (_functionType)
            {
                case FunctionType.GetProperty:
                    return "CDOTNET_GET_PROPERTY";

                case FunctionType.SetProperty:
                    return "CDOTNET_SET_PROPERTY";

                case FunctionType.GetField:
                    return "CDOTNET_GET_FIELD";

                case FunctionType.SetField:
                    return "CDOTNET_SET_FIELD";

                default:
                    return "CDOTNET_CALL_METHOD";
            }
        }

        private string GetCTypeName(Type type, ref string typeIdString)
        {
            return _generator.GetCTypeName(type, ref typeIdString);
        }

        private string GetCTypeName(Type type)
        {
            return _generator.GetCTypeName(type);
        }

        private string GetLoadAssemblyFunctionCall(Assembly assembly, string assemblyVariableName, int nTabs)
        {
            string assemblyName;
            // The current assembly is loaded through the generated __assemblyName variable, and
            // any other assembly by its quoted full name. Either way the handle is written through
            // the address of assemblyVariableName.
            if (_generator.GetCurrentAssembly().Equals(assembly))
                assemblyName = "__assemblyName";
            else
                assemblyName = Module1.Quote(assembly.FullName);

            return Module1.GetFunctionCall(
                /* 0 */ "CDotNetLoadAssembly",
                /* 1 */ new string[] { assemblyName, Module1.GetAddressOfExpression(assemblyVariableName) },
                /* 2 */ nTabs,
                /* 3 */ true);
        }

        private string GetLoadAssemblyFunctionCall(Assembly assembly, string assemblyVariableName)
        {
            return GetLoadAssemblyFunctionCall(assembly, assemblyVariableName, 1);
        }

        private string GetDiscardStatements()
        {
            // Returns an empty string when no discard code was collected. Otherwise the code is
            // wrapped in if (__error < 0), so those discards run only when the function fails,
            // after cleanup.
            if (_discard.Length == 0)
                return "";

            return Module1.GetBeginIfBlock("__error < 0", 1, false) +
                _discard.ToString() +
                Module1.GetEndBlock(1);
        }

        #endregion Helpers

        #region Fields

        /// <summary>
        /// Error codes from the FP generation interface, tested by name in CreateFP,
        /// AddFPReturnValue, AddFPExceptionParameter and CommitFP.
        /// </summary>
        private const int FPGenFuncPanelInUseError = -2147221452;
        private const int FPGenMaxNestingDepthError = -2147221486;

        private FunctionType _functionType;

        private Generator _generator;
        private string _name;

        /// <summary>
        /// Sections of the generated C function. GetDefinition joins them in declaration order,
        /// except that _discard is appended conditionally after _cleanup; _signature alone forms
        /// the prototype.
        /// </summary>
        private StringBuilder _signature;
        private StringBuilder _locals;
        private StringBuilder _zeroOut;
        private StringBuilder _prologue;
        private StringBuilder _call;
        private StringBuilder _epilogue;
        private StringBuilder _cleanup;
        private StringBuilder _discard;

        private _Application _cvi;
        /// <summary>
        /// _fpFuncId is the panel being built; 0 means no panel is held.
        /// </summary>
        private int _fpTreeId, _fpFuncId;
        /// <summary>
        /// Once true, every FP call for this function is skipped.
        /// </summary>
        private bool _excludeFP;

        /// <summary>
        /// XML documentation node for the current member; null when there is no help document or no
        /// match.
        /// </summary>
        private XmlNode _xmlNode;

        // Function-specific state variables
        private MemberInfo _currentMemberInfo;
        /// <summary>
        /// Set only by the member CreateFunction, so constructor functions leave it null.
        /// </summary>
        private Type _currentType;
        private bool _isStatic;

        /// <summary>
        /// Maps a generic parameter name to the variable holding its type name once that
        /// parameter's type ids are declared.
        /// </summary>
        private Hashtable _definedGenerics;
        /// <summary>
        /// Maps a generic parameter name to the variable holding its type name when the name came
        /// from a member generic argument or was read from the instance.
        /// </summary>
        private Hashtable _definedGenericTypeNames;

        private StringBuilder _callbackSignature;

        // Well-known C keywords
        private static readonly string[] CKeyWords =
        {
            "__int64",
            "asm",
            "auto",
            "break",
            "case",
            "char",
            "const",
            "continue",
            "default",
            "do",
            "double",
            "else",
            "enum",
            "extern",
            "float",
            "for",
            "goto",
            "if",
            "int",
            "long",
            "register",
            "return",
            "short",
            "signed",
            "sizeof",
            "static",
            "struct",
            "switch",
            "typedef",
            "union",
            "unsigned",
            "void",
            "volatile",
            "wchar_t",
            "while",
            "small",
        };
        #endregion Fields
    }
}
