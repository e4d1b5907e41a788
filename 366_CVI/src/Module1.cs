/*
 * Static helpers serve two jobs: generating C source text that wraps .NET assemblies, and moving
 * values between raw native memory and .NET objects. The text helpers turn reflected names into C
 * identifiers and format C statements and CDotNet* calls, most wrapped in __errChk. They also map
 * enum members to labels and hexadecimal values and flatten XML documentation into plain help
 * text. The marshalling helpers read and write parameters and array elements through untyped
 * pointers, chosen by a packed type id: its low 12 bits select a kind (1 is string, up to 18), and
 * bits 12, 13 and 14 mark by-reference, array and custom-handle values. Object references cross
 * the boundary as GCHandle values kept in 8-byte slots, resolved by ToObject and released by
 * FreeHandle, and HandleException turns exceptions into negative status codes, optionally storing
 * a handle to the exception.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Security;
using NationalInstruments.CVI;

internal partial class Module1
{
    /// <summary>
    /// Replaces every backtick in a reflected name with "_T", so the generic arity marker becomes
    /// part of a C identifier; for example "List`1" becomes "List_T1".
    /// </summary>
    internal static string ReplaceGenericMarkers(string @string)
    {
        return Regex.Replace(@string, "`", "_T");
    }

    /// <summary>
    /// Turns a .NET type or member name into a valid C identifier in a fixed order of steps: trim,
    /// drop everything from the first '[' on, and trim trailing bracket, pointer, reference and
    /// comma marks. It then rewrites backticks, replaces every other character outside letters,
    /// digits and underscore with '_', and adds a leading '_' if the result starts with a digit.
    /// Example: "List`1[System.Int32]" loses "[System.Int32]", becomes "List_T1" and needs no
    /// further change.
    /// </summary>
    internal static string GetCString(string @string)
    {
        @string = @string.Trim();
        // Cutting at the first '[' removes generic argument lists and array ranks together, so
        // "Int32[,]" and "Dictionary`2[K,V]" keep only the part before the bracket. This must run
        // before the character replacement below, or the brackets and commas would turn into
        // underscores and stay in the name.
        @string = Regex.Replace(@string, "\\[.*", string.Empty);
        @string = @string.TrimEnd(new char[] { '[', ']', '*', '&', ',' });
        @string = Regex.Replace(@string, "`", "_T");
        // After this step every character is a letter, digit or underscore; the dots and plus
        // signs of namespaces and nested types become underscores, so "NS.Outer+Inner" becomes
        // "NS_Outer_Inner" and "A.B" maps to the same identifier as "A_B".
        @string = Regex.Replace(@string, "[^a-zA-Z_0-9]", "_");
        Match match = Regex.Match(@string, "[0-9]");
        // C identifiers cannot start with a digit, so a leading digit gets an underscore prefix:
        // "3D.Point*" is trimmed to "3D.Point", rewritten to "3D_Point" and returned as
        // "_3D_Point". An input that trims to nothing stays empty because the digit match fails.
        if (match.Success && match.Index == 0)
        {
            @string = string.Format("_{0}", @string);
        }
        return @string;
    }

    /// <summary>
    /// True only for the sixteen exact types listed: the eleven numeric types from short to
    /// decimal, plus bool, char, IntPtr, string and object. Type.Equals compares the exact type, so
    /// by-reference, array and enum forms of these types give false, as do all other classes and
    /// structs. Unlike IsBasicType it accepts object and rejects UIntPtr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsTypeConvertible(Type type)
    {
        return type.Equals(typeof(short))
            || type.Equals(typeof(int))
            || type.Equals(typeof(long))
            || type.Equals(typeof(ushort))
            || type.Equals(typeof(uint))
            || type.Equals(typeof(ulong))
            || type.Equals(typeof(byte))
            || type.Equals(typeof(sbyte))
            || type.Equals(typeof(float))
            || type.Equals(typeof(double))
            || type.Equals(typeof(decimal))
            || type.Equals(typeof(bool))
            || type.Equals(typeof(char))
            || type.Equals(typeof(IntPtr))
            || type.Equals(typeof(string))
            || type.Equals(typeof(object));
    }

    /// <summary>
    /// Accepts every CLR primitive type plus string, decimal and IntPtr. Primitives include
    /// UIntPtr, char and bool but not decimal or string, hence the explicit tests; enums are not
    /// primitive and give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBasicType(Type type)
    {
        return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(IntPtr);
    }

    /// <summary>
    /// Wraps the text in double quotes as it stands; no character inside is escaped.
    /// </summary>
    internal static string Quote(string @string)
    {
        string quote = "\"";
        return quote + @string + quote;
    }

    /// <summary>
    /// Returns the simple assembly name, without version, culture or public key token.
    /// </summary>
    internal static string GetAssemblyName(Assembly assembly)
    {
        return assembly.GetName().Name;
    }

    /// <summary>
    /// Each Get...FunctionCall helper below passes its arguments, already formatted as C
    /// expressions, to GetFunctionCall in the order of its own parameter list, with the __errChk
    /// wrapper on. The order of each array is the order of the emitted C arguments, so reordering
    /// an entry changes the generated call.
    /// </summary>
    internal static string GetCreateInstanceFunctionCall(string assembly, string typeName, string instance, string numParameters, string parameterTypes, string parameters, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetCreateInstance", new string[] { assembly, typeName, instance, numParameters, parameterTypes, parameters, exception }, nTabs, true);
    }

    internal static string GetInvokeMemberFunctionCall(string assembly, string typeName, string instance, string invokeKind, string name, string numParameters, string parameterTypes, string parameters, string returnType, string returnValue, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetInvokeMember", new string[] { assembly, typeName, instance, invokeKind, name, numParameters, parameterTypes, parameters, returnType, returnValue, exception }, nTabs, true);
    }

    internal static string GetInvokeStaticMemberFunctionCall(string assembly, string typeName, string invokeKind, string name, string numParameters, string parameterTypes, string parameters, string returnType, string returnValue, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetInvokeStaticMember", new string[] { assembly, typeName, invokeKind, name, numParameters, parameterTypes, parameters, returnType, returnValue, exception }, nTabs, true);
    }

    /// <summary>
    /// The generic variants add a count and a list of generic type arguments next to the type name,
    /// and for members a second count and list for method-level generic arguments;
    /// parameterTypeNames travels beside parameterTypes so each generic call gets both.
    /// </summary>
    internal static string GetCreateGenericInstanceFunctionCall(string assembly, string typeName, string numGenericTypes, string genericTypes, string instance, string numParameters, string parameterTypeNames, string parameterTypes, string parameters, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetCreateGenericInstance", new string[] { assembly, typeName, numGenericTypes, genericTypes, instance, numParameters, parameterTypeNames, parameterTypes, parameters, exception }, nTabs, true);
    }

    internal static string GetCreateDelegateFunctionCall(string assembly, string typeName, string numGenericTypes, string genericTypes, string callback, string callbackData, string reserved, string instance, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetCreateDelegate", new string[] { assembly, typeName, numGenericTypes, genericTypes, callback, callbackData, reserved, instance, exception }, nTabs, true);
    }

    internal static string GetInvokeGenericMemberFunctionCall(string assembly, string typeName, string instance, string invokeKind, string name, string numMemberGenericTypes, string memberGenericTypes, string numParameters, string parameterTypeNames, string parameterTypes, string parameters, string returnType, string returnValue, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetInvokeGenericMember", new string[] { assembly, typeName, instance, invokeKind, name, numMemberGenericTypes, memberGenericTypes, numParameters, parameterTypeNames, parameterTypes, parameters, returnType, returnValue, exception }, nTabs, true);
    }

    internal static string GetInvokeGenericStaticMemberFunctionCall(string assembly, string typeName, string numGenericTypes, string genericTypes, string invokeKind, string name, string numMemberGenericTypes, string memberGenericTypes, string numParameters, string parameterTypeNames, string parameterTypes, string parameters, string returnType, string returnValue, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetInvokeGenericStaticMember", new string[] { assembly, typeName, numGenericTypes, genericTypes, invokeKind, name, numMemberGenericTypes, memberGenericTypes, numParameters, parameterTypeNames, parameterTypes, parameters, returnType, returnValue, exception }, nTabs, true);
    }

    internal static string GetInvokeGenericInterfaceMemberFunctionCall(string assembly, string typeName, string numGenericTypes, string genericTypes, string instance, string invokeKind, string name, string numMemberGenericTypes, string memberGenericTypes, string numParameters, string parameterTypeNames, string parameterTypes, string parameters, string returnType, string returnValue, string exception, int nTabs)
    {
        return GetFunctionCall("CDotNetInvokeGenericInterfaceMember", new string[] { assembly, typeName, numGenericTypes, genericTypes, instance, invokeKind, name, numMemberGenericTypes, memberGenericTypes, numParameters, parameterTypeNames, parameterTypes, parameters, returnType, returnValue, exception }, nTabs, true);
    }

    /// <summary>
    /// CDotNetCreateArray receives an element kind, while the typed variant below names the element
    /// type through assembly and type name; both then take rank, per-dimension lower bounds and
    /// lengths, the element buffer and the output array variable.
    /// </summary>
    internal static string GetCreateArrayFunctionCall(string elementType, string rank, string lowerBounds, string lengths, string elements, string arrayStr, int nTabs)
    {
        return GetFunctionCall("CDotNetCreateArray", new string[] { elementType, rank, lowerBounds, lengths, elements, arrayStr }, nTabs, true);
    }

    internal static string GetCreateTypedArrayFunctionCall(string assembly, string typeName, string rank, string lowerBounds, string lengths, string elements, string arrayStr, int nTabs)
    {
        return GetFunctionCall("CDotNetCreateTypedArray", new string[] { assembly, typeName, rank, lowerBounds, lengths, elements, arrayStr }, nTabs, true);
    }

    /// <summary>
    /// Produces the same shape as the other helpers through local variables:
    /// "__errChk(CDotNetGetEnumValue(" followed by handle and value on their own indented lines.
    /// </summary>
    internal static string GetGetEnumValueFunctionCall(string handle, string value, int nTabs)
    {
        string name = "CDotNetGetEnumValue";
        string[] parameters = new string[] { handle, value };
        return GetFunctionCall(name, parameters, nTabs, true);
    }

    internal static string GetGetArrayElementsFunctionCall(string arrayStr, string elementType, string numElements, string elements, int nTabs)
    {
        return GetFunctionCall("CDotNetGetArrayElements", new string[] { arrayStr, elementType, numElements, elements }, nTabs, true);
    }

    /// <summary>
    /// Goes through the three-string overload of GetFunctionCall, which only packs the arguments
    /// into an array, so the output matches the array-based helpers.
    /// </summary>
    internal static string GetGetArrayLengthFunctionCall(string arrayStr, string dimension, string length, int nTabs)
    {
        return GetFunctionCall("CDotNetGetArrayLength", arrayStr, dimension, length, nTabs, true);
    }

    internal static string GetGetGenericTypeParameterFunctionCall(string @object, string type, string index, string parameter, int nTabs)
    {
        return GetFunctionCall("CDotNetGetGenericTypeParameter", new string[] { @object, type, index, parameter }, nTabs, true);
    }

    internal static string GetGetTypeFromNameFunctionCall(string assembly, string type, string id, string handle, int nTabs)
    {
        return GetFunctionCall("CDotNetGetTypeFromName", new string[] { assembly, type, id, handle }, nTabs, true);
    }

    internal static string GetGetEnumTypeFromNameFunctionCall(string assembly, string type, string id, int nTabs)
    {
        return GetFunctionCall("CDotNetGetEnumTypeFromName", assembly, type, id, nTabs, true);
    }

    /// <summary>
    /// The C function name comes from Generator.MakeClosedTypeNameFunction rather than a literal;
    /// the next helper takes its name from Generator.MakeQualifiedTypeNameFunction the same way.
    /// </summary>
    internal static string GetMakeClosedTypeNameFunctionCall(string assembly, string openTypeFmt, string numTypeArgs, string typeArgs, string closedTypeName, int nTabs)
    {
        return GetFunctionCall(Generator.MakeClosedTypeNameFunction, new string[] { assembly, openTypeFmt, numTypeArgs, typeArgs, closedTypeName }, nTabs, true);
    }

    internal static string GetMakeQualifiedTypeNameFunctionCall(string assembly, string typeName, string qualifier, string qualifiedTypeName, int nTabs)
    {
        return GetFunctionCall(Generator.MakeQualifiedTypeNameFunction, new string[] { assembly, typeName, qualifier, qualifiedTypeName }, nTabs, true);
    }

    internal static string GetGetDelegateParameterTypeFunctionCall(string delegateStr, string parameterIndex, string assembly, string typeName, string typeId, string elementType, int nTabs)
    {
        return GetFunctionCall("CDotNetGetDelegateParameterType", new string[] { delegateStr, parameterIndex, assembly, typeName, typeId, elementType }, nTabs, true);
    }

    /// <summary>
    /// These overloads only wrap their arguments in an array. A single argument reaches the
    /// one-parameter path below and is printed inline, unlike two or three.
    /// </summary>
    internal static string GetFunctionCall(string name, string param, int nTabs, [MarshalAs(UnmanagedType.U1)] bool errChk)
    {
        return GetFunctionCall(name, new string[] { param }, nTabs, errChk);
    }

    internal static string GetFunctionCall(string name, string param1, string param2, int nTabs, [MarshalAs(UnmanagedType.U1)] bool errChk)
    {
        return GetFunctionCall(name, new string[] { param1, param2 }, nTabs, errChk);
    }

    internal static string GetFunctionCall(string name, string param1, string param2, string param3, int nTabs, [MarshalAs(UnmanagedType.U1)] bool errChk)
    {
        return GetFunctionCall(name, new string[] { param1, param2, param3 }, nTabs, errChk);
    }

    /// <summary>
    /// Formats one C call statement: nTabs tabs, an optional "__errChk(" wrapper, the call, then
    /// ";" and CRLF. One parameter is written inline; otherwise each parameter goes on its own
    /// line, one tab deeper than the statement. Example: name "F", parameters {"a","b"}, nTabs 1
    /// and errChk true give a tab, "__errChk(F(", CRLF, two tabs, "a, ", CRLF, two tabs, "b", then
    /// "));" and CRLF.
    /// </summary>
    internal static string GetFunctionCall(string name, string[] parameters, int nTabs, [MarshalAs(UnmanagedType.U1)] bool errChk)
    {
        StringBuilder builder = new StringBuilder();

        string tabs = new String('\t', nTabs);
        builder.Append(tabs);
        if (errChk)
        {
            builder.Append("__errChk(");
        }
        builder.Append(name);
        builder.Append("(");

        int nParams = parameters.Length;

        // Zero parameters also take the else branch, but the loop does not run, so the output is
        // "F()" with nothing inside; a null array throws on reading Length.
        if (nParams == 1)
        {
            builder.Append(parameters[0]);
        }
        else
        {
            for (int i = 0; i < nParams; i++)
            {
                // The line break comes before each parameter, the first included, so the opening
                // parenthesis stays on the statement's line. The separator ", " follows every
                // parameter but the last, so each broken line ends with a comma and a space.
                builder.Append("\r\n\t");
                builder.Append(tabs);
                builder.Append(parameters[i]);
                if (i < parameters.Length - 1)
                {
                    builder.Append(", ");
                }
            }
        }

        // Closes the __errChk wrapper before the call's own parenthesis and semicolon, so the
        // parentheses balance with the opening written above in both modes.
        if (errChk)
        {
            builder.Append(")");
        }
        builder.Append(");\r\n");

        return builder.ToString();
    }

    /// <summary>
    /// Appends "*variable = 0;" at the given indent, clearing the value the pointer refers to
    /// rather than the pointer itself.
    /// </summary>
    internal static void AssignPointerToNull(StringBuilder target, string variable, int nTabs)
    {
        target.Append(GetAssignPointerToNullStatement(variable, nTabs));
    }

    /// <summary>
    /// Emits "if (variable)" with no brace and the assignment one level deeper, so the C if governs
    /// only that single statement and no end block is needed. The pointer itself is the condition,
    /// so the generated C does not store through a null pointer.
    /// </summary>
    internal static void AssignPointerToNullWithCheck(StringBuilder target, string variable, int nTabs)
    {
        target.Append(GetBeginConditionalBlock("if", variable, nTabs, true));
        target.Append(GetAssignPointerToNullStatement(variable, nTabs + 1));
    }

    /// <summary>
    /// Appends "left = right;" at nTabs tabs; the same text as GetAssignStatement, written straight
    /// into the builder.
    /// </summary>
    internal static void Assign(StringBuilder target, string left, string right, int nTabs)
    {
        target.Append(string.Format("{0}{1} = {2};\r\n", new string('\t', nTabs), left, right));
    }

    /// <summary>
    /// Same shape as the overload above, but the guard tests checkVariable while the store goes
    /// through variable, so the generated code can test one pointer and clear what another points
    /// to.
    /// </summary>
    internal static void AssignPointerToNullWithCheck(StringBuilder target, string checkVariable, string variable, int nTabs)
    {
        target.Append(GetBeginConditionalBlock("if", checkVariable, nTabs, true));
        target.Append(GetAssignPointerToNullStatement(variable, nTabs + 1));
    }

    /// <summary>
    /// Example: variable "p" with nTabs 2 gives two tabs, "*p = 0;" and CRLF.
    /// </summary>
    internal static string GetAssignPointerToNullStatement(string variable, int nTabs)
    {
        string left = "*" + variable;
        string right = "0";
        return GetAssignStatement(left, right, nTabs);
    }

    internal static string GetAssignStatement(string left, string right, int nTabs)
    {
        return string.Format("{0}{1} = {2};\r\n", new string('\t', nTabs), left, right);
    }

    /// <summary>
    /// Produces "keyword (conditional)" at nTabs tabs. With singleStatement false the line ends in
    /// " {" and the caller must later append GetEndBlock at the same indent. With it true no brace
    /// is written and only the next emitted statement forms the body, as the
    /// AssignPointerToNullWithCheck methods rely on.
    /// </summary>
    internal static string GetBeginConditionalBlock(string keyword, string conditional, int nTabs, [MarshalAs(UnmanagedType.U1)] bool singleStatement)
    {
        string bracket;
        if (singleStatement)
        {
            bracket = String.Empty;
        }
        else
        {
            bracket = " {";
        }
        return new string('\t', nTabs) + string.Format("{0} ({1}){2}\r\n", keyword, conditional, bracket);
    }

    internal static string GetBeginIfBlock(string conditional, int nTabs, [MarshalAs(UnmanagedType.U1)] bool singleStatement)
    {
        return GetBeginConditionalBlock("if", conditional, nTabs, singleStatement);
    }

    internal static string GetBeginElseIfBlock(string conditional, int nTabs, [MarshalAs(UnmanagedType.U1)] bool singleStatement)
    {
        return GetBeginConditionalBlock("else if", conditional, nTabs, singleStatement);
    }

    /// <summary>
    /// Closing brace for a block opened with singleStatement false; pass the same nTabs so the
    /// braces line up.
    /// </summary>
    internal static string GetEndBlock(int nTabs)
    {
        return new string('\t', nTabs) + "}\r\n";
    }

    /// <summary>
    /// Reports whether a type, once any by-reference layers are stripped, is an array and whether
    /// one element type and rank describe it. All three outputs are reset first, so every false
    /// return leaves null, 0 and false. A jagged int[][] returns true but leaves convertible false,
    /// elementType null and rank 0; int[,] returns true with element type int, rank 2 and
    /// convertible true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetTypeArrayInfo(Type type, ref Type elementType, int* rank, bool* convertible)
    {
        elementType = null;
        *rank = 0;
        *convertible = false;

        // A ref int[] parameter arrives as a by-ref type whose element is int[]; the loop peels
        // every by-ref layer so the array test below sees the underlying type.
        if (type.IsByRef)
        {
            do
            {
                type = type.GetElementType();
            }
            while (type.IsByRef);
        }

        if (!type.IsArray)
        {
            return false;
        }

        Type et = type.GetElementType();
        if (et.IsArray)
        {
            *convertible = false;
        }
        else
        {
            elementType = et;
            *rank = type.GetArrayRank();
            *convertible = true;
        }
        return true;
    }

    /// <summary>
    /// Builds a one-line C comment with the type's C name, its .NET full name and where it was
    /// loaded from, and hands back the assembly simple name and that location through the ref
    /// parameters. A type from the Global Assembly Cache reports that phrase; any other type
    /// reports its module's fully qualified name.
    /// </summary>
    internal static string GetReferencedExternalTypeComment(Type type, String cName, ref String assemblyName, ref String module)
    {
        Assembly assembly = type.Assembly;
        assemblyName = assembly.GetName().Name;
        string loc;
        if (type.Assembly.GlobalAssemblyCache)
        {
            loc = "Global Assembly Cache";
        }
        else
        {
            loc = type.Module.FullyQualifiedName;
        }
        module = loc;
        string info = string.Format("Assembly: {0}, Module: {1}", assemblyName, loc);
        return string.Format("// CVI name: {0}, .NET name: {1}, {2}", cName, GetTypeFullName(type), info);
    }

    /// <summary>
    /// Throws ApplicationException only for negative results, so zero and positive values pass and
    /// callers can wrap each CVI automation call with it. The message carries the text from
    /// GetCVIErrorDescription, which is "unknown result" for codes outside its table.
    /// </summary>
    internal static void CheckCVI(int result)
    {
        if (result < 0)
        {
            string error = GetCVIErrorDescription(result);
            throw new ApplicationException("CVI automation error: " + error);
        }
    }

    /// <summary>
    /// Maps CVI automation status codes to short text. Besides 0, the table lists consecutive codes
    /// from -2147221503 up to -2147221442; every other value, positive or negative, falls through
    /// to "unknown result".
    /// </summary>
    internal static String GetCVIErrorDescription(int result)
    {
        switch (result)
        {
            case (0): return "no error";
            case (-2147221503): return "invalid pathname";
            case (-2147221502): return "pathname not absolute";
            case (-2147221501): return "pathname is relative";
            case (-2147221500): return "file not in project";
            case (-2147221499): return "file does not exist";
            case (-2147221498): return "file not loaded";
            case (-2147221497): return "program running";
            case (-2147221496): return "program suspended";
            case (-2147221495): return "no program running";
            case (-2147221494): return "no program suspended";
            case (-2147221493): return "no running or suspended";
            case (-2147221492): return "file not excludable";
            case (-2147221491): return "not a loaded instrument";
            case (-2147221490): return "not a c file";
            case (-2147221489): return "not a src or text file";
            case (-2147221488): return "cannot close window";
            case (-2147221487): return "line too long";
            case (-2147221486): return "out of memory";
            case (-2147221485): return "waiting for response";
            case (-2147221484): return "not an fp file";
            case (-2147221483): return "function not in file";
            case (-2147221482): return "invalid fp param index";
            case (-2147221481): return "error reading fp file";
            case (-2147221480): return "error reported to user";
            case (-2147221479): return "invalid proj file index";
            case (-2147221478): return "project is untitled";
            case (-2147221477): return "not a project file";
            case (-2147221476): return "keystroke overflow";
            case (-2147221475): return "invalid ks interval";
            case (-2147221474): return "debugging external";
            case (-2147221473): return "is a project file";
            case (-2147221472): return "file not printable";
            case (-2147221471): return "invalid target type";
            case (-2147221470): return "invalid fp func index";
            case (-2147221469): return "not dll project";
            case (-2147221468): return "multi dim array";
            case (-2147221467): return "invalid safearray";
            case (-2147221466): return "invalid null param";
            case (-2147221465): return "invalid zoom value";
            case (-2147221464): return "invalid string value";
            case (-2147221463): return "not executable project";
            case (-2147221462): return "invalid external process";
            case (-2147221461): return "cannot write to file";
            case (-2147221460): return "nothing to save";
            case (-2147221459): return "invalid version info selector";
            case (-2147221458): return "invalid param";
            case (-2147221457): return "failed to load tui file";
            case (-2147221456): return "failed to save uir file";
            case (-2147221455): return "failed to create dist kit";
            case (-2147221454): return "failed to load uir file";
            case (-2147221453): return "failed to save tui file";
            case (-2147221452): return "name too long";
            case (-2147221451): return "invalid data type";
            case (-2147221450): return "invalid fp insert location";
            case (-2147221449): return "retval already set";
            case (-2147221448): return "project not in workspace";
            case (-2147221447): return "not found";
            case (-2147221446): return "failed to load fp file";
            case (-2147221445): return "failed to save fpx file";
            case (-2147221444): return "failed to save fp file";
            case (-2147221443): return "failed to load fpx file";
            case (-2147221442): return "cannot generate fp";
            default: break;
        }
        return "unknown result";
    }

    /// <summary>
    /// Appends a pointer marker with C spacing: "int" becomes "int *", while "char *" becomes "char
    /// **", so stacked pointers stay together.
    /// </summary>
    internal static string GetPointerType(string type)
    {
        string pointer;
        if (type.EndsWith("*"))
        {
            pointer = "*";
        }
        else
        {
            pointer = " *";
        }
        return type + pointer;
    }

    /// <summary>
    /// Applies the same spacing rule to array declarators: "int" becomes "int []" and "char *"
    /// becomes "char *[]".
    /// </summary>
    internal static string GetArrayType(string type)
    {
        string bracket;
        if (type.EndsWith("*"))
        {
            bracket = "[]";
        }
        else
        {
            bracket = " []";
        }
        return type + bracket;
    }

    internal static string GetDerefExpression(string expr)
    {
        return "*" + expr;
    }

    /// <summary>
    /// Turns an identifier into a display name: each run of underscores becomes one space and the
    /// ends are trimmed, so "Get__Value_" becomes "Get Value".
    /// </summary>
    internal static string GetFPNodeName(string @string)
    {
        return Regex.Replace(@string, "_+", " ").Trim();
    }

    internal static string GetAddressOfExpression(string expression)
    {
        return "&" + expression;
    }

    /// <summary>
    /// Formats "arr[index]" with the index in decimal; ("buf", 3) gives "buf[3]".
    /// </summary>
    internal static string GetArrayIndexExpression(string arr, int index)
    {
        int ind = index;
        return string.Format("{0}[{1}]", arr, ind);
    }

    /// <summary>
    /// Fills labels and values for every named enum member and returns the C base type to declare.
    /// Each label is the C enum type name, "_" and the member name, passed through GetRedefinition
    /// while the generator reports it is generating code. Values are hexadecimal literals. The
    /// return is "__int64" or "unsigned __int64" for 64-bit enums, "enum" for 8, 16 and 32-bit
    /// ones, and null for any other underlying type, whose values entries stay null. A non-enum
    /// type throws ApplicationException.
    /// </summary>
    internal static string GetEnumLabelsAndValues(Generator generator, Type type, ref string[] labels, ref string[] values)
    {
        if (!type.IsEnum)
        {
            throw new ApplicationException();
        }

        string[] names = Enum.GetNames(type);
        Array numerics;

        // On CLR version 1 the values come from Enum.GetValues and are paired with the names by
        // position, so a length mismatch is treated as an error.
        if (Generator.IsCLRVersion1())
        {
            numerics = Enum.GetValues(type);
            if (numerics.Length != names.Length)
            {
                throw new ApplicationException();
            }
        }
        else
        {
            // Otherwise each name is looked up as a field, and its raw constant of the underlying
            // integral type is fetched by invoking GetRawConstantValue by name through reflection
            // instead of binding to it directly. A missing field or a null constant throws
            // ApplicationException.
            numerics = (Array)Array.CreateInstance(typeof(object), names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                FieldInfo fieldInfo = type.GetField(names[i]);
                if (fieldInfo == null)
                {
                    throw new ApplicationException();
                }
                else
                {
                    Object numericObj = fieldInfo.GetType().InvokeMember("GetRawConstantValue", BindingFlags.InvokeMethod, null, fieldInfo, null);
                    if (numericObj == null)
                    {
                        throw new ApplicationException();
                    }
                    else
                    {
                        numerics.SetValue(numericObj, i);
                    }
                }
            }
        }

        Type underlyingType = Enum.GetUnderlyingType(type);

        labels = new string[names.Length];
        values = new string[names.Length];

        string labelName;
        // The C type name is looked up once and reused as the prefix of every label.
        string enumTypeName = generator.GetCTypeName(type, true);
        for (int i = 0; i < names.Length; i++)
        {
            labelName = names[i];
            string fullName = enumTypeName + "_" + labelName;
            string formattedName;
            if (generator.IsGeneratingCode())
            {
                formattedName = generator.GetRedefinition(fullName);
            }
            else
            {
                formattedName = fullName;
            }
            labels[i] = formattedName;
        }

        string enumBaseType = null;
        uint uintValue;
        ulong ulongValue;
        int iIndex;
        // Values are printed as the hexadecimal form of the converted integer. Signed types of 32
        // bits or fewer print negatives as their 32-bit two's-complement pattern: -1 becomes
        // "0xffffffff", and an sbyte -2 is widened to Int32 and prints "0xfffffffe". A 64-bit -1
        // prints sixteen f digits.
        if (underlyingType == typeof(long))
        {
            enumBaseType = "__int64";
            for (int i = 0; i < names.Length; i++)
            {
                long longValue = Convert.ToInt64(numerics.GetValue(i));
                values[i] = "0x" + longValue.ToString("x");
            }
        }
        else if (underlyingType == typeof(ulong))
        {
            enumBaseType = "unsigned __int64";
            for (int i = 0; i < names.Length; i++)
            {
                ulongValue = Convert.ToUInt64(numerics.GetValue(i));
                values[i] = "0x" + ulongValue.ToString("x");
            }
        }
        else if (underlyingType == typeof(int) || underlyingType == typeof(short) || underlyingType == typeof(sbyte))
        {
            enumBaseType = "enum";
            for (int i = 0; i < names.Length; i++)
            {
                try
                {
                    iIndex = Convert.ToInt32(numerics.GetValue(i));
                    values[i] = "0x" + iIndex.ToString("x");
                }
                catch (Exception)
                {
                    values[i] = "// TODO - CVI could not get enum value; replace this comment with valid value";
                }
            }
        }
        else if (underlyingType == typeof(uint) || underlyingType == typeof(ushort) || underlyingType == typeof(byte))
        {
            enumBaseType = "enum";
            for (int i = 0; i < names.Length; i++)
            {
                try
                {
                    uintValue = Convert.ToUInt32(numerics.GetValue(i));
                    values[i] = "0x" + uintValue.ToString("x");
                }
                catch (Exception)
                {
                    values[i] = "// TODO - CVI could not get enum value; replace this comment with valid value";
                }
            }
        }

        return enumBaseType;
    }

    /// <summary>
    /// Builds one enum label by the same rule as GetEnumLabelsAndValues, so labels made either way
    /// for the same member match.
    /// </summary>
    internal static string GetEnumLabel(Generator generator, string enumTypeName, string instanceName)
    {
        string fullName = enumTypeName + "_" + instanceName;
        if (generator.IsGeneratingCode())
        {
            return generator.GetRedefinition(fullName);
        }
        else
        {
            return fullName;
        }
    }

    /// <summary>
    /// Walks the list in order and appends each node's text to the shared builder; an empty list
    /// appends nothing.
    /// </summary>
    internal static void GetXMLText(XmlNodeList nodeList, StringBuilder builder)
    {
        IEnumerator enumerator = nodeList.GetEnumerator();
        if (enumerator.MoveNext())
        {
            do
            {
                GetXMLText((XmlNode)enumerator.Current, builder);
            }
            while (enumerator.MoveNext());
        }
    }

    /// <summary>
    /// Converts XML documentation markup into plain text by recursing over child nodes. Text nodes
    /// are appended; known element names add a prefix such as "Remarks: " or "Note: " and line
    /// breaks around their children, while "c", "term" and "description" take InnerText instead of
    /// recursing. Elements with any other name, and nodes that are neither text nor element (CDATA,
    /// comments), add nothing, children included.
    /// </summary>
    internal static void GetXMLText(XmlNode node, StringBuilder builder)
    {
        if (node.NodeType == XmlNodeType.Text)
        {
            // Any run of two or more whitespace characters, including line breaks and indentation
            // from the XML file, collapses to one space, while a lone space or newline is kept.
            // Example: "a", CRLF and four spaces, then "b" becomes "a b".
            builder.Append(Regex.Replace(node.Value, "(\\s){2,}", " "));
        }
        else
        {
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                if (element.LocalName.CompareTo("c") == 0)
                {
                    builder.Append(element.InnerText);
                }
                else if (element.LocalName.CompareTo("code") == 0)
                {
                    builder.Append("\r\nCode: ");
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n");
                }
                else if (element.LocalName.CompareTo("example") == 0)
                {
                    builder.Append("\r\nExample: ");
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n");
                }
                else if (element.LocalName.CompareTo("exception") == 0)
                {
                    // The cref attribute is printed as it appears in the XML, including any prefix
                    // it carries.
                    string cref = element.GetAttribute("cref");
                    builder.AppendFormat("\r\nException {0}: ", cref);
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n");
                }
                else if (element.LocalName.CompareTo("list") == 0)
                {
                    builder.Append("\r\n");
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n");
                }
                else if (element.LocalName.CompareTo("listheader") == 0)
                {
                    GetXMLText(element.ChildNodes, builder);
                }
                else if (element.LocalName.CompareTo("item") == 0)
                {
                    GetXMLText(element.ChildNodes, builder);
                }
                else if (element.LocalName.CompareTo("term") == 0)
                {
                    // term and description use InnerText, so markup nested inside them is
                    // flattened without the handling above; a list item renders as "term -
                    // description" followed by a line break.
                    builder.Append(element.InnerText);
                    builder.Append(" - ");
                }
                else if (element.LocalName.CompareTo("description") == 0)
                {
                    builder.Append(element.InnerText);
                    builder.Append("\r\n");
                }
                else if (element.LocalName.CompareTo("note") == 0)
                {
                    builder.Append("\r\nNote: ");
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n\r\n");
                }
                else if (element.LocalName.CompareTo("para") == 0)
                {
                    builder.Append("\r\n");
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n\r\n");
                }
                else if (element.LocalName.CompareTo("param") == 0)
                {
                    GetXMLText(element.ChildNodes, builder);
                }
                else if (element.LocalName.CompareTo("paramref") == 0)
                {
                    // paramref adds only its name attribute's value; an element without that
                    // attribute adds an empty string.
                    string name = element.GetAttribute("name");
                    builder.Append(name);
                }
                else if (element.LocalName.CompareTo("preliminary") == 0)
                {
                    builder.Append("\r\nPreliminary Documentation: ");
                    GetXMLText(element.ChildNodes, builder);
                }
                else if (element.LocalName.CompareTo("remarks") == 0)
                {
                    builder.Append("\r\nRemarks: ");
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n\r\n");
                }
                else if (element.LocalName.CompareTo("returns") == 0)
                {
                    GetXMLText(element.ChildNodes, builder);
                }
                else if (element.LocalName.CompareTo("see") == 0 || element.LocalName.CompareTo("seealso") == 0)
                {
                    string crefInnerText = null;
                    IEnumerator enumerator = element.ChildNodes.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        do
                        {
                            XmlNode seeCrefNode = (XmlNode)enumerator.Current;
                            if (seeCrefNode.NodeType == XmlNodeType.Text)
                            {
                                crefInnerText = seeCrefNode.Value.Trim();
                                break;
                            }
                        }
                        while (enumerator.MoveNext());
                    }

                    if (crefInnerText != null)
                    {
                        builder.Append(crefInnerText);
                    }
                    else if (element.HasAttribute("cref"))
                    {
                        builder.Append(element.GetAttribute("cref").Trim());
                    }
                    else if (element.HasAttribute("href"))
                    {
                        builder.Append(element.GetAttribute("href").Trim());
                    }
                    else if (element.HasAttribute("langword"))
                    {
                        builder.Append(element.GetAttribute("langword").Trim());
                    }
                }
                else if (element.LocalName.CompareTo("summary") == 0)
                {
                    GetXMLText(element.ChildNodes, builder);
                }
                else if (element.LocalName.CompareTo("value") == 0)
                {
                    builder.Append("\r\nProperty Value: ");
                    GetXMLText(element.ChildNodes, builder);
                    builder.Append("\r\n");
                }
            }
        }
    }

    /// <summary>
    /// Returns the text for one node using a fresh builder; the result is not trimmed here.
    /// </summary>
    internal static String GetXMLText(XmlNode node)
    {
        StringBuilder builder = new StringBuilder();
        GetXMLText(node, builder);
        return builder.ToString();
    }

    /// <summary>
    /// Returns the trimmed text of the first direct child whose local name equals searchString, or
    /// null when node is null or no child matches; deeper descendants are not searched. The
    /// enumerator is disposed in the finally block when it implements IDisposable, as a foreach
    /// loop would.
    /// </summary>
    internal static string GetXMLNodeInnerString(XmlNode node, string searchString)
    {
        string result = null;
        if (node != null)
        {
            IEnumerator enumerator = node.ChildNodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlNode kid = (XmlNode)enumerator.Current;
                    if (kid.LocalName.CompareTo(searchString) == 0)
                    {
                        result = GetXMLText(kid);
                        break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        if (result != null)
        {
            result = result.Trim();
        }
        return result;
    }

    /// <summary>
    /// Builds the parameter part of an XML documentation member id: full type names joined by
    /// commas with no spaces, with the "&amp;" of by-reference types changed to "@". Example: (int,
    /// ref string) gives "(System.Int32,System.String@)". A null or empty parameter array gives an
    /// empty string, so a parameterless method's id carries no parentheses.
    /// </summary>
    internal static String GetXMLMethodSignatureString(ParameterInfo[] parameters)
    {
        if (parameters != null)
        {
            int nParams = parameters.Length;
            if (nParams != 0)
            {
                string[] strings = new string[nParams];
                for (int i = 0; i < nParams; i++)
                {
                    strings[i] = GetTypeFullName(parameters[i].ParameterType);
                }
                string result = String.Format("({0})", string.Join(",", strings));
                result = result.Replace("&", "@");
                return result.Trim();
            }
        }
        return "";
    }

    /// <summary>
    /// Finds the param element whose name attribute equals parameterName and returns its flattened,
    /// trimmed text. It returns null when methodNode is null or nothing matches, and skips param
    /// elements without a name attribute.
    /// </summary>
    internal static string GetXMLParameterHelp(XmlNode methodNode, String parameterName)
    {
        string result = null;
        if (methodNode != null)
        {
            IEnumerator enumerator = methodNode.ChildNodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlNode node = (XmlNode)enumerator.Current;
                    if (node.LocalName.CompareTo("param") == 0)
                    {
                        XmlNode paramAttr = node.Attributes.GetNamedItem("name");
                        if (paramAttr != null && paramAttr.Value.CompareTo(parameterName) == 0)
                        {
                            result = GetXMLText(node);
                            break;
                        }
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        if (result != null)
        {
            result = result.Trim();
        }
        return result;
    }

    /// <summary>
    /// Returns the trimmed text of the method node's returns element, or null if methodNode is null
    /// or has no such child.
    /// </summary>
    internal static string GetXMLReturnValueHelp(XmlNode methodNode)
    {
        string result = null;
        if (methodNode != null)
        {
            result = GetXMLNodeInnerString(methodNode, "returns");
        }
        return result;
    }

    /// <summary>
    /// Property accessor names are "Get_" or "Set_" plus the name; field accessors below use
    /// "_Get__" and "_Set__", so a property and a field with the same name produce different names.
    /// </summary>
    internal static String GetPropertyFunctionName(PropertyInfo info, [MarshalAs(UnmanagedType.U1)] bool setAccessor)
    {
        if (setAccessor)
        {
            return "Set_" + info.Name;
        }
        return "Get_" + info.Name;
    }

    internal static String GetFieldAccessorName(FieldInfo info, [MarshalAs(UnmanagedType.U1)] bool setAccessor)
    {
        if (setAccessor)
        {
            return "_Set__" + info.Name;
        }
        return "_Get__" + info.Name;
    }

    /// <summary>
    /// Flattens an identifier tree into two parallel lists in preorder: each node adds its name to
    /// strings and its GetNumChildren count to numChildren before its children are visited.
    /// Example: A with children B and C, where C has child D, gives names A, B, C, D and counts 2,
    /// 0, 1, 0. Children that are not Identifier instances are skipped, but the count recorded for
    /// their parent stays as reported.
    /// </summary>
    internal static void ProcessIdentifier(Identifier identifier, StringCollection strings, ArrayList numChildren)
    {
        strings.Add(identifier.GetName());
        int numKids = identifier.GetNumChildren();
        numChildren.Add(numKids);
        ArrayList kids = identifier.GetChildren();
        if (kids != null)
        {
            IEnumerator enumerator = kids.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    Identifier kid = enumerator.Current as Identifier;
                    if (kid != null)
                    {
                        ProcessIdentifier(kid, strings, numChildren);
                    }
                }
                while (enumerator.MoveNext());
            }
        }
    }

    /// <summary>
    /// Reads a public instance property by name through reflection and converts it to bool, so the
    /// code runs on runtimes where properties such as IsGenericType do not exist. A missing
    /// property gives false, and so does a null property value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGeneric(object instance, String name)
    {
        if (instance == null)
        {
            return true;
        }

        Type type = instance.GetType();
        PropertyInfo isGeneric = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
        if (isGeneric == null)
        {
            return false;
        }

        object val = isGeneric.GetValue(instance);
        bool result;
        if (val != null)
        {
            result = Convert.ToBoolean(val);
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// CLR version 1 has no generics, so every IsGeneric overload returns false there before trying
    /// reflection.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGeneric(MethodInfo info)
    {
        if (Generator.IsCLRVersion1())
        {
            return false;
        }
        return IsGeneric((object)info, "IsGenericMethod");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGeneric(PropertyInfo info, [MarshalAs(UnmanagedType.U1)] bool setAccessor)
    {
        if (Generator.IsCLRVersion1())
        {
            return false;
        }
        MethodInfo accessor;
        if (setAccessor)
        {
            accessor = info.GetSetMethod();
        }
        else
        {
            accessor = info.GetGetMethod();
        }
        bool result;
        if (Generator.IsCLRVersion1())
        {
            result = false;
        }
        else
        {
            result = IsGeneric((object)accessor, "IsGenericMethod");
        }
        return result;
    }

    /// <summary>
    /// A field counts as generic only when its type still contains unbound generic parameters, not
    /// merely when it is a constructed generic type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGeneric(FieldInfo info)
    {
        if (Generator.IsCLRVersion1())
        {
            return false;
        }
        return IsGeneric((object)info.FieldType, "ContainsGenericParameters");
    }

    /// <summary>
    /// A type counts as generic if it, or any layer reached by stripping by-reference wrappers and
    /// then array wrappers, is a generic type. Example: List&lt;int&gt;[] passed by reference:
    /// neither the by-ref type nor List&lt;int&gt;[] is generic, but stripping the array reaches
    /// List&lt;int&gt;, so the result is true. Types from an assembly that reports CLR version 1
    /// give false, and pointer wrappers are not stripped.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGeneric(Type type)
    {
        if (Generator.IsCLRVersion1())
        {
            return false;
        }
        if (Generator.IsCLRVersion1(type.Assembly))
        {
            return false;
        }
        if (IsGeneric((object)type, "IsGenericType"))
        {
            return true;
        }
        if (type.IsByRef)
        {
            do
            {
                type = type.GetElementType();
                if (IsGeneric((object)type, "IsGenericType"))
                {
                    return true;
                }
            }
            while (type.IsByRef);
        }
        if (type.IsArray)
        {
            do
            {
                type = type.GetElementType();
                if (IsGeneric((object)type, "IsGenericType"))
                {
                    return true;
                }
            }
            while (type.IsArray);
        }
        return false;
    }

    /// <summary>
    /// Reads a property that may not exist on the running framework. It returns null on CLR version
    /// 1 or when no public instance property has that name; a null object throws on GetType.
    /// </summary>
    internal static object GetFX2Property(object @object, String propertyName)
    {
        if (Generator.IsCLRVersion1())
        {
            return null;
        }
        Type type = @object.GetType();
        PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        object val;
        if (property != null)
        {
            val = property.GetValue(@object);
        }
        else
        {
            val = null;
        }
        return val;
    }

    /// <summary>
    /// Invokes a public parameterless instance method by name, with the same null results as
    /// GetFX2Property; if several public overloads share the name, GetMethod throws
    /// AmbiguousMatchException.
    /// </summary>
    internal static object InvokeFX2Method(object @object, String methodName)
    {
        if (Generator.IsCLRVersion1())
        {
            return null;
        }
        Type type = @object.GetType();
        MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public);
        if (method == null)
        {
            return null;
        }
        return method.Invoke(@object, null);
    }

    /// <summary>
    /// This and the wrappers below each read one Type or MethodInfo property through
    /// GetFX2Property; a null value, from a missing property or from CLR version 1, becomes false,
    /// 0 or null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGenericTypeDefinition(Type type)
    {
        string propertyName = "IsGenericTypeDefinition";
        object val = GetFX2Property(type, propertyName);
        bool result;
        if (val != null)
        {
            result = Convert.ToBoolean(val);
        }
        else
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGenericMethodDefinition(MethodInfo mInfo)
    {
        string propertyName = "IsGenericMethodDefinition";
        object val = GetFX2Property(mInfo, propertyName);
        bool result;
        if (val != null)
        {
            result = Convert.ToBoolean(val);
        }
        else
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGenericParameter(Type type)
    {
        string propertyName = "IsGenericParameter";
        object val = GetFX2Property(type, propertyName);
        bool result;
        if (val != null)
        {
            result = Convert.ToBoolean(val);
        }
        else
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNested(Type type)
    {
        string propertyName = "IsNested";
        object val = GetFX2Property(type, propertyName);
        bool result;
        if (val != null)
        {
            result = Convert.ToBoolean(val);
        }
        else
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ContainsGenericParameters(Type type)
    {
        string propertyName = "ContainsGenericParameters";
        object val = GetFX2Property(type, propertyName);
        bool result;
        if (val != null)
        {
            result = Convert.ToBoolean(val);
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The as cast yields null both when the property is unavailable and when the parameter is
    /// declared by a type rather than a method.
    /// </summary>
    internal static MethodBase DeclaringMethod(Type type)
    {
        string propertyName = "DeclaringMethod";
        return GetFX2Property(type, propertyName) as MethodBase;
    }

    /// <summary>
    /// Returns 0 both for the first generic parameter and when the property is unavailable, so the
    /// value alone does not tell these cases apart.
    /// </summary>
    internal static int GenericParameterPosition(Type type)
    {
        string propertyName = "GenericParameterPosition";
        object val = GetFX2Property(type, propertyName);
        int result;
        if (val != null)
        {
            result = Convert.ToInt32(val);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// GenericParameterAttributes is an enum; Convert.ToInt32 turns it into its flag bits for the
    /// masks tested in GetFPHelpForGenericParameter.
    /// </summary>
    internal static int GetGenericParameterAttributesProperty(Type type)
    {
        string propertyName = "GenericParameterAttributes";
        object val = GetFX2Property(type, propertyName);
        int result;
        if (val != null)
        {
            result = Convert.ToInt32(val);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Returns null when the method is unavailable or its result is not a Type array; both
    /// overloads use the same method name on different receivers.
    /// </summary>
    internal static Type[] GetGenericArguments(Type type)
    {
        string methodName = "GetGenericArguments";
        return InvokeFX2Method(type, methodName) as Type[];
    }

    internal static Type[] GetGenericArguments(MethodInfo mInfo)
    {
        string methodName = "GetGenericArguments";
        return InvokeFX2Method(mInfo, methodName) as Type[];
    }

    /// <summary>
    /// Builds help text for one generic parameter. It gives the parameter's index in the type or
    /// method, fixed guidance with examples for naming a type, one line per base-class or interface
    /// constraint, and lines for special constraints. The examples pair C types with .NET names,
    /// such as int with System.Int32 and the C boolean int with System.Boolean.
    /// </summary>
    internal static String GetFPHelpForGenericParameter(Type genericParameter, int index, [MarshalAs(UnmanagedType.U1)] bool typeGeneric)
    {
        StringBuilder builder = new StringBuilder();
        int atts = Module1.GetGenericParameterAttributesProperty(genericParameter);
        string locationString;
        if (typeGeneric)
        {
            locationString = "type";
        }
        else
        {
            locationString = "method";
        }
        builder.AppendFormat("This is the generic parameter of the {0} at index {1}.\r\n\r\n", locationString, index);

        builder.Append("Pass the name of the type used to specialize this generic parameter. If the type you pass is defined in mscorlib or in the target assembly, then you can just pass the full name of the type. If not, you must pass the assembly-qualified name of the type, that is, the full name of the type followed by the assembly information, separated by a comma.\r\n\r\n");
        builder.Append("Examples:\r\n");
        builder.Append("Fundamental types:\r\n");
        builder.Append("    C string (char *) - \"System.String\"\r\n");
        builder.Append("    int - \"System.Int32\"\r\n");
        builder.Append("    short - \"System.Int16\"\r\n");
        builder.Append("    char - \"System.SByte\"\r\n");
        builder.Append("    __int64 - \"System.Int64\"\r\n");
        builder.Append("    unsigned int - \"System.UInt32\"\r\n");
        builder.Append("    unsigned short - \"System.UInt16\"\r\n");
        builder.Append("    unsigned char - \"System.Byte\"\r\n");
        builder.Append("    unsigned __int64 - \"System.UInt64\"\r\n");
        builder.Append("    float - \"System.Single\"\r\n");
        builder.Append("    double - \"System.Double\"\r\n");
        builder.Append("    C boolean (int) - \"System.Boolean\"\r\n");
        builder.Append("Type in mscorlib: \"System.Collections.ArrayList\"\r\n");
        builder.Append("Type in target assembly: \"Namespace.TypeName\"\r\n");
        builder.Append("Type in other assembly: \"OtherNamespace.OtherTypeName, OtherAssembly\"\r\n");
        builder.Append("Type in other strong-named assembly: \"OtherSNNamespace.OtherSNTypeName, OtherSNAssembly, Version=<version info>, Culture=<culture info>, PublicKeyToken=<token info>\"\r\n");
        builder.Append("\r\n");
        builder.Append("Constraints:\r\n");
        // GetGenericParameterConstraints is called directly, not through reflection; for a type
        // that is not a generic parameter it throws InvalidOperationException. An unconstrained
        // parameter gives an empty array and no constraint lines.
        Type[] constraints = genericParameter.GetGenericParameterConstraints();
        for (int i = 0; i < constraints.Length; i++)
        {
            Type baseOrInterfaceType = constraints[i];
            string classOrInterface;
            if (baseOrInterfaceType.IsClass)
            {
                classOrInterface = "derive from class";
            }
            else
            {
                classOrInterface = "implement interface";
            }
            builder.AppendFormat("\tThis type parameter must {0} {1}.\r\n", classOrInterface, baseOrInterfaceType);
        }

        // Only the three special-constraint flags are kept, so variance flags in the same value
        // are masked off. Example: a parameter declared "class, new()" keeps
        // ReferenceTypeConstraint and DefaultConstructorConstraint and prints two lines; with none
        // set, one "no special constraints" line is printed.
        int attributeMask = atts & (int)(GenericParameterAttributes.ReferenceTypeConstraint | GenericParameterAttributes.NotNullableValueTypeConstraint | GenericParameterAttributes.DefaultConstructorConstraint);
        if (attributeMask == 0)
        {
            builder.Append("This generic parameter does not have any special constraints.\r\n");
        }
        else
        {
            if ((attributeMask & (int)GenericParameterAttributes.ReferenceTypeConstraint) != 0)
            {
                builder.Append("This type parameter must be a reference type.\r\n");
            }
            if ((attributeMask & (int)GenericParameterAttributes.NotNullableValueTypeConstraint) != 0)
            {
                builder.Append("This type parameter must be a non-nullable value type.\r\n");
            }
            if ((attributeMask & (int)GenericParameterAttributes.DefaultConstructorConstraint) != 0)
            {
                builder.Append("This type parameter must have a default (parameterless) constructor.\r\n");
            }
        }

        return builder.ToString();
    }
    /// <summary>
    /// Names the generated per-assembly function as "Initialize_" plus the C form of the simple
    /// assembly name, so "My.Tools" gives "Initialize_My_Tools"; the close function below applies
    /// the same rule with "Close_".
    /// </summary>
    internal static String GetInitializeAssemblyFunctionName(Assembly assembly)
    {
        string cname = assembly.GetName().Name;
        return "Initialize_" + GetCString(cname);
    }

    internal static String GetCloseAssemblyFunctionName(Assembly assembly)
    {
        string cname = assembly.GetName().Name;
        return "Close_" + GetCString(cname);
    }

    /// <summary>
    /// Returns FullName when the runtime provides one. FullName is null for generic parameters and
    /// for types built from them, so the fallback builds "Namespace.Name", or for a nested type the
    /// declaring type's name, "+" and Name, recursing outward.
    /// </summary>
    internal static String GetTypeFullName(Type type)
    {
        if (type.FullName != null)
        {
            return type.FullName;
        }
        if (IsNested(type))
        {
            return string.Format("{0}+{1}", GetTypeFullName(type.DeclaringType), type.Name);
        }
        else
        {
            return string.Format("{0}.{1}", type.Namespace, type.Name);
        }
    }

    /// <summary>
    /// Appends "_t", so callback "OnEvent" gets the type name "OnEvent_t".
    /// </summary>
    internal static String GetDelegateCallbackTypeName(String callbackName)
    {
        return callbackName + "_t";
    }

    /// <summary>
    /// Produces "(type)expression" with no parentheses around the expression, so a compound
    /// expression must be parenthesized by the caller to be cast as a whole.
    /// </summary>
    internal static String GetCastExpression(String castType, String expression)
    {
        return string.Format("({0}){1}", castType, expression);
    }

    /// <summary>
    /// Returns the pointer it was given, unchanged.
    /// </summary>
    internal unsafe static void* GetResourcePointer(void* resource)
    {
        return resource;
    }


     /// <summary>
     /// Peels every array, by-reference and pointer layer until no element type remains;
     /// "int[]&amp;" and "int*[]" both give int.
     /// </summary>
     internal static Type GetBasicType(Type type)
    {
        Type baseType;
        if (type.HasElementType)
        {
            do
            {
                baseType = type.GetElementType();
                type = baseType;
            }
            while (baseType.HasElementType);
        }
        return type;
    }

    /// <summary>
    /// Returns the decoration text that follows the basic type in the type's string form. Example:
    /// for int[]&amp;, the string "System.Int32[]&amp;" contains "System.Int32" at index 0, so
    /// removing the first 12 characters leaves "[]&amp;". An undecorated type gives an empty
    /// string.
    /// </summary>
    internal static String GetTypeModifierString(Type type)
    {
        Type basic = GetBasicType(type);
        string full = type.ToString();
        string basicString = basic.ToString();
        int index = full.IndexOf(basicString);
        return full.Remove(0, basicString.Length + index);
    }

    /// <summary>
    /// Turns a handle back into its object. The pointer is read as a GCHandle: null gives null and
    /// an unallocated handle throws ReflectionError -6577. The handle stays allocated; FreeHandle
    /// is what releases it.
    /// </summary>
    internal unsafe static object ToObject(void* handle)
    {
        if (handle == null)
        {
            return null;
        }
        IntPtr pReference = new IntPtr(handle);
        GCHandle gcReference = GCHandle.FromIntPtr(pReference);
        if (!gcReference.IsAllocated)
        {
            throw new ReflectionError(-6577);
        }
        return gcReference.Target;
    }

    /// <summary>
    /// Maps the codes 0 to 4 to InvokeKind: invoke method, get property, set property, get field,
    /// set field; any other code throws ReflectionError -6566.
    /// </summary>
    internal static InvokeKind ToInvokeKind(int kind)
    {
        switch (kind)
        {
            case 0:
                {
                    return InvokeKind.InvokeMethod;
                }
            case 1:
                {
                    return InvokeKind.GetProperty;
                }
            case 2:
                {
                    return InvokeKind.SetProperty;
                }
            case 3:
                {
                    return InvokeKind.GetField;
                }
            case 4:
                {
                    return InvokeKind.SetField;
                }
        }
        throw new ReflectionError(-6566);
    }

    /// <summary>
    /// Bit 12 (4096) marks a by-reference parameter; its incoming memory is not read and null is
    /// passed on instead, and its value goes back out through ConvertObjectToParameter.
    /// </summary>
    internal unsafe static object ConvertParameterToObject(uint parameterType, void* parameter)
    {
        bool byRef = (parameterType & 4096u) != 0;
        if (byRef)
        {
            return null;
        }
        return ConvertToObject(parameterType, parameter);
    }

    /// <summary>
    /// Reads a value of the kind given by the type id from native memory and boxes it. The low 12
    /// bits pick the kind, and bit 14 means the slot holds a handle whatever the kind. Kinds 1 to
    /// 15 are string, bool, byte, sbyte, short, int, long, ushort, uint, ulong, float, double,
    /// decimal, char and IntPtr; 16 to 18 are read as handles; any other kind throws
    /// ReflectionError -6575. Bits 12 and 13 are not looked at here.
    /// </summary>
    internal unsafe static object ConvertToObject(uint parameterType, void* parameter)
    {
        object result;
        IFormatProvider culture = Thread.CurrentThread.CurrentCulture;
        uint relevantBits = parameterType & 4095u;
        bool custom = ((parameterType >> 14) & 1u) != 0;
        if (custom)
        {
            result = ToObject(*((void**)parameter));
        }
        else
        {
            switch (relevantBits)
            {
                case 1u:
                    {
                        // Strings and IntPtr values are read as an 8-byte pointer from the slot; a
                        // string is then copied from ANSI C text, and a zero pointer gives null.
                        IntPtr pString = new IntPtr(*((long*)parameter));
                        result = Marshal.PtrToStringAnsi(pString);
                    }
                    break;
                case 2u:
                    {
                        // A boolean is a 4-byte C int, and any nonzero value counts as true.
                        bool b = (*((int*)parameter) != 0);
                        result = b;
                    }
                    break;
                case 3u:
                    {
                        result = *(byte*)parameter;
                    }
                    break;
                case 4u:
                    {
                        result = *(sbyte*)parameter;
                    }
                    break;
                case 5u:
                    {
                        result = *(short*)parameter;
                    }
                    break;
                case 6u:
                    {
                        result = *(int*)parameter;
                    }
                    break;
                case 7u:
                    {
                        result = *(long*)parameter;
                    }
                    break;
                case 8u:
                    {
                        result = *(ushort*)parameter;
                    }
                    break;
                case 9u:
                    {
                        // Unsigned 32 and 64-bit values are read through the signed type and cast,
                        // keeping the bit pattern: a stored int -1 becomes 4294967295 as uint.
                        result = (uint)*(int*)parameter;
                    }
                    break;
                case 10u:
                    {
                        result = (ulong)*(long*)parameter;
                    }
                    break;
                case 11u:
                    {
                        result = *(float*)parameter;
                    }
                    break;
                case 12u:
                    {
                        result = *(double*)parameter;
                    }
                    break;
                case 13u:
                    {
                        // A decimal travels as a C double and is converted here, so it carries
                        // only double precision; a NaN, infinite or out-of-range double makes
                        // Convert.ToDecimal throw OverflowException.
                        double d = *(double*)parameter;
                        result = Convert.ToDecimal(Convert.ToDouble(d), culture);
                    }
                    break;
                case 14u:
                    {
                        // A char is read as one 16-bit code unit.
                        result = Convert.ToChar(Convert.ToUInt16(*(ushort*)parameter), culture);
                    }
                    break;
                case 15u:
                    {
                        result = new IntPtr(*((long*)parameter));
                    }
                    break;
                // Kinds 16 to 18, like the custom bit, hold a handle resolved through ToObject;
                // SetElement converts kind 16 array elements itself before ever reaching this
                // method.
                case 16u:
                case 17u:
                case 18u:
                    {
                        result = ToObject(*((void**)parameter));
                    }
                    break;
                default:
                    {
                        throw new ReflectionError(-6575);
                    }
            }
        }
        return result;
    }

    /// <summary>
    /// Writes an object back to native memory only when the type id marks a by-reference (bit 12)
    /// or array (bit 13) parameter; plain inputs and a null destination are left alone.
    /// ConvertFromObject does the writing and is told whether the parameter is an array.
    /// </summary>
    internal unsafe static void ConvertObjectToParameter(Object @object, uint parameterType, void* parameter)
    {
        if (parameter == null)
        {
            return;
        }

        bool byRef = ((parameterType >> 12) & 1u) != 0;
        bool isArray = ((parameterType >> 13) & 1u) != 0;
        if (byRef || isArray)
        {
            ConvertFromObject(@object, parameterType, parameter, isArray);
        }
    }

    /// <summary>
    /// Does the same conversion as the type-id overload, but picks the case from a .NET Type.
    /// By-reference layers are stripped, arrays and all types not listed are read as handles, and
    /// enums are read at the width of their underlying type.
    /// </summary>
    internal unsafe static object ConvertToObject(Type type, void* parameter)
    {
        object result;
        IFormatProvider culture = Thread.CurrentThread.CurrentCulture;
        if (type.IsByRef)
        {
            do
            {
                type = type.GetElementType();
            }
            while (type.IsByRef);
        }

        if (type.IsArray)
        {
            result = ToObject(*((void**)parameter));
        }
        else if (type.IsEnum)
        {
            // 64-bit enums read 8 bytes, while every smaller enum reads a 4-byte slot passed to
            // Enum.ToObject as uint, matching the 4-byte slot AllocateParameterValue reserves for
            // such enums.
            Type enumType = Enum.GetUnderlyingType(type);
            if (enumType == typeof(long))
            {
                result = Enum.ToObject(type, *((long*)parameter));
            }
            else if (enumType == typeof(ulong))
            {
                result = Enum.ToObject(type, (ulong)(*((long*)parameter)));
            }
            else
            {
                result = Enum.ToObject(type, (uint)(*((int*)parameter)));
            }
        }
        else
        {
            if (type.Equals(typeof(string)))
            {
                IntPtr pString = new IntPtr(*((long*)parameter));
                result = Marshal.PtrToStringAnsi(pString);
            }
            else if (type.Equals(typeof(bool)))
            {
                bool b = (*((int*)parameter) != 0);
                result = b;
            }
            else if (type.Equals(typeof(byte)))
            {
                result = *(byte*)parameter;
            }
            else if (type.Equals(typeof(sbyte)))
            {
                result = *(sbyte*)parameter;
            }
            else if (type.Equals(typeof(short)))
            {
                result = *(short*)parameter;
            }
            else if (type.Equals(typeof(int)))
            {
                result = *(int*)parameter;
            }
            else if (type.Equals(typeof(long)))
            {
                result = *(long*)parameter;
            }
            else if (type.Equals(typeof(ushort)))
            {
                result = *(ushort*)parameter;
            }
            else if (type.Equals(typeof(uint)))
            {
                result = (uint)*(int*)parameter;
            }
            else if (type.Equals(typeof(ulong)))
            {
                result = (ulong)*(long*)parameter;
            }
            else if (type.Equals(typeof(float)))
            {
                result = *(float*)parameter;
            }
            else if (type.Equals(typeof(double)))
            {
                result = *(double*)parameter;
            }
            else if (type.Equals(typeof(decimal)))
            {
                double d = *(double*)parameter;
                result = Convert.ToDecimal(Convert.ToDouble(d), culture);
            }
            else if (type.Equals(typeof(char)))
            {
                result = Convert.ToChar(Convert.ToUInt16(*(ushort*)parameter), culture);
            }
            else if (type.Equals(typeof(IntPtr)))
            {
                result = new IntPtr(*((long*)parameter));
            }
            else
            {
                result = ToObject(*((void**)parameter));
            }
        }
        return result;
    }

    /// <summary>
    /// Allocates native storage for one parameter, sized to the layout ConvertToObject reads. Byte
    /// and sbyte get 1 byte; short, ushort and char get 2; bool, int, uint, float and enums of 32
    /// bits or fewer get 4; long, ulong, double, decimal and 64-bit enums get 8. Strings, IntPtr,
    /// arrays and all other types get an 8-byte pointer slot. By-reference layers are stripped
    /// first.
    /// </summary>
    internal unsafe static void* AllocateParameterValue(Type type)
    {
        if (type.IsByRef)
        {
            do
            {
                type = type.GetElementType();
            }
            while (type.IsByRef);
        }

        void** arrayPtr;
        void** pointerPtr;
        void** handlePtr;
        sbyte** strPtr;

        if (type.IsArray)
        {
            // Pointer slots are set to zero explicitly, so code that later frees the slot, such as
            // FreeHandle, finds zero when nothing was stored.
            arrayPtr = (void**)Module1.AllocateMemory(8ul, true);
            *((long*)arrayPtr) = 0L;
            return arrayPtr;
        }
        if (type.IsEnum)
        {
            Type enumType = Enum.GetUnderlyingType(type);
            if (enumType == typeof(long))
            {
                return Module1.AllocateMemory(8ul, true);
            }
            if (enumType == typeof(ulong))
            {
                return Module1.AllocateMemory(8ul, true);
            }
            return Module1.AllocateMemory(4ul, true);
        }
        if (type.Equals(typeof(string)))
        {
            strPtr = (sbyte**)Module1.AllocateMemory(8ul, true);
            *((long*)strPtr) = 0L;
            return strPtr;
        }
        if (type.Equals(typeof(bool)))
        {
            return Module1.AllocateMemory(4ul, true);
        }
        if (type.Equals(typeof(byte)))
        {
            return Module1.AllocateMemory(1ul, true);
        }
        if (type.Equals(typeof(sbyte)))
        {
            return Module1.AllocateMemory(1ul, true);
        }
        if (type.Equals(typeof(short)))
        {
            return Module1.AllocateMemory(2ul, true);
        }
        if (type.Equals(typeof(int)))
        {
            return Module1.AllocateMemory(4ul, true);
        }
        if (type.Equals(typeof(long)))
        {
            return Module1.AllocateMemory(8ul, true);
        }
        if (type.Equals(typeof(ushort)))
        {
            return Module1.AllocateMemory(2ul, true);
        }
        if (type.Equals(typeof(uint)))
        {
            return Module1.AllocateMemory(4ul, true);
        }
        if (type.Equals(typeof(ulong)))
        {
            return Module1.AllocateMemory(8ul, true);
        }
        if (type.Equals(typeof(float)))
        {
            return Module1.AllocateMemory(4ul, true);
        }
        if (type.Equals(typeof(double)))
        {
            return Module1.AllocateMemory(8ul, true);
        }
        // Decimal gets 8 bytes because it travels as a C double.
        if (type.Equals(typeof(decimal)))
        {
            return Module1.AllocateMemory(8ul, true);
        }
        if (type.Equals(typeof(char)))
        {
            return Module1.AllocateMemory(2ul, true);
        }
        if (type.Equals(typeof(IntPtr)))
        {
            pointerPtr = (void**)Module1.AllocateMemory(8ul, true);
            *((long*)pointerPtr) = 0L;
            return pointerPtr;
        }
        handlePtr = (void**)Module1.AllocateMemory(8ul, true);
        *((long*)handlePtr) = 0L;
        return handlePtr;
    }

    /// <summary>
    /// Accepts a type id only if its low 12-bit kind is 1 to 18 and it is not both by-reference and
    /// array. The test kind - 1u &gt; 17u uses unsigned wraparound: kind 0 becomes 4294967295 and
    /// fails, as does any kind above 18. Example: 4102 (4096 + 6) is a by-reference int and passes,
    /// while 12294 (4096 + 8192 + 6) sets both flags and throws ReflectionError -6595. Bit 14 and
    /// higher bits are not checked.
    /// </summary>
    internal static void ValidateTypeId(uint typeId)
    {
        uint kind = typeId & 4095u;
        bool byRef = ((typeId >> 12) & 1u) != 0;
        bool isArray = ((typeId >> 13) & 1u) != 0;
        if ((kind - 1u > 17u) || (byRef && isArray))
        {
            throw new ReflectionError(-6595);
        }
    }

    /// <summary>
    /// Rejects a null parameter pointer with the same code as an invalid type id, then validates
    /// the id.
    /// </summary>
    internal unsafe static void ValidateParameter(uint parameterType, void* parameter)
    {
        if (parameter == null)
        {
            throw new ReflectionError(-6595);
        }
        ValidateTypeId(parameterType);

    }

    /// <summary>
    /// Zeroes 8-byte pointer slots before an output parameter is filled: custom handles, strings
    /// (kind 1) and kinds 16 to 18. All other kinds keep what the caller put there, and a null
    /// pointer throws ReflectionError -6595.
    /// </summary>
    internal unsafe static void InitializeOutputParameter(uint parameterType, void* parameter)
    {
        if (parameter == null)
        {
            throw new ReflectionError(-6595);
        }

        uint nakedType = parameterType & 4095u;
        bool custom = ((parameterType >> 14) & 1u) != 0;
        if (custom)
        {
            *((long*)parameter) = 0L;
        }
        else
        {
            switch (nakedType)
            {
                case 1u:
                    {
                        *((long*)parameter) = 0L;
                    }
                    break;
                case 16u:
                case 17u:
                case 18u:
                    {
                        *((long*)parameter) = 0L;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Releases what a parameter slot holds. Custom values and kinds 16 to 18 go through
    /// FreeHandle, which discards the handle and zeroes the slot. For strings, the pointer passed
    /// in is handed to FreeMemory, other kinds release nothing, and null is ignored.
    /// </summary>
    internal unsafe static void FreeParameter(void* parameter, uint parameterType)
    {
        if (parameter == null)
        {
            return;
        }

        uint nakedType = parameterType & 4095u;
        bool custom = ((parameterType >> 14) & 1u) != 0;
        if (custom)
        {
            FreeHandle((void**)parameter);
        }
        else
        {

            switch (nakedType)
            {
                case 1u:
                    {
                        Module1.FreeMemory(parameter);
                    }
                    break;
                case 16u:
                case 17u:
                case 18u:
                    {
                        FreeHandle((void**)parameter);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Copies a NUL-terminated ANSI C string into a .NET string; a null pointer gives null.
    /// </summary>
    internal unsafe static string FromCString(sbyte* cStr)
    {
        IntPtr ptr = new IntPtr((void*)cStr);
        return Marshal.PtrToStringAnsi(ptr);
    }

    /// <summary>
    /// Advances an index tuple to the next element in row-major order, last dimension fastest,
    /// honouring each dimension's lower bound; the upper bound is lower bound plus length minus 1.
    /// Example: for a 2 by 3 zero-based array, [0,2] resets dimension 1 to 0 and carries into
    /// dimension 0, giving [1,0]. Called on the last element, it resets every index to its lower
    /// bound and then throws ReflectionError -6558.
    /// </summary>
    internal static void IncrementIndices(Array arr, long[] indices)
    {
        long index;
        for (int i = arr.Rank - 1; i >= 0; i--)
        {
            index = indices[i];
            long ub = arr.GetLowerBound(i) - 1;
            if (index < arr.GetLongLength(i) + ub)
            {
                indices[i] = index + 1;
                return;
            }
            else
            {
                long lb = arr.GetLowerBound(i);
                indices[i] = lb;
            }
        }
        throw new ReflectionError(-6558);
    }

    /// <summary>
    /// Returns the first index tuple for IncrementIndices, one lower bound per dimension.
    /// </summary>
    internal static long[] GetArrayLowerBounds(Array arr)
    {
        long[] lbs = new long[arr.Rank];
        for (int i = 0; i < arr.Rank; i++)
        {
            long lb = arr.GetLowerBound(i);
            lbs[i] = lb;
        }
        return lbs;
    }

    /// <summary>
    /// Fills an enum array from native integers, reading 64-bit signed, 64-bit unsigned or 32-bit
    /// values according to the enum's underlying type. GetDereferencedType gives the array type,
    /// and its element type must be an enum or ReflectionError -6555 is thrown.
    /// </summary>
    internal unsafe static void SetEnumArrayElements(void* elements, Array arr)
    {
        Type enumType = Module1.GetDereferencedType(arr).GetElementType();

        if (!enumType.IsEnum)
        {
            throw new ReflectionError(-6555);
        }

        Type underlyingType = Enum.GetUnderlyingType(enumType);
        if (underlyingType == typeof(long))
        {
            FillEnum64bArray(enumType, (long*)elements, arr);
        }
        else if (underlyingType == typeof(ulong))
        {
            FillUnsignedEnum64bArray(enumType, (ulong*)elements, arr);
        }
        else
        {
            FillUnsignedEnum32bArray(enumType, (uint*)elements, arr);
        }
    }

    /// <summary>
    /// Copies native element data into an existing .NET array by kind. For byte, short, int, long,
    /// float, double and char, a one-dimensional zero-based array takes the Marshal.Copy path,
    /// since Marshal.Copy has array overloads only for such types. sbyte and the unsigned kinds
    /// always use their Fill helpers, as do multi-dimensional or non-zero-based arrays. The casts
    /// throw InvalidCastException if the array's element type does not match the kind, which
    /// HandleException maps to -6592.
    /// </summary>
    internal unsafe static void SetElements(uint elementType, void* elements, Array @object)
    {
        switch (elementType)
        {
            case 1u:
                {
                    FillStringArray((sbyte**)elements, @object);
                } break;
            case 2u:
                {
                    FillBooleanArray((int*)elements, @object);
                } break;
            case 3u:
                {

                    // The length test keeps the count within the int argument of Marshal.Copy,
                    // which copies exactly GetLength(0) elements, so the native buffer must hold
                    // at least that many.
                    if (@object.Rank == 1 && @object.GetLowerBound(0) == 0 && @object.GetLongLength(0) <= Int32.MaxValue)
                    {
                        IntPtr source = new IntPtr(elements);
                        Marshal.Copy(source, (byte[])@object, 0, @object.GetLength(0));
                    }
                    else
                    {
                        FillUnsigned8bArray((byte*)elements, @object);
                    }
                } break;
            case 4u:
                {
                    FillSigned8bArray((sbyte*)elements, @object);
                } break;
            case 5u:
                {
                    if (@object.Rank == 1 && @object.GetLowerBound(0) == 0 && @object.GetLongLength(0) <= Int32.MaxValue)
                    {
                        IntPtr source = new IntPtr(elements);
                        Marshal.Copy(source, (short[])@object, 0, @object.GetLength(0));
                    }
                    else
                    {
                        FillSigned16bArray((short*)elements, @object);
                    }
                } break;
            case 6u:
                {
                    if (@object.Rank == 1 && @object.GetLowerBound(0) == 0 && @object.GetLongLength(0) <= Int32.MaxValue)
                    {
                        IntPtr source = new IntPtr(elements);
                        Marshal.Copy(source, (int[])@object, 0, @object.GetLength(0));
                    }
                    else
                    {
                        FillSigned32bArray((int*)elements, @object);
                    }
                } break;
            case 7u:
                {
                    if (@object.Rank == 1 && @object.GetLowerBound(0) == 0 && @object.GetLongLength(0) <= Int32.MaxValue)
                    {
                        IntPtr source = new IntPtr(elements);
                        Marshal.Copy(source, (long[])@object, 0, @object.GetLength(0));
                    }
                    else
                    {
                        FillSigned64bArray((long*)elements, @object);
                    }
                } break;
            case 8u:
                {
                    FillUnsigned16bArray((ushort*)elements, @object);
                } break;
            case 9u:
                {
                    FillUnsigned32bArray((uint*)elements, @object);
                } break;
            case 10u:
                {
                    FillUnsigned64bArray((ulong*)elements, @object);
                } break;
            case 11u:
                {
                    if (@object.Rank == 1 && @object.GetLowerBound(0) == 0 && @object.GetLongLength(0) <= Int32.MaxValue)
                    {
                        IntPtr source = new IntPtr(elements);
                        Marshal.Copy(source, (float[])@object, 0, @object.GetLength(0));
                    }
                    else
                    {
                        FillFloat32bArray((float*)elements, @object);
                    }
                } break;
            case 12u:
                {
                    if (@object.Rank == 1 && @object.GetLowerBound(0) == 0 && @object.GetLongLength(0) <= Int32.MaxValue)
                    {
                        IntPtr source = new IntPtr(elements);
                        Marshal.Copy(source, (double[])@object, 0, @object.GetLength(0));
                    }
                    else
                    {
                        FillFloat64bArray((double*)elements, @object);
                    }
                } break;
            case 13u:
                {
                    FillDecimalArray((double*)elements, @object);
                } break;
            case 14u:
                {
                    if (@object.Rank == 1 && @object.GetLowerBound(0) == 0 && @object.GetLongLength(0) <= Int32.MaxValue)
                    {
                        IntPtr source = new IntPtr(elements);
                        Marshal.Copy(source, (char[])@object, 0, @object.GetLength(0));
                    }
                    else
                    {
                        FillCharArray((char*)elements, @object);
                    }
                } break;
            case 15u:
                {
                    FillIntPtrArray((void**)elements, @object);
                } break;
            case 16u:
                {
                    SetEnumArrayElements(elements, @object);
                } break;
            case 17u:
            case 18u:
                {
                    FillHandleArray(elements, @object);
                } break;
            default:
                {
                    throw new ReflectionError(-6575);
                }
        }
    }

    /// <summary>
    /// Allocates a native buffer and fills it from an enum array: 8 bytes per element for 64-bit
    /// enums and 4 for all others, so byte and short enums are widened to 32 bits. An empty array
    /// asks for zero bytes, and a non-enum element type throws ReflectionError -6555.
    /// </summary>
    internal unsafe static void* GetEnumArrayElements(Array arr)
    {
        void* elements;
        Type enumType = Module1.GetDereferencedType(arr).GetElementType();
        if (!enumType.IsEnum)
        {
            throw new ReflectionError(-6555);
        }

        long len = arr.LongLength;
        Type underlyingType = Enum.GetUnderlyingType(enumType);
        if (underlyingType == typeof(long))
        {
            elements = Module1.AllocateMemory((ulong)(len * 8L), false);
            Fill64bArrayFromEnum((long*)elements, arr);
        }
        else if (underlyingType == typeof(ulong))
        {
            elements = Module1.AllocateMemory((ulong)(len * 8L), false);
            FillUnsigned64bArrayFromEnum((ulong*)elements, arr);
        }
        else
        {
            elements = Module1.AllocateMemory((ulong)(len * 4L), false);
            Fill32bArrayFromEnum((uint*)elements, arr);
        }
        return elements;
    }

    /// <summary>
    /// Releases a native array slot. Nothing happens when arrayPtr is null or the pointer stored in
    /// it is zero. Otherwise kinds 1, 17 and 18 first visit numElements entries of the buffer, and
    /// then FreeMemory is called on arrayPtr for every kind.
    /// </summary>
    internal unsafe static void FreeElements(void** arrayPtr, uint elementType, ulong numElements)
    {
        if ((arrayPtr != null) && (*((long*)arrayPtr) != 0L))
        {
            ulong i;
            switch (elementType)
            {
                case 1u:
                    {
                        for (i = 0ul; i < numElements; i++)
                        {
                            Module1.FreeMemory((void*)(((void**)*arrayPtr) + i));
                        }
                        Module1.FreeMemory((void*)arrayPtr);
                    }
                    break;
                case 17u:
                case 18u:
                    {
                        // Each of the numElements handle slots in the buffer goes through
                        // FreeHandle, which discards a nonzero handle and zeroes that slot, while
                        // zero slots are left as they are.
                        for (i = 0ul; i < numElements; i++)
                        {
                            FreeHandle(((void**)*arrayPtr) + i);
                        }
                        Module1.FreeMemory((void*)arrayPtr);
                    }
                    break;
                default:
                    {
                        Module1.FreeMemory((void*)arrayPtr);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Stores one native value into arr at the given indices. Kind 16 elements are rebuilt with
    /// Enum.ToObject at the width of the array's underlying enum type rather than read as a handle,
    /// and every other kind goes through ConvertToObject. SetValue then checks the value against
    /// the array's element type.
    /// </summary>
    internal unsafe static void SetElement(Array arr, long[] indices, uint elementType, void* element)
    {
        object value;
        if (elementType == 16u)
        {
            Type enumType = Module1.GetDereferencedType(arr).GetElementType();
            if (!enumType.IsEnum)
            {
                throw new ReflectionError(-6555);
            }

            Type underlyingType = Enum.GetUnderlyingType(enumType);
            if (underlyingType == typeof(long))
            {
                value = Enum.ToObject(enumType, *((long*)element));
            }
            else if (underlyingType == typeof(ulong))
            {
                value = Enum.ToObject(enumType, (ulong)*((long*)element));
            }
            else
            {
                value = Enum.ToObject(enumType, (uint)*((int*)element));
            }
        }
        else
        {
            value = ConvertToObject(elementType, element);
        }
        arr.SetValue(value, indices);
    }

    /// <summary>
    /// Reads arr at the given indices and writes the value to native memory. Kind 16 goes through
    /// GetEnumValue, which writes 4 or 8 bytes, and other kinds go through ConvertFromObject. A
    /// null element with kind 16 throws when its type is read.
    /// </summary>
    internal unsafe static void GetElement(Array arr, long[] indices, uint elementType, void* element)
    {
        object value = arr.GetValue(indices);
        if (elementType == 16u)
        {
            Type enumType = Module1.GetDereferencedType(value);
            if (enumType.IsEnum)
            {
                GetEnumValue(value, element);
            }
            else
            {
                throw new ReflectionError(-6555);
            }
        }
        else
        {
            ConvertFromObject(value, elementType, element, false);
        }
    }

    /// <summary>
    /// Discards the handle stored in an 8-byte slot and then zeroes the slot; a null slot pointer
    /// or a zero handle does nothing. Any exception is swallowed, and if DiscardHandle throws the
    /// slot keeps its old value, because the zeroing comes after that call.
    /// </summary>
    internal unsafe static void FreeHandle(void** handlePtr)
    {
        if (handlePtr != null)
        {
            try
            {
                ulong handle = (ulong)*((long*)handlePtr);
                if (handle != 0)
                {
                    DiscardHandle(handle);
                    *((long*)handlePtr) = 0L;
                }
            }
            catch (System.Exception)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Returns the object's runtime type with any by-reference layers removed; a null object
    /// throws.
    /// </summary>
    internal static Type GetDereferencedType(Object @object)
    {
        Type deref = @object.GetType();
        if (deref.IsByRef)
        {
            do
            {
                deref = deref.GetElementType();
            }
            while (deref.IsByRef);
        }
        return deref;
    }

    /// <summary>
    /// Writes an enum value at the C width used elsewhere in this class: a 4-byte int for 8, 16 and
    /// 32-bit underlying types and 8 bytes for 64-bit ones. Unsigned values keep their bit pattern,
    /// so a uint enum value of 4294967295 is stored as int -1. Any other underlying type throws
    /// ReflectionError -6556.
    /// </summary>
    internal unsafe static void GetEnumValue(Object @object, void* value)
    {
        Type underlyingType = Enum.GetUnderlyingType(Module1.GetDereferencedType(@object));
        if (underlyingType.Equals(typeof(int)))
        {
            *((int*)value) = Convert.ToInt32(@object);
        }
        else if (underlyingType.Equals(typeof(uint)))
        {
            *((int*)value) = (int)Convert.ToUInt32(@object);
        }
        else if (underlyingType.Equals(typeof(short)))
        {
            *((int*)value) = Convert.ToInt16(@object);
        }
        else if (underlyingType.Equals(typeof(ushort)))
        {
            *((int*)value) = Convert.ToUInt16(@object);
        }
        else if (underlyingType.Equals(typeof(byte)))
        {
            *((int*)value) = Convert.ToByte(@object);
        }
        else if (underlyingType.Equals(typeof(sbyte)))
        {
            *((int*)value) = Convert.ToSByte(@object);
        }
        else if (underlyingType.Equals(typeof(long)))
        {
            *((long*)value) = Convert.ToInt64(@object);
        }
        else if (underlyingType.Equals(typeof(ulong)))
        {
            *((long*)value) = (long)Convert.ToUInt64(@object);
        }
        else
        {
            throw new ReflectionError(-6556);
        }
    }

    /// <summary>
    /// Turns an exception into a negative status code for native callers. When handle is not null,
    /// a handle to the exception is stored there first, so the caller gets the exception object as
    /// well as the code. A ReflectionError supplies its own code; otherwise the type tests run in
    /// order, the first match decides, and -6593 covers everything unmatched.
    /// </summary>
    internal unsafe static int HandleException(Exception exception, void** handle)
    {

        if (handle != null)
        {
            *((long*)handle) = (long)ToHandle(exception);
        }
        ReflectionError reflectionError = exception as ReflectionError;
        if (reflectionError != null)
        {
            return reflectionError.GetCode();
        }
        // Because "is" also matches derived types, the order of these tests decides which code a
        // derived exception gets; a mapping for a derived type takes effect only when placed above
        // every test for its base types.
        if (exception is InvalidCastException)
        {
            return -6592;
        }
        if (exception is ArgumentException)
        {
            return -6595;
        }
        if (exception is ArgumentNullException)
        {
            return -6595;
        }
        if (exception is ArgumentOutOfRangeException)
        {
            return -6595;
        }
        if (exception is OutOfMemoryException)
        {
            return -6591;
        }
        if (exception is TypeLoadException)
        {
            return -6578;
        }
        if (exception is NotSupportedException)
        {
            return -6589;
        }
        if (exception is MethodAccessException)
        {
            return -6588;
        }
        if (exception is InvalidComObjectException)
        {
            return -6586;
        }
        if (exception is MissingMethodException)
        {
            return -6585;
        }
        if (exception is MissingMemberException)
        {
            return -6584;
        }
        if (exception is MemberAccessException)
        {
            return -6587;
        }
        if (exception is System.Runtime.InteropServices.COMException)
        {
            return -6583;
        }
        if (exception is RemotingException)
        {
            return -6582;
        }
        if (exception is SecurityException)
        {
            return -6590;
        }
        // For TargetInvocationException the caller gets the exception thrown inside the invoked
        // member: the handle already stored for the wrapper is discarded and replaced by one for
        // the inner exception. The code -6571 is returned whether or not the replacement took
        // place.
        TargetInvocationException targetException = exception as TargetInvocationException;
        if (targetException != null)
        {
            if (handle != null && targetException.InnerException != null)
            {
                ulong existingHandle = (ulong) (*((long*) handle));
                if (existingHandle != 0UL)
                {
                    DiscardHandle(existingHandle);
                }
                *((long*) handle) = (long)ToHandle(targetException.InnerException);
            }
            return -6571;
        }
        if (exception is TargetException)
        {
            return -6570;
        }
        if (exception is TargetParameterCountException)
        {
            return -6569;
        }
        if (exception is AmbiguousMatchException)
        {
            return -6568;
        }
        if (exception is ReflectionTypeLoadException)
        {
            return -6567;
        }
        if (exception is InvalidFilterCriteriaException)
        {
            return -6599;
        }
        if (exception is IndexOutOfRangeException)
        {
            return -6558;
        }
        if (exception is AppDomainUnloadedException)
        {
            return -6551;
        }
        if (exception is ArithmeticException)
        {
            return -6550;
        }
        if (exception is ArrayTypeMismatchException)
        {
            return -6549;
        }
        if (exception is BadImageFormatException)
        {
            return -6548;
        }
        if (exception is CannotUnloadAppDomainException)
        {
            return -6547;
        }
        if (exception is ContextMarshalException)
        {
            return -6546;
        }
        if (exception is ExecutionEngineException)
        {
            return -6545;
        }
        if (exception is FormatException)
        {
            return -6544;
        }
        if (exception is InvalidOperationException)
        {
            return -6543;
        }
        if (exception is InvalidProgramException)
        {
            return -6542;
        }
        if (exception is NullReferenceException)
        {
            return -6541;
        }
        if (exception is NotImplementedException)
        {
            return -6540;
        }
        if (exception is RankException)
        {
            return -6563;
        }
        if (exception is StackOverflowException)
        {
            return -6539;
        }
        if (exception is TypeInitializationException)
        {
            return -6538;
        }
        if (exception is TypeUnloadedException)
        {
            return -6537;
        }
        if (exception is UnauthorizedAccessException)
        {
            return -6536;
        }
        if (exception is System.ComponentModel.LicenseException)
        {
            return -6535;
        }
        return -6593;
    }
}
