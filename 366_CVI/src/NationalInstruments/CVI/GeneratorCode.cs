using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using NationalInstruments.CVI.Interop;

namespace NationalInstruments.CVI
{
    internal partial class Generator
    {
        #region Code Generation

        private const string StatusHelp =
            "The status of the call: a negative value is an error code.";

        private const string ExceptionHelp =
            "A handle to the .NET exception thrown by the call, or 0 when no exception was thrown.\r\n\r\n" +
            "When it is no longer needed, you must discard this handle using CDotNetDiscardHandle.";

        // Frees what an output slot holds: a string, or a handle to an object, struct or enum.
        private const string DisposeScalarDefinition =
            "static void _CDotNetGenDisposeScalar(void * scalar, unsigned int typeId)\r\n{\r\n" +
            "\tif (!scalar)\r\n\t\treturn;\r\n" +
            "\tif (typeId == CDOTNET_STRING) {\r\n" +
            "\t\tCDotNetFreeMemory(*(char **)scalar);\r\n\t\t*(char **)scalar = 0;\r\n\t}\r\n" +
            "\telse if (typeId == CDOTNET_OBJECT || typeId == CDOTNET_STRUCT || typeId == CDOTNET_ENUM) {\r\n" +
            "\t\tCDotNetDiscardHandle(*(CDotNetHandle *)scalar);\r\n\t\t*(CDotNetHandle *)scalar = 0;\r\n\t}\r\n}\r\n\r\n";

        // Frees an output array: each string or handle element, then the element buffer. The
        // lengths of its nDims dimensions follow nDims.
        private const string DisposeArrayDefinition =
            "static void _CDotNetGenDisposeArray(void * array, unsigned int typeId, size_t nDims, ...)\r\n{\r\n" +
            "\tsize_t i, numElements = 1;\r\n\tva_list lengths;\r\n\r\n" +
            "\tif (!array || !*(void **)array)\r\n\t\treturn;\r\n" +
            "\tva_start(lengths, nDims);\r\n\tfor (i = 0; i < nDims; i++)\r\n" +
            "\t\tnumElements *= va_arg(lengths, ssize_t);\r\n\tva_end(lengths);\r\n" +
            "\tif (typeId == CDOTNET_STRING || typeId == CDOTNET_OBJECT || typeId == CDOTNET_STRUCT)\r\n" +
            "\t\tfor (i = 0; i < numElements; i++)\r\n" +
            "\t\t\t_CDotNetGenDisposeScalar((void **)*(void **)array + i, typeId);\r\n" +
            "\tCDotNetFreeMemory(*(void **)array);\r\n\t*(void **)array = 0;\r\n}\r\n\r\n";

        /// <summary>
        /// Writes the C wrapper of every public type of the assembly to the header and source files
        /// given to the constructor, and builds its function panels, which are saved beside the
        /// source as a .fp file and, with addToProject, added to the project. Each identifier in
        /// oldIdentifiers is renamed to the one at the same index in newIdentifiers. With a
        /// baseType, only that type and the types that derive from it get function panels. The
        /// names and modules of the other assemblies whose types the wrapper uses are added to
        /// referencedAssemblies and referencedModules. Returns what was left out or coerced, or
        /// null when the user cancelled loading the panels.
        /// </summary>
        public string GenerateCode(Assembly assembly, [MarshalAs(UnmanagedType.U1)] bool addToProject, StringCollection oldIdentifiers, StringCollection newIdentifiers, Type baseType, StringCollection referencedAssemblies, StringCollection referencedModules)
        {
            if (m_srcFilePath == null || m_hdrFilePath == null)
                throw new ApplicationException();

            string report = null;
            bool done = false;
            try
            {
                m_CurrentAssembly = assembly;
                m_Identifiers.Clear();
                if (oldIdentifiers != null && newIdentifiers != null)
                {
                    for (int index = 0; index < oldIdentifiers.Count && index < newIdentifiers.Count; index++)
                        m_Identifiers[oldIdentifiers[index]] = newIdentifiers[index];
                }

                if (baseType != null)
                {
                    m_FilteredTypes = new StringCollection();
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (baseType.IsAssignableFrom(type))
                            m_FilteredTypes.Add(type.FullName);
                    }
                }

                m_HelpDocument = LoadHelpDocument(assembly);

                m_CVI = new ApplicationClass();
                Module1.CheckCVI(m_CVI.FPGenCreateFunctionTree(Module1.GetAssemblyName(assembly),
                    "Functions of the .NET assembly " + assembly.FullName, out m_FPTreeId));
                RegisterStandardFPTypes();
                Module1.CheckCVI(m_CVI.FPGenCreateParamCtrl("Status", "int",
                    CVIFPGenParamDirection.ReturnValue, null, StatusHelp, out m_FPReturnValueParameterId));
                Module1.CheckCVI(m_CVI.FPGenCreateParamCtrl("Exception Handle", "CDotNetHandle",
                    CVIFPGenParamDirection.Output, null, ExceptionHelp, out m_FPExceptionParameterId));

                m_GeneratingCode = true;
                ProcessAssembly();

                File.WriteAllText(m_hdrFilePath, GetHeader(referencedAssemblies, referencedModules));
                File.WriteAllText(m_srcFilePath, GetSource());
                Module1.CheckCVI(m_CVI.FPGenSaveFunctionTree(m_FPTreeId, Path.ChangeExtension(m_srcFilePath, ".fp")));

                report = GetReport();
                done = true;
            }
            finally
            {
                m_GeneratingCode = false;
                if (!Reset(done, addToProject))
                    report = null;
            }
            return report;
        }

