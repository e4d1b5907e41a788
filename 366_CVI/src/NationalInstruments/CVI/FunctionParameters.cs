using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.CVI.Interop;

namespace NationalInstruments.CVI
{
    internal partial class Function
    {
        /// <summary>
        /// Added to a type id for a by-reference parameter (bit 12, see Module1.ConvertToObject).
        /// </summary>
        public static string ByRefTypeIdString = " | CDOTNET_REF";

        public static string InputLengthHelpFormatString = "Pass the number of elements in dimension {0} of {1}.";

        public static string OutputLengthsHelpFormatString =
            "Pass an array of {0} elements that receives the number of elements in each dimension of {1}, or 0.";

        // Delegate callback constructor
        /// <summary>
        /// The static function that the library calls when the delegate is invoked, with each
        /// argument in parameters[] pointing to a value of its C type. It calls the user's
        /// callback, passed as reserved, with the values, pointers for by-reference arguments, a
        /// pointer to the return value and callbackData. GetCallbackSignature gives the user's
        /// prototype.
        /// </summary>
        public Function(Generator generator, Type type, string functionName)
        {
            _generator = generator;
            _functionType = FunctionType.DelegateCallback;

            // The argument types of an open generic delegate are known only at run time.
            if (Module1.ContainsGenericParameters(type))
                throw new FunctionNotSupportedException();

            Initialize(functionName, true, true, false, true);
            _signature.Append(DelegateCallbackParameters);

            string callbackType = Module1.GetDelegateCallbackTypeName(functionName);
            _generator.RegisterFPType(callbackType, false);

            MethodInfo invokeMethod = type.GetMethod("Invoke");
            ParameterInfo[] parameters = invokeMethod.GetParameters();
            bool hasReturnValue = !invokeMethod.ReturnType.Equals(typeof(void));
            string[] arguments = new string[parameters.Length + (hasReturnValue ? 2 : 1)];

            _callbackSignature = new StringBuilder("(");
            for (int index = 0; index < parameters.Length; index++)
            {
                Type parameterType = parameters[index].ParameterType;
                string cType = GetCallbackTypeName(parameterType);
                string parameter = Module1.GetArrayIndexExpression("parameters", index);
                if (parameterType.IsByRef)
                {
                    cType = Module1.GetPointerType(cType);
                    arguments[index] = Module1.GetCastExpression(cType, parameter);
                }
                else
                {
                    arguments[index] = Module1.GetDerefExpression(
                        Module1.GetCastExpression(Module1.GetPointerType(cType), parameter));
                }

                string name = parameters[index].Name != null
                    ? GetCParameterName(parameters[index].Name)
                    : "parameter" + index;
                _callbackSignature.AppendFormat("\r\n\t\t{0} {1},", cType, name);
            }

            if (hasReturnValue)
            {
                string returnType = Module1.GetPointerType(GetCallbackTypeName(invokeMethod.ReturnType));
                arguments[parameters.Length] = Module1.GetCastExpression(returnType, "returnValue");
                _callbackSignature.AppendFormat("\r\n\t\t{0} {1},", returnType, ReturnValueString);
            }

            arguments[arguments.Length - 1] = "callbackData";
            _callbackSignature.Append("\r\n\t\tvoid * callbackData);\r\n");

            _call.Append(Module1.GetFunctionCall(
                "(" + Module1.GetCastExpression(callbackType, "reserved") + ")", arguments, 1, true));
        }

        /// <summary>
        /// Arrays reach a callback as handles, everything else as its C type.
        /// </summary>
        private string GetCallbackTypeName(Type type)
        {
            while (type.IsByRef)
                type = type.GetElementType();
            return type.IsArray ? "CDotNetHandle" : GetCTypeName(type);
        }

        /// <summary>
        /// A parameter named like a C keyword gets a leading underscore: int gives _int.
        /// </summary>
        private static string GetCParameterName(string name)
        {
            string cName = Module1.GetCString(name);
            return Array.IndexOf(CKeyWords, cName) >= 0 ? "_" + cName : cName;
        }

