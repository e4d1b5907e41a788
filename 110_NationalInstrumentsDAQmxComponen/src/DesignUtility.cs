namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    #region Using Directives
    using System;
#if !MSSDK
    using System.CodeDom;
    using System.CodeDom.Compiler;
#endif
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
#if !MSSDK
    using EnvDTE;
    using EnvDTE80;
#endif
    using NationalInstruments.MeasurementStudio;
    using NationalInstruments.MeasurementStudio.Interfaces80;
    #endregion

    /// <summary>
    /// Provides utility methods used at design-time.
    /// </summary>
    public static class DesignUtility
    {
        #region Private Constants
        private const string PreviewCodeBracingStyle = "C";
        #endregion

#if !MSSDK        
        #region Project Items
        /// <summary>
        /// Adds an item from the specified template directory to the nested
        /// project items collection.
        /// </summary>
        /// <param name="projectItems">The nested project items collection to add the file to.</param>
        /// <param name="templatePath">The template path or file of the item that is being added.</param>
        /// <returns>A ProjectItem object.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="projectItems"/> or <paramref name="templatePath"/> is <b>null</b></exception>
        /// <exception cref="ArgumentException"><paramref name="templatePath"/> is empty</exception>
        /// <exception cref="DirectoryNotFoundException"><paramref name="templatePath"/> is an invalid directory path</exception>
        public static ProjectItem AddItemFromTemplate(ProjectItems projectItems, string templatePath)
        {
            ParameterCheck.ValidateNotNull(projectItems, "projectItems");
            ParameterCheck.ValidateNotEmpty(templatePath, "templatePath");
            ParameterCheck.ValidateDirectoryExists(templatePath, "templatePath");

            string itemName = Path.GetFileName(templatePath);
            return projectItems.AddFromTemplate(templatePath, itemName);
        }
        #endregion

        #region Collections
        /// <summary>
        /// Returns an indication of whether the specified array contains the specified value.
        /// </summary>
        /// <typeparam name="TValue">The value type.</typeparam>
        /// <param name="values">The array of values.</param>
        /// <param name="value">The value to check for.</param>
        /// <returns>
        /// <b>True</b> if <paramref name="values"/> contains <paramref name="value"/>; otherwise, <b>false</b>.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="values"/> is <b>null</b></exception>
        public static bool ArrayContains<TValue>(TValue[] values, TValue value)
        {
            ParameterCheck.ValidateNotNull(values, "values");
            ParameterCheck.NoValidation(value, "value");

            return (Array.IndexOf(values, value) >= 0);
        }

        /// <summary>
        /// Returns a one-dimensional array containing all the elements of both specified arrays.
        /// </summary>
        /// <typeparam name="TValue">The element type.</typeparam>
        /// <param name="array1">The first array to merge with.</param>
        /// <param name="array2">The second array to merge.</param>
        /// <returns>A new array containing the union of the elements in both <paramref name="array1"/> and <paramref name="array2"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="array1"/> or <paramref name="array2"/> is <b>null</b></exception>
        public static TValue[] MergeArrays<TValue>(TValue[] array1, TValue[] array2)
        {
            ParameterCheck.ValidateNotNull(array1, "array1");
            ParameterCheck.ValidateNotNull(array2, "array2");

            List<TValue> values = new List<TValue>();
            values.AddRange(array1);

            foreach (TValue value in array2)
            {
                if (!values.Contains(value))
                {
                    values.Add(value);
                }
            }

            return values.ToArray();
        }
        #endregion

        #region Code Generation
        /// <overloads>
        /// Generates a string of source code using the specified code provider from using the CodeDom statements in <paramref name="statements"/>.
        /// </overloads>
        /// <summary>
        /// Generates a string of source code using the specified code provider
        /// from using the CodeDom statements in <paramref name="statements"/>.
        /// </summary>
        /// <param name="provider">The provider to generate the source code with.</param>
        /// <param name="statements">The statements used to generate source code from.</param>
        /// <returns>A string of the source code generated.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/> or <paramref name="statements"/> is <b>null</b></exception>
        public static string GenerateCode(CodeDomProvider provider, CodeStatementCollection statements)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(statements, "statements");

            using (StringWriter writer = new StringWriter())
            {
                GenerateCode(provider, statements, writer);
                return writer.ToString().Trim();
            }
        }

        /// <summary>
        /// Generates a string of source code to the specified <see cref="TextWriter"/> using the specified code provider
        /// from using the CodeDom statements in <paramref name="statements"/>.
        /// </summary>
        /// <param name="provider">The provider to generate the source code with.</param>
        /// <param name="statements">The statements used to generate source code from.</param>
        /// <param name="writer">The writer used to write out the generated source code.</param>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/>, 
        /// <paramref name="statements"/> or <paramref name="writer"/> is <b>null</b></exception>
        public static void GenerateCode(CodeDomProvider provider, CodeStatementCollection statements, TextWriter writer)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(statements, "statements");
            ParameterCheck.ValidateNotNull(writer, "writer");

            CodeGeneratorOptions options = new CodeGeneratorOptions();
            foreach (CodeStatement statement in statements)
            {
                provider.GenerateCodeFromStatement(statement, writer, options);
            }
        }
        #endregion

        #region Component
        /// <summary>
        /// Gets the <typeparamref name="TAttribute"/> of the specified type.
        /// </summary>
        /// <typeparam name="TAttribute">The attribute type to get.</typeparam>
        /// <param name="componentType">The type to get the custom attribute of <typeparamref name="TAttribute"/> from.</param>
        /// <returns>An attribute of <typeparamref name="TAttribute"/>, or <b>null</b> if there is no such attribute.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="componentType"/> is <b>null</b></exception>
        public static TAttribute GetAttribute<TAttribute>(Type componentType) where TAttribute : Attribute
        {
            ParameterCheck.ValidateNotNull(componentType, "componentType");

            AttributeCollection attributes = TypeDescriptor.GetAttributes(componentType);
            return attributes[typeof(TAttribute)] as TAttribute;
        }

        /// <summary>
        /// Gets the toolbox bitmap associated with the specified component type.
        /// </summary>
        /// <typeparam name="TComponent">The component type to get the toolbox bitmap for.</typeparam>
        /// <returns>The icon associated with the specified component type, or <b>null</b> if the component does not have an icon.</returns>
        public static Image GetToolboxBitmap<TComponent>() where TComponent : IComponent
        {
            Image toolboxBitmap = null;
            ToolboxBitmapAttribute attribute = GetAttribute<ToolboxBitmapAttribute>(typeof(TComponent));
            if (attribute != null)
            {
                toolboxBitmap = attribute.GetImage(typeof(TComponent));
            }

            return toolboxBitmap;
        }
        #endregion

        #region Code Model
        /// <summary>
        /// Gets the <see cref="FileCodeModel"/> of the specified <see cref="ProjectItem"/>.
        /// </summary>
        /// <param name="projectItem">The <see cref="ProjectItem"/> to get the file code model of.</param>
        /// <returns>The <see cref="FileCodeModel"/> of the specified <paramref name="projectItem"/>, or <b>null</b> if the a file code model was not found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="projectItem"/> is <b>null</b></exception>
        public static FileCodeModel GetCodeModel(ProjectItem projectItem)
        {
            ParameterCheck.ValidateNotNull(projectItem, "projectItem");

            FileCodeModel model = null;
            if (projectItem != null)
            {
                try
                {
                    model = projectItem.FileCodeModel;
                }
                catch (COMException)
                {
                }
                catch (FileNotFoundException)
                {
                }
            }

            return model;
        }

        /// <summary>
        /// Gets the members of the specified <see cref="EnvDTE.CodeNamespace"/>.
        /// </summary>
        /// <param name="namespaceElement">The <see cref="EnvDTE.CodeNamespace"/> to get the namespace members from.</param>
        /// <returns>The <see cref="CodeElements"/> of the specified <paramref name="namespaceElement"/>, or
        /// <b>null</b> if no members are found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="namespaceElement"/> is <b>null</b></exception>
        public static CodeElements GetNamespaceMembers(EnvDTE.CodeNamespace namespaceElement)
        {
            ParameterCheck.ValidateNotNull(namespaceElement, "namespaceElement");

            CodeElements members = null;
            try
            {
                members = namespaceElement.Members;
            }
            catch (Exception)
            {
            }

            return members;
        }

        /// <summary>
        /// Gets the class with the specified name from the specified <see cref="ProjectItem"/>.
        /// </summary>
        /// <param name="projectItem">The <see cref="ProjectItem"/> to get the class from.</param>
        /// <param name="className">The name of the class to get.</param>
        /// <returns>The <see cref="CodeClass"/> with the specified name, or
        /// <b>null</b> if no such class is found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="projectItem"/> is <b>null</b></exception> 
        /// <exception cref="ArgumentException"><paramref name="className"/> is empty</exception>
        public static CodeClass GetCodeClass(ProjectItem projectItem, string className)
        {
            ParameterCheck.ValidateNotNull(projectItem, "projectItem");
            ParameterCheck.ValidateNotEmpty(className, "className");

            CodeClass codeClass = null;
            FileCodeModel fileModel = GetCodeModel(projectItem);
            if (fileModel == null)
            {
                throw ExceptionBuilder.FailedToRetrieveFileCodeModelForProjectItem();
            }

            CodeElements elements = fileModel.CodeElements;
            if (elements != null)
            {
                codeClass = GetCodeClass(elements, className);
            }

            return codeClass;
        }

        /// <summary>
        /// Gets the class specific class from the specified <paramref name="elements"/>.
        /// </summary>
        /// <param name="elements">The elements to search for the class in.</param>
        /// <param name="className">The name of the class to get the <see cref="CodeClass" /> for.</param>
        /// <returns>The class with the specified name, or <b>null</b> if no such class is found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="elements"/> is <b>null</b></exception> 
        /// <exception cref="ArgumentException"><paramref name="className"/> is empty</exception>
        public static CodeClass GetCodeClass(CodeElements elements, string className)
        {
            ParameterCheck.ValidateNotNull(elements, "elements");
            ParameterCheck.ValidateNotEmpty(className, "className");

            CodeClass codeClass = null;
            foreach (CodeElement element in elements)
            {
                if (element is EnvDTE.CodeNamespace)
                {
                    CodeElements members = element.Children;
                    if (members == null)
                    {
                        continue;
                    }

                    codeClass = GetCodeClass(members, className);
                    if (codeClass != null)
                    {
                        break;
                    }
                }
                else if (element is CodeClass && StringsEqual(element.Name, className))
                {
                    codeClass = (CodeClass)element;
                    break;
                }
            }

            return codeClass;
        }

        /// <summary>
        /// Gets the member of the specified class that has the specified method name.
        /// </summary>
        /// <param name="codeClass">The class to get the function member of.</param>
        /// <param name="methodName">The name of the method to get.</param>
        /// <returns>The member of the specified class that has the specified method name, or <b>null</b> if no such method is found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="codeClass"/> is <b>null</b></exception>
        /// <exception cref="ArgumentException"><paramref name="methodName"/> is empty</exception>
        public static CodeFunction GetCodeFunction(CodeClass codeClass, string methodName)
        {
            ParameterCheck.ValidateNotNull(codeClass, "codeClass");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            CodeFunction function = null;
            foreach (CodeElement member in codeClass.Members)
            {
                if (member is CodeFunction && StringsEqual(member.Name, methodName))
                {
                    function = (CodeFunction)member;
                    break;
                }
            }

            return function;
        }

        /// <summary>
        /// Gets the names of all the classes in the service provider's type service and 
        /// current project that derive from the specified <paramref name="baseClass"/>.
        /// </summary>
        /// <param name="provider">The services available at design-time.</param>
        /// <param name="baseClass">The type to find derived classes from.</param>
        /// <param name="includeReferences">Include assembly references when searching for derived class names.</param>
        /// <returns>An array of strings containing the names of all the classes in the project that derive from the specified <paramref name="baseClass"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/> or <paramref name="baseClass"/> is <b>null</b></exception>
        public static string[] GetDerivedClassNames(IServiceProvider provider, Type baseClass, bool includeReferences)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(baseClass, "baseClass");

            Project project = GetCurrentProject(provider);
            string[] projectClassNames = (project != null) ? GetDerivedClassNamesInProject(project, baseClass) : new string[0];
            string[] derivedTypeNames = GetDerivedTypeNames(provider, baseClass, includeReferences);

            return MergeArrays(projectClassNames, derivedTypeNames);
        }

        /// <summary>
        /// Gets the names of all the classes in the specified project that derive from
        /// the specified <paramref name="baseClass"/>.
        /// </summary>
        /// <param name="project">The project to get the names of others that derive from 
        /// <paramref name="baseClass"/>.</param>
        /// <param name="baseClass">The type to find derived classes from.</param>
        /// <returns>An array of strings containing the names of all the classes in the project 
        /// that derive from the specified <paramref name="baseClass"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="project"/> or <paramref name="baseClass"/> is <b>null</b></exception>
        public static string[] GetDerivedClassNamesInProject(Project project, Type baseClass)
        {
            ParameterCheck.ValidateNotNull(project, "project");
            ParameterCheck.ValidateNotNull(baseClass, "baseClass");

            List<string> derivedClassNames = new List<string>();

            CodeClass[] codeClasses = CodeClassFilter.FilterClassesByBaseClass(project, baseClass);

            if (codeClasses != null && codeClasses.Length > 0)
            {
                foreach (CodeClass codeClass in codeClasses)
                {
                    string name = GetClrCompliantFullName(codeClass);
                    derivedClassNames.Add(name);
                }
            }

            return derivedClassNames.ToArray();
        }

        /// <summary>
        /// Gets the names of all the assembly types that derive from the specified <paramref name="baseType"/>.
        /// </summary>
        /// <param name="provider">The services provided at design-time.</param>
        /// <param name="baseType">The type to get the names of others that derive from.</param>
        /// <param name="includeReferences">Include assembly references when searching for derived type names.</param>
        /// <returns>An array of strings containing the names of all types that derive from the specified <paramref name="baseType"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/> or <paramref name="baseType"/> is <b>null</b></exception>
        public static string[] GetDerivedTypeNames(IServiceProvider provider, Type baseType, bool includeReferences)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(baseType, "baseType");

            string[] derivedTypeNames = new string[0];
            ITypeDiscoveryService discoveryService = GetService<ITypeDiscoveryService>(provider);
            if (discoveryService != null)
            {
                bool excludeGlobalTypes = !includeReferences;
                List<string> names = new List<string>();
                foreach (Type type in discoveryService.GetTypes(baseType, excludeGlobalTypes))
                {
                    if (type != baseType && !type.ContainsGenericParameters && !type.IsAbstract)
                    {
                        names.Add(type.FullName);
                    }
                }

                derivedTypeNames = names.ToArray();
            }

            return derivedTypeNames;
        }

        /// <summary>
        /// Gets the CLR compliant type name of the specified code class.
        /// </summary>
        /// <param name="element">The code class to get the CLR compliant type name of.</param>
        /// <returns>The CLR compliant type name of the specified code class.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <b>null</b></exception>
        public static string GetClrCompliantFullName(CodeClass element)
        {
            ParameterCheck.ValidateNotNull(element, "element");

            string name = string.Empty;
            ProjectItem projectItem = element.ProjectItem;
            if (projectItem != null)
            {
                Project project = projectItem.ContainingProject;
                if (project != null)
                {
                    CodeModel2 codeModel = project.CodeModel as CodeModel2;
                    if (codeModel != null)
                    {
                        try
                        {
                            name = codeModel.DotNetNameFromLanguageSpecific(element.FullName);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (name == null || name.Equals(string.Empty))
                    {
                        name = element.FullName;
                    }
                }
            }

            return name;
        }

        /// <summary>
        /// Gets the current project from the active document, the project item service
        /// or the currently selected items in the solution explorer.
        /// </summary>
        /// <param name="provider">The services available at design-time.</param>
        /// <returns>The current project, or <b>null</b> if no project is found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/> is <b>null</b></exception>
        public static Project GetCurrentProject(IServiceProvider provider)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            Project project = GetCurrentProjectFromActiveDocument(provider);
            if (project == null)
            {
                project = GetCurrentProjectFromProjectItem(provider);
                if (project == null)
                {
                    project = GetCurrentProjectFromSelectedItems(provider);
                }
            }

            return project;
        }

        /// <summary>
        /// Gets the names of all the methods defined in the specified class of
        /// the specified project item.
        /// </summary>
        /// <param name="projectItem">The project item to get the method names from.</param>
        /// <param name="className">The name of the class to get the method names of.</param>
        /// <returns>An array of strings containing the names of all the methods in the
        /// specified class.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="projectItem"/> is <b>null</b></exception>
        /// <exception cref="ArgumentException"><paramref name="className"/> is empty</exception>
        public static string[] GetClassMethodNames(ProjectItem projectItem, string className)
        {
            ParameterCheck.ValidateNotNull(projectItem, "projectItem");
            ParameterCheck.ValidateNotEmpty(className, "className");

            List<string> methodNames = new List<string>();

            CodeClass codeClass = GetCodeClass(projectItem, className);
            if (codeClass == null)
            {
                throw ExceptionBuilder.FailedToRetrieveCodeClassForProjectItem();
            }

            foreach (CodeElement member in codeClass.Members)
            {
                if (member is CodeFunction)
                {
                    string methodName = ((CodeFunction)member).Name;
                    methodNames.Add(methodName);
                }
            }

            return methodNames.ToArray();
        }
        #endregion
#endif
        #region Service
        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <typeparam name="TService">The type of the service to get.</typeparam>
        /// <param name="provider">The service provider.</param>
        /// <returns>
        /// A service object whose type is <typeparamref name="TService"/>, or <b>null</b>
        /// if no service object of type <typeparamref name="TService"/> is found.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/> is <b>null</b></exception>
        public static TService GetService<TService>(IServiceProvider provider) where TService : class
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            return provider.GetService(typeof(TService)) as TService;
        }
        #endregion