        /// <summary>
        /// The XML documentation file beside the assembly, if there is one, gives the help of the
        /// function panels.
        /// </summary>
        private XmlDocument LoadHelpDocument(Assembly assembly)
        {
            if (assembly.IsDynamic || string.IsNullOrEmpty(assembly.Location))
                return null;

            string helpPath = Path.ChangeExtension(assembly.Location, ".xml");
            if (!File.Exists(helpPath))
                return null;

            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(helpPath);
                return document;
            }
            catch (XmlException e)
            {
                ReportOtherMessage(string.Format("{0}:\r\n{1}", helpPath, e.Message));
                return null;
            }
        }

        /// <summary>
        /// Walks one type, and its public nested types under it. In the identifier pass it adds the
        /// type and its members under parentInterface, or under its namespace when that is null;
        /// in the code pass it defines the type and creates a function for each member.
        /// </summary>
        private void ProcessType(Type type, [MarshalAs(UnmanagedType.U1)] bool excludeFP, Identifier parentInterface)
        {
            if (m_Pre81CVI && Module1.IsGeneric(type))
                return;

            Identifier parent = parentInterface;
            if (parent == null && !m_GeneratingCode)
                parent = GetNamespaceIdentifier(type.Namespace != null ? type.Namespace : Module1.GetAssemblyName(type.Assembly));

            // An enum is processed once, wherever it is met first (see GetEnumCreationFunction).
            if (type.IsEnum)
            {
                if (!m_EnumCreationFunctions.ContainsKey(type))
                {
                    m_EnumCreationFunctions[type] = String.Empty;
                    ProcessEnum(type, parent);
                }
                return;
            }

            string typeFullName = Module1.GetTypeFullName(type);
            string cTypeName = GetCTypeName(type);
            Identifier typeIdentifier = null;
            if (!m_GeneratingCode)
            {
                typeIdentifier = new Identifier(cTypeName, parent, false);
            }
            else
            {
                DefineHandleTypedef(cTypeName);
                if (m_FilteredTypes != null && !m_FilteredTypes.Contains(type.FullName))
                {
                    ReportExcludedFPClass(typeFullName);
                    excludeFP = true;
                }
            }

            BindingFlags memberFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            ConstructorInfo[] constructors;
            MethodInfo[] methods;
            PropertyInfo[] properties;
            FieldInfo[] fields;
            Type[] nestedTypes;
            try
            {
                constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance);
                methods = type.GetMethods(memberFlags);
                properties = type.GetProperties(memberFlags);
                fields = type.GetFields(memberFlags);
                nestedTypes = type.GetNestedTypes(BindingFlags.Public);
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
                return;
            }

            if (IsDelegate(type))
            {
                if (!AddIdentifier("_Create", typeIdentifier))
                    CreateFunction(type, type.GetMethod("Invoke").GetParameters(), excludeFP, true);
            }
            else if (!type.IsAbstract && !type.IsInterface)
            {
                foreach (ConstructorInfo constructor in constructors)
                {
                    if (!AddIdentifier("_Create", typeIdentifier))
                        CreateFunction(type, constructor.GetParameters(), excludeFP);
                }
                // A struct can always be created, though it declares no constructor without
                // parameters.
                if (type.IsValueType && !AddIdentifier("_Create", typeIdentifier))
                    CreateFunction(type, new ParameterInfo[0], excludeFP);
            }

            foreach (MethodInfo method in methods)
            {
                if (method.IsSpecialName || (m_Pre81CVI && Module1.IsGeneric(method)))
                    continue;
                if (!AddIdentifier(method.Name, typeIdentifier))
                    CreateFunction(method, excludeFP);
            }

            foreach (PropertyInfo property in properties)
            {
                for (int accessor = 0; accessor < 2; accessor++)
                {
                    bool setAccessor = accessor == 1;
                    MethodInfo method = setAccessor ? property.GetSetMethod() : property.GetGetMethod();
                    if (method == null || (m_Pre81CVI && Module1.IsGeneric(property, setAccessor)))
                        continue;
                    if (!AddIdentifier(Module1.GetPropertyFunctionName(property, setAccessor), typeIdentifier))
                        CreateFunction(property, setAccessor, excludeFP);
                }
            }

            foreach (FieldInfo field in fields)
            {
                if (m_Pre81CVI && Module1.IsGeneric(field))
                    continue;
                if (!AddIdentifier(Module1.GetFieldAccessorName(field, false), typeIdentifier))
                    CreateFunction(field, false, excludeFP);
                if (!field.IsInitOnly && !field.IsLiteral &&
                    !AddIdentifier(Module1.GetFieldAccessorName(field, true), typeIdentifier))
                    CreateFunction(field, true, excludeFP);
            }

            // GetMethods of an interface leaves out the members of the interfaces it extends.
            if (type.IsInterface)
                ProcessParentInterfaces(type, excludeFP, typeIdentifier);

            foreach (Type nestedType in nestedTypes)
                ProcessType(nestedType, excludeFP, typeIdentifier);
        }

        /// <summary>
        /// In the identifier pass, adds a member under its type and returns true; in the code pass
        /// it returns false, and the caller creates the member's function.
        /// </summary>
        private bool AddIdentifier(string name, Identifier typeIdentifier)
        {
            if (m_GeneratingCode)
                return false;
            new Identifier(Module1.ReplaceGenericMarkers(name), typeIdentifier, true);
            return true;
        }

        /// <summary>
        /// A C enum, or for a 64-bit enum a typedef of its base type with one macro per label,
        /// which is reported as coerced. In the identifier pass the labels go under the enum.
        /// </summary>
        private void ProcessEnum(Type type, Identifier parent)
        {
            string[] labels = null;
            string[] values = null;
            string baseType = Module1.GetEnumLabelsAndValues(this, type, ref labels, ref values);
            string cTypeName = GetCTypeName(type);

            if (!m_GeneratingCode)
            {
                Identifier enumIdentifier = new Identifier(cTypeName, parent, false);
                foreach (string label in labels)
                    new Identifier(label, enumIdentifier, false);
                return;
            }

            if (baseType == "enum" && labels.Length > 0)
            {
                m_EnumDefinitions.Append("typedef enum\r\n{\r\n");
                for (int index = 0; index < labels.Length; index++)
                {
                    m_EnumDefinitions.AppendFormat("\t{0} = {1}{2}\r\n", labels[index], values[index],
                        index < labels.Length - 1 ? "," : "");
                }
                m_EnumDefinitions.AppendFormat("}} {0};\r\n\r\n", cTypeName);
            }
            else if (baseType == "enum")
            {
                m_EnumDefinitions.AppendFormat("typedef int {0};\r\n\r\n", cTypeName);
            }
            else
            {
                m_EnumDefinitions.AppendFormat("typedef {0} {1};\r\n", baseType, cTypeName);
                for (int index = 0; index < labels.Length; index++)
                    m_EnumDefinitions.AppendFormat("#define {0} {1}\r\n", labels[index], values[index]);
                m_EnumDefinitions.Append("\r\n");
                ReportCoercedEnum(Module1.GetTypeFullName(type));
            }
        }

        /// <summary>
        /// The C type name and an underscore before the member name, made unique among the
        /// functions of the wrapper: a second Foo_Add becomes Foo_Add_1.
        /// </summary>
        public string GetFunctionName(Type type, string name)
        {
            string functionName = GetCTypeName(type) + "_" + Module1.GetCString(name);
            if (m_GeneratingCode)
                functionName = GetRedefinition(functionName);
            return GetUniqueNameForFunction(functionName);
        }

        public string GetCTypeName(Type type)
        {
            string typeIdString = null;
            return GetCTypeName(type, ref typeIdString);
        }

        public unsafe string GetCTypeName(Type type, ref string typeIdString)
        {
            uint typeId;
            return GetCTypeName(type, ref typeIdString, false, &typeId);
        }

        public unsafe string GetCTypeName(Type type, [MarshalAs(UnmanagedType.U1)] bool getOrig)
        {
            string typeIdString = null;
            uint typeId;
            return GetCTypeName(type, ref typeIdString, getOrig, &typeId);
        }

        private string GetHeader(StringCollection referencedAssemblies, StringCollection referencedModules)
        {
            string guard = "__" + Module1.GetCString(Path.GetFileName(m_hdrFilePath)).ToUpperInvariant() + "__";
            StringBuilder header = new StringBuilder();
            header.AppendFormat("// CVI wrapper header file for .NET assembly: {0}\r\n\r\n", m_CurrentAssembly.FullName);
            header.AppendFormat("#ifndef {0}\r\n#define {0}\r\n\r\n#include <cvidotnet.h>\r\n", guard);
            if (m_IncludeUtilityHeader)
                header.Append("#include \"nilib2dotNetUtility.h\"\r\n");
            header.Append("\r\n#ifdef __cplusplus\r\nextern \"C\" {\r\n#endif\r\n\r\n");

            // The types of other assemblies, sorted so the header does not change from run to run.
            ArrayList comments = new ArrayList();
            foreach (DictionaryEntry entry in m_ReferencedExternalTypes)
            {
                string assemblyName = null;
                string module = null;
                comments.Add(Module1.GetReferencedExternalTypeComment((Type)entry.Key, (string)entry.Value,
                    ref assemblyName, ref module));
                if (referencedAssemblies != null && !referencedAssemblies.Contains(assemblyName))
                    referencedAssemblies.Add(assemblyName);
                if (referencedModules != null && !referencedModules.Contains(module))
                    referencedModules.Add(module);
            }
            comments.Sort();
            if (comments.Count > 0)
                header.Append("// External types\r\n" + string.Join("\r\n", (string[])comments.ToArray(typeof(string))) + "\r\n\r\n");

            header.Append("// Type definitions\r\n").Append(m_HandleDefinitions).Append("\r\n");
            header.Append("// Enumerations\r\n").Append(m_EnumDefinitions).Append("\r\n");
            header.Append("// Callback types\r\n").Append(m_CallbackTypeDefinitions).Append("\r\n");
            header.Append(m_FunctionDeclarations);
            header.AppendFormat("#ifdef __cplusplus\r\n}}\r\n#endif\r\n\r\n#endif // {0}\r\n", guard);
            return header.ToString();
        }

        private string GetSource()
        {
            StringBuilder source = new StringBuilder();
            source.AppendFormat("// CVI wrapper source file for .NET assembly: {0}\r\n\r\n", m_CurrentAssembly.FullName);
            if (m_DisposeArray)
                source.Append("#include <stdarg.h>\r\n");
            source.AppendFormat("#include \"{0}\"\r\n\r\n", Path.GetFileName(m_hdrFilePath));
            source.Append("// Error checking\r\n#define __errChk(fCall) if (__error = (fCall), __error < 0) {goto __Error;} else\r\n\r\n");
            source.AppendFormat("// Global variables\r\nstatic char * __assemblyName = {0};\r\n" +
                "static CDotNetAssemblyHandle __assemblyHandle = 0;\r\n\r\n", Module1.Quote(m_CurrentAssembly.FullName));
            if (m_ForwardDeclarations.Length > 0)
                source.Append("// Forward declarations\r\n").Append(m_ForwardDeclarations).Append("\r\n");
            // The array disposal disposes its elements through the scalar one.
            if (m_DisposeScalar || m_DisposeArray)
                source.Append(DisposeScalarDefinition);
            if (m_DisposeArray)
                source.Append(DisposeArrayDefinition);
            source.Append(m_InternalFunctions);
            source.Append(m_FunctionDefinitions);
            return source.ToString();
        }

        private string GetReport()
        {
            StringBuilder report = new StringBuilder();
            AppendReport(report, "Classes without function panels:", m_ExcludedFPClassesBuilder);
            AppendReport(report, "Functions without function panels:", m_ExcludedFPsBuilder);
            AppendReport(report, "64-bit enumerations defined as integer types with macros:", m_CoercedEnumsBuilder);
            AppendReport(report, "Other messages:", m_OtherMessageBuilder);
            return report.ToString();
        }

        private static void AppendReport(StringBuilder report, string title, StringBuilder items)
        {
            if (items.Length > 0)
                report.Append(title).Append("\r\n").Append(items).Append("\r\n");
        }

        #endregion
    }
}