        /// <summary>
        /// The name of a local or extra parameter that belongs to a parameter: x and Array give
        /// __xArray, and __returnValue gives __returnValueArray.
        /// </summary>
        private static string GetLocalName(string name, string suffix)
        {
            return (name.StartsWith("__") ? name : "__" + name) + suffix;
        }

        /// <summary>
        /// Declares the C parameters for one .NET parameter and fills its entries of
        /// __parameterTypes and __parameters. A value goes in as it is, an enum as a handle made by
        /// the enum's creation function, an array as a C buffer with one length per dimension. A
        /// by-reference parameter becomes a pointer that receives the result; a string or handle
        /// it received is disposed again when the function fails. A generic parameter takes the
        /// address of a value of the type named at run time: cTypeId and cEnumTypeId receive the
        /// statements that give that type, and cOpenTypeNameVariable receives the statement that
        /// names an open constructed type.
        /// </summary>
        private unsafe void ProcessParameter(string parameterName, Type parameterType,
            [MarshalAs(UnmanagedType.U1)] bool @out, int index,
            ref string cTypeId, ref string cEnumTypeId, ref string cOpenTypeNameVariable,
            object defaultValue, string help)
        {
            if (help == null)
                help = Module1.GetXMLParameterHelp(_xmlNode, parameterName);
            string name = GetCParameterName(parameterName);

            bool byRef = parameterType.IsByRef;
            Type type = parameterType;
            while (type.IsByRef)
                type = type.GetElementType();
            if (type.IsPointer || (type.IsArray && Module1.ContainsGenericParameters(type)))
                throw new FunctionNotSupportedException();

            string typeSlot = Module1.GetArrayIndexExpression(ParameterTypesString, index);
            string valueSlot = Module1.GetArrayIndexExpression(ParametersString, index);
            string typeNameSlot = Module1.GetArrayIndexExpression(ParameterTypeNamesString, index);
            string byRefTypeId = byRef ? ByRefTypeIdString : "";

            bool isTypeGeneric, isMemberGeneric, openNonGenericParameter;
            string typeIdVariable = null;
            string enumTypeIdVariable = null;
            string typeNameVariable = ProcessParameterForGenerics(type, name, false, out isTypeGeneric,
                out isMemberGeneric, out openNonGenericParameter, ref typeIdVariable, ref enumTypeIdVariable);

            if (isTypeGeneric || isMemberGeneric)
            {
                DeclareParameter("void *", name);
                AddFPParameter("void *", name, byRef, byRef && !@out, false, null, false, null, help);
                Module1.Assign(_prologue, typeSlot, typeIdVariable + byRefTypeId, 1);
                Module1.Assign(_prologue, valueSlot, name, 1);
                cTypeId = Module1.GetAssignStatement(typeNameSlot, typeNameVariable, 1);
                // An enum value is passed as its underlying type; the type name says which enum.
                cEnumTypeId = Module1.GetBeginIfBlock(typeIdVariable + " == CDOTNET_ENUM", 1, true) +
                    Module1.GetAssignStatement(typeSlot, enumTypeIdVariable + byRefTypeId, 2);
                return;
            }

            if (openNonGenericParameter)
                cOpenTypeNameVariable = Module1.GetAssignStatement(typeNameSlot, typeNameVariable, 1);

            Type elementType = null;
            int rank;
            bool convertible;
            if (Module1.GetTypeArrayInfo(type, ref elementType, &rank, &convertible) && convertible)
            {
                string arrayHandle = byRef
                    ? ProcessOutputArray(name, name, elementType, rank, help)
                    : ProcessInputArray(name, elementType, rank, help);
                Module1.Assign(_prologue, typeSlot, "CDOTNET_OBJECT" + byRefTypeId, 1);
                Module1.Assign(_prologue, valueSlot, Module1.GetAddressOfExpression(arrayHandle), 1);
                return;
            }

            uint typeId;
            string typeIdString = null;
            string cType = _generator.GetCTypeName(type, ref typeIdString, false, &typeId);
            DeclareParameter(byRef ? Module1.GetPointerType(cType) : cType, name);
            if (type.IsEnum && defaultValue != null && !(defaultValue is DBNull))
                defaultValue = Enum.ToObject(type, defaultValue);
            AddFPParameter(cType, name, byRef, byRef && !@out, type.IsEnum,
                type.IsEnum ? _generator.GetCTypeName(type, true) : null, type.Equals(typeof(bool)),
                defaultValue, help);