#if !MSSDK
        #region Exceptions
        /// <overloads>
        /// Handles an exception that occurred in the designer.
        /// </overloads>
        /// <summary>
        /// Handles an exception that occurred in the designer.
        /// </summary>
        /// <param name="provider">The services available at designer-time.</param>
        /// <param name="e">The exception to handle.</param>
        public static void HandleDesignerException(IServiceProvider provider, Exception e)
        {
            ParameterCheck.NoValidation(provider, "provider");
            ParameterCheck.NoValidation(e, "e");

            HandleException(provider, e, Resources.DesignerExceptionAction);
        }

        /// <summary>
        /// Handles an exception that occurred for a toolbox item.
        /// </summary>
        /// <param name="provider">The services available at designer-time.</param>
        /// <param name="e">The exception to handle.</param>
        public static void HandleToolboxItemException(IServiceProvider provider, Exception e)
        {
            ParameterCheck.NoValidation(provider, "provider");
            ParameterCheck.NoValidation(e, "e");

            HandleException(provider, e, Resources.ToolboxItemExceptionAction);
        }

        private static void HandleException(IServiceProvider provider, Exception e, string action)
        {
            ParameterCheck.NoValidation(provider, "provider");
            ParameterCheck.NoValidation(e, "e");
            ParameterCheck.NoValidation(action, "action");

            NationalInstruments.MeasurementStudio.ExceptionHandler.HandleException(provider, e, action, NationalInstruments.MeasurementStudio.Interfaces80.ErrorType.Unknown);
        }
        #endregion

        #region Code Body Modification
        /// <summary>
        /// Inserts the custom function code at the beginning of the specified function.
        /// </summary>
        /// <param name="function">The function to add method code to.</param>
        /// <param name="code">The source code to add.</param>
        /// <exception cref="ArgumentNullException"><paramref name="function"/> or <paramref name="code"/> is <b>null</b></exception>
        public static void InsertFunctionCode(CodeFunction function, string code)
        {
            ParameterCheck.ValidateNotNull(function, "function");
            ParameterCheck.ValidateNotNull(code, "code");

            TextPoint textPoint = function.GetStartPoint(vsCMPart.vsCMPartBody);
            if (textPoint != null)
            {
                EditPoint editPoint = textPoint.CreateEditPoint();
                if (editPoint != null)
                {
                    editPoint.ReplaceText(editPoint, code, (int)vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);
                }
            }
        }
        #endregion