            string value = byRef ? name : Module1.GetAddressOfExpression(name);
            if (type.IsEnum)
            {
                // The library takes and gives an enum as a handle to the boxed value.
                string enumHandle = GetLocalName(name, "Handle");
                DeclareHandle(enumHandle);
                if (byRef)
                {
                    _epilogue.Append(Module1.GetBeginIfBlock(name, 1, true));
                    _epilogue.Append(Module1.GetGetEnumValueFunctionCall(enumHandle, name, 2));
                }
                else
                {
                    string creationFunction = _generator.GetEnumCreationFunction(type);
                    if (creationFunction == null)
                        throw new FunctionNotSupportedException();
                    _prologue.Append(Module1.GetFunctionCall(creationFunction, new string[] {
                        Module1.GetAddressOfExpression(name),
                        Module1.GetAddressOfExpression(enumHandle),
                        "__exception" }, 1, true));
                }
                value = Module1.GetAddressOfExpression(enumHandle);
            }
            else if (byRef && (typeId == 1 || typeId >= 17))
            {
                Module1.AssignPointerToNullWithCheck(_zeroOut, name, 1);
                DisposeScalar(_discard, name, typeIdString, 2);
            }

            Module1.Assign(_prologue, typeSlot, typeIdString + byRefTypeId, 1);
            Module1.Assign(_prologue, valueSlot, value, 1);
        }

        /// <summary>
        /// Takes the elements and the length of each dimension (__xLength for one dimension,
        /// __xLength0, __xLength1, ... for more) and copies them into a new .NET array, whose
        /// handle is returned. Arrays of enums, structs and objects are created with their .NET
        /// element type.
        /// </summary>
        private string ProcessInputArray(string name, Type elementType, int rank, string help)
        {
            string elementTypeId = null;
            string cElementType = GetCTypeName(elementType, ref elementTypeId);
            DeclareParameter(Module1.GetPointerType(cElementType), name);
            AddFPParameter(Module1.GetArrayType(cElementType), name, false, false, help);

            string[] lengths = new string[rank];
            for (int dimension = 0; dimension < rank; dimension++)
            {
                lengths[dimension] = GetLocalName(name, rank == 1 ? "Length" : "Length" + dimension);
                DeclareParameter("ssize_t", lengths[dimension]);
                AddFPParameter("ssize_t", lengths[dimension], false, false,
                    string.Format(InputLengthHelpFormatString, dimension, name));
            }

            string arrayHandle = GetLocalName(name, "Array");
            string lengthsVariable = GetLocalName(name, "Lengths");
            DeclareHandle(arrayHandle);
            DeclareArrayVariable("ssize_t", lengthsVariable, lengths);

            if (Module1.IsBasicType(elementType))
            {
                _prologue.Append(Module1.GetCreateArrayFunctionCall(elementTypeId, rank.ToString(), "0",
                    lengthsVariable, name, Module1.GetAddressOfExpression(arrayHandle), 1));
            }
            else
            {
                _prologue.Append(Module1.GetCreateTypedArrayFunctionCall("__assemblyHandle",
                    Module1.Quote(_generator.GetAssemblyQualifiedTypeNameIfNeeded(elementType)), rank.ToString(),
                    "0", lengthsVariable, name, Module1.GetAddressOfExpression(arrayHandle), 1));
            }
            return arrayHandle;
        }