#endif
#if !MSSDK
        /// <summary>
        /// Shows the help view with the specified keyword.
        /// </summary>
        /// <param name="provider">A service provider.</param>
        /// <param name="keyword">The keyword of the help topic to show.</param>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/> is <b>null</b></exception>
        /// <exception cref="ArgumentException"><paramref name="keyword"/> is empty</exception>
        /// <exception cref="MissingServiceException">The help service is not available
        /// in the specified service provider.</exception>
        public static void ShowHelp(IServiceProvider provider, string keyword)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotEmpty(keyword, "keyword");

            IMsHelp help = GetService<IMsHelp>(provider);
            if (help == null)
            {
                throw ExceptionBuilder.MissingService<IMsHelp>();
            }

            help.DisplayTopicFromF1Keyword(keyword);
        }
#endif
        #region Conversion
        /// <summary>
        /// Determines whether two strings are equal.
        /// </summary>
        /// <param name="str1">The first string to perform the comparison on.</param>
        /// <param name="str2">The second string to perform the comparison on.</param>
        /// <returns><b>True</b> if <paramref name="str1"/> is equal to 
        /// <paramref name="str2"/>; otherwise, <b>False</b></returns>
        public static bool StringsEqual(string str1, string str2)
        {
            ParameterCheck.NoValidation(str1, "str1");
            ParameterCheck.NoValidation(str2, "str2");

            return string.Compare(str1, str2, false, CultureInfo.InvariantCulture) == 0;
        }

        /// <summary>
        /// Converts the specified name to user-displayable format.  For example,
        /// converts the name AcquisitionType to its user-displayable name Acquisition Type.
        /// </summary>
        /// <param name="name">The name to convert.</param>
        /// <returns>A string containing the user-displayable name.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> is <b>null</b></exception> 
        /// <exception cref="ArgumentException"><paramref name="name"/> is empty</exception>
        public static string ToDisplayName(string name)
        {
            ParameterCheck.ValidateNotEmpty(name, "name");

            string displayName = string.Empty;
            if (name.Length == 1)
            {
                displayName = name;
            }
            else
            {
                StringBuilder buffer = new StringBuilder();
                buffer.Append(char.ToUpper(name[0]));

                for (int i = 1; i < name.Length; i++)
                {
                    if (char.IsLower(name[i]))
                    {
                        buffer.Append(name[i]);
                    }
                    else
                    {
                        buffer.Append(' ');
                        buffer.Append(char.ToUpper(name[i]));
                    }
                }

                displayName = buffer.ToString();
            }
            return displayName;
        }
#if !MSSDK
        /// <summary>
        /// Converts the specified <see cref="Type"/> to a user-displayable string.
        /// </summary>
        /// <param name="provider">The design-time services.</param>
        /// <param name="type">The type to convert.</param>
        /// <returns>A string containing a short user-displayable type name, or the display
        /// text for no reference if <paramref name="type"/> is <b>null</b>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="provider"/> is <b>null</b></exception>
        public static string ToDisplayName(IServiceProvider provider, Type type)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.NoValidation(type, "type");

            string displayName = string.Empty;
            if (type == null)
            {
                displayName = new ReferenceConverter(null).ConvertToInvariantString(null);
            }
            else
            {
                CodeDomProvider codeProvider = GetService<CodeDomProvider>(provider);
                if (codeProvider == null)
                {
                    displayName = type.Name;
                }
                else
                {
                    CodeTypeReference reference = new CodeTypeReference(type);
                    string typeOutput = codeProvider.GetTypeOutput(reference);
                    displayName = ToShortName(typeOutput);
                }
            }

            return displayName;
        }

        /// <summary>
        /// Converts the specified name to its short form.  For example, converts
        /// the fully qualified type name System.String to its short name string.
        /// </summary>
        /// <param name="name">The fully qualified name to convert.</param>
        /// <returns>The short name of the specified name, or <b>null</b> if <paramref name="name"/> is <b>null</b>.</returns>
        public static string ToShortName(string name)
        {
            ParameterCheck.NoValidation(name, "name");

            string shortName = name;
            if (name != null)
            {
                int index = name.LastIndexOf('.');
                if (index >= 0 && index != name.Length - 1)
                {
                    shortName = name.Substring(index + 1);
                }
            }

            return shortName;
        }