        /// <summary>
        /// Gives a .NET array back as an element buffer, which the library allocates and the
        /// caller frees with CDotNetFreeMemory, and the length of each dimension. Returns the
        /// handle that receives the array.
        /// </summary>
        private string ProcessOutputArray(string name, string fpName, Type elementType, int rank, string help)
        {
            string elementTypeId = null;
            string cElementType = GetCTypeName(elementType, ref elementTypeId);
            string lengthName = GetLocalName(name, "Length");
            string arrayHandle = GetLocalName(name, "Array");
            string lengths = GetLocalName(name, "Lengths");

            DeclareParameter(Module1.GetPointerType(Module1.GetPointerType(cElementType)), name);
            AddFPParameter(Module1.GetArrayType(cElementType), fpName, true, false, help);
            DeclareParameter("ssize_t *", lengthName);
            AddFPParameter("ssize_t", fpName + " Length", true, false,
                string.Format(OutputLengthsHelpFormatString, rank, fpName));

            Module1.AssignPointerToNullWithCheck(_zeroOut, name, 1);
            DeclareHandle(arrayHandle);
            DeclareArrayVariableAndInitialize("ssize_t", lengths, rank);

            _epilogue.Append(Module1.GetBeginIfBlock(arrayHandle, 1, false));
            for (int dimension = 0; dimension < rank; dimension++)
            {
                _epilogue.Append(Module1.GetGetArrayLengthFunctionCall(arrayHandle, dimension.ToString(),
                    Module1.GetAddressOfExpression(Module1.GetArrayIndexExpression(lengths, dimension)), 2));
            }
            _epilogue.Append(Module1.GetBeginIfBlock(name, 2, true));
            _epilogue.Append(Module1.GetGetArrayElementsFunctionCall(arrayHandle, elementTypeId, "0", name, 3));
            _epilogue.Append(Module1.GetEndBlock(1));

            _epilogue.Append(Module1.GetBeginIfBlock(lengthName, 1, false));
            for (int dimension = 0; dimension < rank; dimension++)
            {
                Module1.Assign(_epilogue, Module1.GetArrayIndexExpression(lengthName, dimension),
                    Module1.GetArrayIndexExpression(lengths, dimension), 2);
            }
            _epilogue.Append(Module1.GetEndBlock(1));

            DisposeArray(_discard, name, elementTypeId, lengths, rank, 2);
            return arrayHandle;
        }

        /// <summary>
        /// Adds the __returnValue output parameter, unless the member returns void, and gives the
        /// type id and the variable that the invoke call receives the value in ("0" and "0" for
        /// void). Enums and arrays come back through a handle, as for by-reference parameters.
        /// </summary>
        private unsafe void ProcessReturnValue(Type returnType, ref string cReturnValueTypeId, ref string returnValueVariable)
        {
            if (returnType.Equals(typeof(void)))
            {
                cReturnValueTypeId = "0";
                returnValueVariable = "0";
                return;
            }
            if (returnType.IsByRef || returnType.IsPointer ||
                (returnType.IsArray && Module1.ContainsGenericParameters(returnType)))
                throw new FunctionNotSupportedException();

            string help = Module1.GetXMLReturnValueHelp(_xmlNode);
            returnValueVariable = ReturnValueString;

            bool isTypeGeneric, isMemberGeneric, openNonGenericParameter;
            string typeIdVariable = null;
            string enumTypeIdVariable = null;
            ProcessParameterForGenerics(returnType, ReturnValueString, true, out isTypeGeneric,
                out isMemberGeneric, out openNonGenericParameter, ref typeIdVariable, ref enumTypeIdVariable);
            if (isTypeGeneric || isMemberGeneric)
            {
                DeclareParameter("void *", ReturnValueString);
                AddFPParameter("void *", "Return Value", true, false, help);
                cReturnValueTypeId = string.Format("({0} == CDOTNET_ENUM ? {1} : {0})", typeIdVariable, enumTypeIdVariable);
                return;
            }

            Type elementType = null;
            int rank;
            bool convertible;
            if (Module1.GetTypeArrayInfo(returnType, ref elementType, &rank, &convertible) && convertible)
            {
                cReturnValueTypeId = "CDOTNET_OBJECT";
                returnValueVariable = Module1.GetAddressOfExpression(
                    ProcessOutputArray(ReturnValueString, "Return Value", elementType, rank, help));
                return;
            }

            uint typeId;
            string typeIdString = null;
            string cType = _generator.GetCTypeName(returnType, ref typeIdString, false, &typeId);
            DeclareParameter(Module1.GetPointerType(cType), ReturnValueString);
            AddFPParameter(cType, "Return Value", true, false, help);
            cReturnValueTypeId = typeIdString;

            if (returnType.IsEnum)
            {
                string enumHandle = GetLocalName(ReturnValueString, "Handle");
                DeclareHandle(enumHandle);
                _epilogue.Append(Module1.GetBeginIfBlock(ReturnValueString, 1, true));
                _epilogue.Append(Module1.GetGetEnumValueFunctionCall(enumHandle, ReturnValueString, 2));
                returnValueVariable = Module1.GetAddressOfExpression(enumHandle);
            }
            else if (typeId == 1 || typeId >= 17)
            {
                Module1.AssignPointerToNullWithCheck(_zeroOut, ReturnValueString, 1);
                DisposeScalar(_discard, ReturnValueString, typeIdString, 2);
            }
        }