#endif
        #endregion

        #region Collections
        /// <summary>
        /// Adds a value to the collection.  The property must specify a value that is already instantiated
        /// and of type <see cref="IList"/>.
        /// </summary>
        /// <param name="target">The target object to add the value to.</param>
        /// <param name="propertyName">The property containing the collection to add to.</param>
        /// <param name="value">The value to add.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is <b>null</b></exception>
        /// <exception cref="ArgumentException"><paramref name="propertyName"/> is empty</exception>
        public static void AddCollectionItem(object target, string propertyName, object value)
        {
            ParameterCheck.ValidateNotNull(target, "target");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
            ParameterCheck.NoValidation(value, "value");

            PropertyDescriptor property = TypeDescriptor.GetProperties(target)[propertyName];
            if (property == null)
            {
                throw ExceptionBuilder.FailedToRetrievePropertyDescriptor();
            }

            IList list = property.GetValue(target) as IList;
            if (list != null)
            {
                list.Add(value);
            }
        }

        /// <summary>
        /// Sets a value on a specified property.
        /// </summary>
        /// <param name="target">The target object to set the value of.</param>
        /// <param name="propertyName">The property to set the value of.</param>
        /// <param name="value">The value to set.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is <b>null</b></exception>
        /// <exception cref="ArgumentException"><paramref name="propertyName"/> is empty</exception>
        public static void SetProperty(object target, string propertyName, object value)
        {
            ParameterCheck.ValidateNotNull(target, "target");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
            ParameterCheck.NoValidation(value, "value");

            PropertyDescriptor property = TypeDescriptor.GetProperties(target)[propertyName];
            if (property == null)
            {
                throw ExceptionBuilder.FailedToRetrievePropertyDescriptor();
            }

            property.SetValue(target, value);
        }
        #endregion