        /// <summary>
        /// Adds one control to the function panel. The default value, when the parameter has one,
        /// is written as C: an enum label, 1 or 0 for a boolean, a quoted string, a number.
        /// </summary>
        private void AddFPParameter(string typeName, string paramName,
            [MarshalAs(UnmanagedType.U1)] bool @out, [MarshalAs(UnmanagedType.U1)] bool @ref,
            [MarshalAs(UnmanagedType.U1)] bool isEnum, string enumTypeName,
            [MarshalAs(UnmanagedType.U1)] bool isBoolean, object defaultValue, string help)
        {
            if (_excludeFP)
                return;

            string defaultText = null;
            if (!@out && defaultValue != null && !(defaultValue is DBNull))
            {
                string label = isEnum ? Enum.GetName(defaultValue.GetType(), defaultValue) : null;
                if (label != null)
                    defaultText = Module1.GetEnumLabel(_generator, enumTypeName, label);
                else if (defaultValue is Enum)
                    defaultText = ((Enum)defaultValue).ToString("D");
                else if (isBoolean)
                    defaultText = Convert.ToBoolean(defaultValue) ? "1" : "0";
                else if (defaultValue is string)
                    defaultText = Module1.Quote((string)defaultValue);
                else if (defaultValue is char)
                    defaultText = ((int)(char)defaultValue).ToString();
                else
                    defaultText = Convert.ToString(defaultValue, CultureInfo.InvariantCulture);
            }

            CVIFPGenParamDirection direction = @ref ? CVIFPGenParamDirection.InputOutput
                : @out ? CVIFPGenParamDirection.Output : CVIFPGenParamDirection.Input;
            int paramCtrlId;
            int err = _cvi.FPGenCreateParamCtrl(paramName, typeName, direction, defaultText, help, out paramCtrlId);
            if (err >= 0)
            {
                err = _cvi.FPGenAddParamToFunction(_fpFuncId, paramCtrlId);
                _cvi.FPGenDiscardParamCtrl(paramCtrlId);
            }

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

        /// <summary>
        /// A type with a license provider is licensed here, at design time, by its own provider.
        /// The key the provider saves is handed to the library before the instance is created, so
        /// that the run-time license context gives it back to the provider. When the provider
        /// grants no license nothing is handed on, the report says so, and creating the instance
        /// fails with the provider's license error.
        /// </summary>
        private void RegisterLicense(Type type)
        {
            if (!type.IsDefined(typeof(LicenseProviderAttribute), true))
                return;

            CDotNetDesigntimeLicenseContext context = new CDotNetDesigntimeLicenseContext();
            LicenseContext previousContext = LicenseManager.CurrentContext;
            License license = null;
            try
            {
                LicenseManager.CurrentContext = context;
                LicenseManager.IsValid(type, null, out license);
            }
            finally
            {
                LicenseManager.CurrentContext = previousContext;
                if (license != null)
                    license.Dispose();
            }

            string typeName = Module1.GetTypeFullName(type);
            string key = context.GetSavedLicenseKey(type, null);
            if (key == null)
            {
                _generator.ReportOtherMessage(string.Format("{0}:\r\nNo license was granted for this type.", typeName));
                return;
            }

            _prologue.Append(Module1.GetFunctionCall("CDotNetRegisterLicense", new string[] {
                "__assemblyHandle",
                Module1.Quote(typeName),
                Module1.Quote(key.Replace("\\", "\\\\").Replace("\"", "\\\"")) }, 1, true));
        }
    }
}