#if !MSSDK
        #region Preview Code
        internal static string GeneratePreviewCode(CodeDomProvider provider, CodeTypeDeclaration typeDeclaration, DesignerWizardEventHandler[] handlers, DesignerWizardMethod[] methods)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");
            ParameterCheck.ValidateNotNull(handlers, "handlers");
            ParameterCheck.ValidateNotNull(methods, "methods");

            using (StringWriter writer = new StringWriter())
            {
                GeneratePreviewCode(provider, typeDeclaration, handlers, methods, writer);
                return writer.ToString().Trim();
            }
        }

        internal static void GeneratePreviewCode(CodeDomProvider provider, CodeTypeDeclaration typeDeclaration, DesignerWizardEventHandler[] handlers, DesignerWizardMethod[] methods, TextWriter writer)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");
            ParameterCheck.ValidateNotNull(handlers, "handlers");
            ParameterCheck.ValidateNotNull(methods, "methods");
            ParameterCheck.ValidateNotNull(writer, "writer");

            CodeGeneratorOptions options = CreatePreviewGeneratorOptions();
            CodeTypeDeclaration previewTypeDeclaration = CreateEquivalentCodeTypeDeclaration(typeDeclaration);

            foreach (DesignerWizardEventHandler handler in handlers)
            {
                CodeMemberMethod member = handler.GetPreviewCodeMemberMethod();
                previewTypeDeclaration.Members.Add(member);
            }

            foreach (DesignerWizardMethod method in methods)
            {
                CodeMemberMethod member = method.GetPreviewCodeMemberMethod();
                previewTypeDeclaration.Members.Add(member);
            }

            provider.GenerateCodeFromType(previewTypeDeclaration, writer, options);
        }

        private static CodeTypeDeclaration CreateEquivalentCodeTypeDeclaration(CodeTypeDeclaration typeDeclaration)
        {
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");

            CodeTypeDeclaration previewTypeDeclaration = null;
            if (typeDeclaration != null)
            {
                previewTypeDeclaration = new CodeTypeDeclaration();
                previewTypeDeclaration.Attributes = typeDeclaration.Attributes;
                foreach (CodeTypeReference reference in typeDeclaration.BaseTypes)
                {
                    previewTypeDeclaration.BaseTypes.Add(reference);
                }
                previewTypeDeclaration.IsClass = typeDeclaration.IsClass;
                previewTypeDeclaration.IsEnum = typeDeclaration.IsEnum;
                previewTypeDeclaration.IsInterface = typeDeclaration.IsInterface;
                previewTypeDeclaration.IsPartial = typeDeclaration.IsPartial;
                previewTypeDeclaration.IsStruct = typeDeclaration.IsStruct;
                previewTypeDeclaration.Name = typeDeclaration.Name;
                previewTypeDeclaration.TypeAttributes = typeDeclaration.TypeAttributes;
                foreach (CodeTypeParameter parameter in typeDeclaration.TypeParameters)
                {
                    previewTypeDeclaration.TypeParameters.Add(parameter);
                }
            }

            return previewTypeDeclaration;
        }

        private static CodeGeneratorOptions CreatePreviewGeneratorOptions()
        {
            CodeGeneratorOptions options = new CodeGeneratorOptions();
            options.BlankLinesBetweenMembers = true;
            options.BracingStyle = PreviewCodeBracingStyle;
            options.ElseOnClosing = false;
            options.VerbatimOrder = true;

            return options;
        }
        #endregion
        #region Private Methods
        private static Project GetCurrentProjectFromActiveDocument(IServiceProvider provider)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            Project project = null;
            _DTE dte = GetService<_DTE>(provider);
            if (dte == null)
            {
                throw ExceptionBuilder.MissingService<_DTE>();
            }

            try
            {
                if (dte.ActiveDocument != null)
                {
                    if (dte.ActiveDocument.ProjectItem != null)
                    {
                        if (dte.ActiveDocument.ProjectItem.ContainingProject != null)
                        {
                            project = dte.ActiveDocument.ProjectItem.ContainingProject;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return project;
        }

        private static Project GetCurrentProjectFromProjectItem(IServiceProvider provider)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            ProjectItem projectItem = GetService<ProjectItem>(provider);
            if (projectItem == null)
            {
                throw ExceptionBuilder.MissingService<ProjectItem>();
            }

            return projectItem.ContainingProject;
        }

        private static Project GetCurrentProjectFromSelectedItems(IServiceProvider provider)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            Project project = null;
            _DTE dte = GetService<_DTE>(provider);
            if (dte == null)
            {
                throw ExceptionBuilder.MissingService<_DTE>();
            }

            if (dte.SelectedItems.Count > 0)
            {
                SelectedItem item = dte.SelectedItems.Item(1);
                if (item != null)
                {
                    if (item.Project != null)
                    {
                        project = item.Project;
                    }
                    else if (item.ProjectItem != null)
                    {
                        project = item.ProjectItem.ContainingProject;
                    }
                }
            }

            return project;
        }
        #endregion
#endif
    }
}
