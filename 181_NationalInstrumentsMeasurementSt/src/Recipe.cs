using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Represents a code generation recipe.
    /// </summary>
    public class Recipe
    {
        #region Member Variables

        private string _inputFilePath = String.Empty;
        private string _namespaceName = String.Empty;
        private string _className = String.Empty;
        private bool _insertTabs = true;
        private short _tabSize;
        private bool _isMaxTask;
        private string _maxTaskName;
        private IDictionary _exampleCodeRecipe;

        private List<Template> _templates = new List<Template>();
        private List<VariableParameter> _inputs = new List<VariableParameter>();
        private List<LinkParameter> _outputs = new List<LinkParameter>();

        /// <summary>
        /// Templates grouped by name; several templates in the recipe can share one name, so every
        /// lookup yields a list and every Add* method below applies to all of them.
        /// </summary>
        private Dictionary<string, List<Template>> _templateLookupTable = new Dictionary<string, List<Template>>();

        #endregion
    
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="Recipe"/> class.
        /// </summary>
        /// <param name="inputFilePath">The absolute path to the file to generate code in; or an empty string"" if you would like to generate code there are no other parameters.</param>
        /// <param name="namespaceName">The namespace that the generated code should be in; or an empty string"" if you would like to generate code there are no other parameters.</param>
        /// <param name="className">The name of for the class generated.</param>
        /// <param name="recipePtr">A pointer to the recipe structure that defines the templates and their links.</param>
        /// <param name="insertTabs">True if tabs should be inserted when generation code; otherwise, false.</param>
        /// <param name="tabSize">The number of spaces to insert if insertTabs is set to true.</param>
        /// <param name="isMaxTask">True if the task is a MAX task; otherwise, false.</param>
        /// <param name="maxTaskName">The name of the max task; or empty string"" if isMaxTask is false.</param>
        /// <param name="exampleCodeRecipe">The example code information.</param>
        public Recipe(string inputFilePath, string namespaceName, string className, IntPtr recipePtr,
            bool insertTabs, short tabSize, bool isMaxTask, string maxTaskName, IDictionary exampleCodeRecipe)
        {
            if (inputFilePath == null)
            {
                throw new ArgumentNullException("inputFilePath", Resources.ParameterNullError);
            }
            if (namespaceName == null)
            {
                throw new ArgumentNullException("namespaceName", Resources.ParameterNullError);
            }
            if (String.IsNullOrEmpty(className))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "className");
            }
            if (recipePtr == IntPtr.Zero)
            {
                throw new ArgumentNullException("recipePtr", Resources.ParameterNullError);
            }
            if (tabSize < 0)
            {
                throw new ArgumentOutOfRangeException("tabSize", Resources.IntegerParameterLessThanZeroError);
            }
            if (maxTaskName == null)
            {
                throw new ArgumentNullException("maxTaskName", Resources.ParameterNullError);
            }
            if (exampleCodeRecipe == null)
            {
                throw new ArgumentNullException("exampleCodeRecipe", Resources.ParameterNullError);
            }

            _inputFilePath = inputFilePath;
            _namespaceName = namespaceName;
            _className = className;
            _insertTabs = insertTabs;
            _tabSize = tabSize;
            _isMaxTask = isMaxTask;
            _maxTaskName = maxTaskName;
            _exampleCodeRecipe = exampleCodeRecipe;

            // The native recipe must be translated before the lookup table is built, because the
            // table is filled from the templates that translation creates.
            TranslateRecipe(recipePtr);

            // Create template lookup table for faster access.
            List<Template> templateList;
            // Names here are already Pascal-cased, so lookups by name must use the converted form;
            // two native names that convert to the same string land in one list.
            foreach (Template template in _templates)
            {
                if (!_templateLookupTable.ContainsKey(template.Name))
                {
                    _templateLookupTable.Add(template.Name, new List<Template>());
                }

                templateList = _templateLookupTable[template.Name];
                templateList.Add(template);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the input file path.
        /// </summary>
        /// <value>The input file path.</value>
        public string InputFilePath
        {
            get
            {
                return _inputFilePath;
            }
        }

        /// <summary>
        /// Gets the namespace.
        /// </summary>
        /// <value>The namespace in which the code is generated.</value>
        public string Namespace
        {
            get
            {
                return _namespaceName;
            }
        }

        /// <summary>
        /// Gets the name of the class.
        /// </summary>
        /// <value>The name of the class that is being generated.</value>
        public string ClassName
        {
            get
            {
                return _className;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to insert tabs.
        /// </summary>
        /// <value><see langword="true"/> to insert tabs; otherwise, <see langword="false"/>.</value>
        public bool InsertTabs
        {
            get
            {
                return _insertTabs;
            }
        }

        /// <summary>
        /// Gets the tab size.
        /// </summary>
        /// <value>The tab size.</value>
        public short TabSize
        {
            get
            {
                return _tabSize;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is max task.
        /// </summary>
        /// <value><see langword="true"/> if this instance is max task; otherwise, <see langword="false"/>.</value>
        public bool IsMaxTask
        {
            get
            {
                return _isMaxTask;
            }
        }

        /// <summary>
        /// Gets the name of the max task.
        /// </summary>
        /// <value>The name of the max task.</value>
        public string MaxTaskName
        {
            get
            {
                return _maxTaskName;
            }
        }

        /// <summary>
        /// Gets the example code recipe.
        /// </summary>
        /// <value>The example code recipe.</value>
        public IDictionary ExampleCodeRecipe
        {
            get
            {
                return _exampleCodeRecipe;
            }
        }

        /// <summary>
        /// Gets the list of templates in the recipe.
        /// </summary>
        /// <value>The list of templates in the recipe.</value>
        public List<Template> Templates
        {
            get
            {
                return _templates;
            }
        }

        /// <summary>
        /// Gets the list of inputs to the recipe.
        /// </summary>
        /// <value>The list of inputs to the recipe.</value>
        public List<VariableParameter> Inputs
        {
            get
            {
                return _inputs;
            }
        }

        /// <summary>
        /// Gets the list of output going from the recipe.
        /// </summary>
        /// <value>The list of ouput going from the recipe.</value>
        public List<LinkParameter> Outputs
        {
            get
            {
                return _outputs;
            }
        }

        #endregion

        #region Public Functions 
        /// <summary>
        /// Determins if a template with the given name exists in the recipe.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <returns>True if the template is in the recipe; false otherwise.</returns>
        public bool ContainsTemplate(string templateName)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            return _templateLookupTable.ContainsKey(templateName);
        }
        /// <summary>
        /// Adds an input parameter with the specified template, type, and name to the recipe.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="parameterType">The name of the parameter type.</param>
        /// <param name="parameterName">The parameter name.</param>
        public void AddInputParameter(string templateName, string parameterType, string parameterName)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            if (String.IsNullOrEmpty(parameterType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterType");
            }
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }
            AddInputParameter(templateName, parameterType, parameterName, LinkParameterFormat.Simple);
        }

        /// <summary>
        /// Adds an input parameter with the specified template, type, name, and format to the recipe.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="parameterType">The name of the parameter type.</param>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="format">The parameter format.</param>
        public void AddInputParameter(string templateName, string parameterType, string parameterName, LinkParameterFormat format)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            if (String.IsNullOrEmpty(parameterType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterType");
            }
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }
            if (!Enum.IsDefined(typeof(LinkParameterFormat), format))
            {
                throw new ArgumentOutOfRangeException("format", Resources.EnumNotDefinedError);
            }

            // An unknown template name throws instead of being ignored; a parameter that a
            // template already exposes is skipped, so repeating the call adds nothing twice.
            if (_templateLookupTable.ContainsKey(templateName))
            {
                foreach (Template template in _templateLookupTable[templateName])
                {
                    if (!template.ContainsParameter(parameterName))
                    {
                        // Check if it is a link.
                        if (template.LinkParameters.ContainsKey(parameterName))
                        {
                            LinkParameter linkParameter = template.LinkParameters[parameterName];
                            // The existing link object itself is added to Parameters, so the type
                            // and format set next are seen both through Parameters and through
                            // LinkParameters.
                            template.Parameters.Add(linkParameter);
                            linkParameter.ParameterType = parameterType;
                            linkParameter.Format = format;
                        }
                        // Check if it is a value and turn it into a parameter.
                        else if (template.ValueParameters.ContainsKey(parameterName))
                        {
                            ValueParameter valueParameter = template.ValueParameters[parameterName];
                            template.Parameters.Add(valueParameter);
                            valueParameter.ParameterType = parameterType;
                        }
                        else
                        {
                            // Only names that already exist as a link or a value can become
                            // inputs; any other name throws rather than creating a new parameter.
                            throw new Exception(String.Format(Resources.ParameterNotFoundError, parameterName));
                        }
                    }
                }
            }
            else
            {
                throw new Exception(String.Format(Resources.TemplateNotFoundError, templateName));
            }
        }
        /// <summary>
        /// Adds an output parameter with the specified template, type, and name to the recipe.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="parameterType">The name of the parameter type.</param>
        /// <param name="parameterName">The parameter name.</param>
        public void AddOutputParameter(string templateName, string parameterType, string parameterName)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            if (String.IsNullOrEmpty(parameterType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterType");
            }
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }

            AddOutputParameter(templateName, parameterType, parameterName, VariableParameterFormat.Simple);
        }
        /// <summary>
        /// Adds an output parameter with the specified template, type, name, and format to the recipe.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="parameterType">The name of the parameter type.</param>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="format">The parameter format.</param>
        public void AddOutputParameter(string templateName, string parameterType, string parameterName, VariableParameterFormat format)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            if (String.IsNullOrEmpty(parameterType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterType");
            }
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }
            if (!Enum.IsDefined(typeof(VariableParameterFormat), format))
            {
                throw new ArgumentOutOfRangeException("format", Resources.EnumNotDefinedError);
            }

            if (_templateLookupTable.ContainsKey(templateName))
            {
                VariableParameter variableParameter;
                foreach (Template template in _templateLookupTable[templateName])
                {
                    if (!template.ContainsParameter(parameterName))
                    {
                        // Unlike inputs, outputs are created fresh and registered in both
                        // Parameters and VariableParameters; a later link resolved by name in
                        // SetUpRecipe can then find it.
                        variableParameter = new VariableParameter(parameterType, parameterName, false, format);
                        template.Parameters.Add(variableParameter);
                        template.VariableParameters.Add(parameterName, variableParameter);
                    }
                }
            }
            else
            {
                throw new Exception(String.Format(Resources.TemplateNotFoundError, templateName));
            }
        }
        /// <summary>
        /// Adds a local variable with the specified template, type, and name.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="variableType">The variable type.</param>
        /// <param name="variableName">The name of the varaible.</param>
        public void AddLocalVariable(string templateName, string variableType, string variableName)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            if (String.IsNullOrEmpty(variableType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "variableType");
            }
            if (String.IsNullOrEmpty(variableName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "variableName");
            }

            if (_templateLookupTable.ContainsKey(templateName))
            {
                foreach (Template template in _templateLookupTable[templateName])
                {
                    // A local variable name already present on a template is kept as it was,
                    // including its type.
                    if (!template.LocalVariables.ContainsKey(variableName))
                    {
                        template.LocalVariables.Add(variableName, new VariableParameter(variableType, variableName, false));
                    }
                }
            }
            else
            {
                throw new Exception(String.Format(Resources.TemplateNotFoundError, templateName));
            }
        }
        /// <summary>
        /// Adds a return value with the specified template, return type, and return value name.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="returnType">The name of the return type.</param>
        /// <param name="returnValueName">The name of the return value.</param>
        public void AddReturnValue(string templateName, string returnType, string returnValueName)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            if (String.IsNullOrEmpty(returnType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "returnType");
            }
            if (String.IsNullOrEmpty(returnValueName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "returnValueName");
            }

            if (_templateLookupTable.ContainsKey(templateName))
            {
                foreach (Template template in _templateLookupTable[templateName])
                {
                    // A return value replaces any earlier one on every template with this name,
                    // rather than being checked for a duplicate.
                    template.ReturnValue = new VariableParameter(returnType, returnValueName, false);
                }
            }
            else
            {
                throw new Exception(String.Format(Resources.TemplateNotFoundError, templateName));
            }
        }
        /// <summary>
        /// Gets the specified template.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>The template.</returns>
        public Template GetTemplate(string templateName)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "templateName");
            }
            if (_templateLookupTable.ContainsKey(templateName) && (_templateLookupTable[templateName].Count > 0))
            {
                // With several same-named templates, only the first one created is returned.
                return _templateLookupTable[templateName][0];
            }
            throw new Exception(String.Format(Resources.TemplateNotFoundError, templateName));
        }
        /// <summary>
        /// Processes the recipe after it has been set up.
        /// </summary>
        public void Process()
        {
            // Generated names must exist before SetUpRecipe, which copies them from outputs onto
            // the linked variables, and type checks run only after links carry their types.
            CodeGenerationUtilities.CreateCodeGeneratedNames(this);
            SetUpRecipe();
            if (CodeGenerationUtilities.ErrorCheckRecipe)
            {
                ErrorCheckRecipe();
            }
        }
        #endregion 

        #region Private Functions
        /// <summary>
        /// Outputs are wired first so their variables are already marked as outputs; each link then
        /// resolves by template index and name, and a missing index or name throws from the list or
        /// dictionary indexer.
        /// </summary>
        private void SetUpRecipe()
        {
            VariableParameter variableParameter;

            foreach (LinkParameter linkParameter in _outputs)
            {
                // LinkTemplateIndex must be a valid position in _templates, and LinkName must
                // already be in that template's VariableParameters, usually added by
                // AddOutputParameter.
                variableParameter = _templates[linkParameter.LinkTemplateIndex].VariableParameters[linkParameter.LinkName];
                linkParameter.VariableLinkedTo = variableParameter;
                variableParameter.CodeGeneratedName = linkParameter.CodeGeneratedName;
                variableParameter.IsOutput = true;
            }

            VariableParameter toVariableParameter;
            foreach (Template template in _templates)
            {
                // Create links to other templates
                foreach (LinkParameter linkParameter in template.LinkParameters.Values)
                {
                    // A link that is already bound here was bound to a recipe input during
                    // translation, so only its type is pushed onto that input.
                    if (linkParameter.VariableLinkedTo == null)
                    {
                        toVariableParameter = _templates[linkParameter.LinkTemplateIndex].VariableParameters[linkParameter.LinkName];
                        linkParameter.VariableLinkedTo = toVariableParameter;

                    }
                    else // Only need to set the parameter type if this is an input already, since the input is a link.
                    {
                        linkParameter.VariableLinkedTo.ParameterType = linkParameter.ParameterType;
                    }
                }
            }
        }

        /// <summary>
        /// A value or link whose type was never set by the Add* methods is reported as a mismatch
        /// naming the parameter and template; this runs only when
        /// CodeGenerationUtilities.ErrorCheckRecipe is on.
        /// </summary>
        private void ErrorCheckRecipe()
        {
            foreach (Template template in _templates)
            {
                // Error check parameter inputs.
                foreach (ValueParameter valueParameter in template.ValueParameters.Values)
                {
                    if (valueParameter.ParameterType == String.Empty)
                    {
                        throw new Exception(String.Format(Resources.ParameterMismatchError, valueParameter.ParameterName, template.Name));
                    }
                }

                // Error check parameter links.
                foreach (LinkParameter linkParameter in template.LinkParameters.Values)
                {
                    if (linkParameter.ParameterType == String.Empty)
                    {
                        throw new Exception(String.Format(Resources.ParameterMismatchError, linkParameter.ParameterName, template.Name));
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the native recipe as arrays of structs; field order and sizes in the structs below
        /// must match the native layout, and names are read as null-terminated UTF-16 strings.
        /// </summary>
        private unsafe void TranslateRecipe(IntPtr recipePtr)
        {
            // Check the parameters.
            if (recipePtr == IntPtr.Zero)
            {
                throw new ArgumentNullException("recipePtr", Resources.ParameterNullError);
            }
            mxwGenerateCodeRecipe* recipe = (mxwGenerateCodeRecipe*)recipePtr.ToPointer();
            if (recipe == null)
            {
                throw new ArgumentNullException("recipe", Resources.ParameterNullError);
            }
            if (recipe->templates == IntPtr.Zero)
            {
                throw new ArgumentNullException("templates", Resources.ParameterNullError);
            }

            // Build the templates.
            Template template;
            mxwCodeTemplate* templates = (mxwCodeTemplate*)recipe->templates.ToPointer();
            string templateName;
            // A template count of zero yields no templates; the values, links, inputs and outputs
            // pointers are used without a null check, so a nonzero count needs a valid array.
            for (int templateIndex = 0; templateIndex < recipe->templateCount; templateIndex++)
            {
                mxwCodeTemplate t = templates[templateIndex];
                if (t.templateName == IntPtr.Zero)
                {
                    throw new ArgumentNullException("templateName", Resources.ParameterNullError);
                }
                templateName = CodeGenerationUtilities.MakePascalCase(new string((char*)t.templateName.ToPointer()));
                template = new Template(templateName);
                _templates.Add(template);

                // Parse the values.
                string valueParameterName;
                ValueParameter valueParameter;
                mxwCodeTemplateValue* templateValues = (mxwCodeTemplateValue*)t.values.ToPointer();
                for (int valueIndex = 0; valueIndex < t.numValues; valueIndex++)
                {
                    mxwCodeTemplateValue v = templateValues[valueIndex];
                    if (v.name == IntPtr.Zero)
                    {
                        throw new ArgumentNullException("value name", Resources.ParameterNullError);
                    }

                    valueParameterName = CodeGenerationUtilities.MakeCamelCase(new string((char*)v.name.ToPointer()));
                    // Unsigned 32-bit values become Int32 so later code and formatting see a
                    // signed integer; values above Int32.MaxValue make ChangeType throw an
                    // OverflowException.
                    object unmanagedValue = Marshal.GetObjectForNativeVariant(v.value);
                    if (unmanagedValue is uint)
                    {
                        unmanagedValue = Convert.ChangeType(unmanagedValue, TypeCode.Int32);
                    }
                    valueParameter = new ValueParameter(valueParameterName, unmanagedValue);
                    // Only non-empty strings have special characters replaced; an empty string is
                    // kept as is.
                    if ((valueParameter.ParameterValue is string) && (valueParameter.ParameterValue.ToString() != String.Empty))
                    {
                        valueParameter.ParameterValue = CodeGenerationUtilities.ReplaceSpecialCharacters(valueParameter.ParameterValue.ToString());
                    }
                    // Two values whose names become the same after camel-casing make
                    // Dictionary.Add throw.
                    template.ValueParameters.Add(valueParameterName, valueParameter);
                }

                // Parse the links.
                string linkFromName;
                string linkToName;
                LinkParameter linkParameter;
                mxwCodeTemplateLink* templateLinks = (mxwCodeTemplateLink*)t.links.ToPointer();
                for (int linkIndex = 0; linkIndex < t.numLinks; linkIndex++)
                {
                    mxwCodeTemplateLink l = templateLinks[linkIndex];
                    if (l.linkFromName == IntPtr.Zero)
                    {
                        throw new ArgumentNullException("link from name", Resources.ParameterNullError);
                    }
                    linkFromName = CodeGenerationUtilities.MakeCamelCase(new string((char*)l.linkFromName.ToPointer()));
                    if (l.linkToName == IntPtr.Zero)
                    {
                        throw new ArgumentNullException("link to name", Resources.ParameterNullError);
                    }
                    linkToName = CodeGenerationUtilities.MakeCamelCase(new string((char*)l.linkToName.ToPointer()));
                    // The link is keyed by its target name on this template and points at a source
                    // template index; it is not added to VariableParameters.
                    linkParameter = new LinkParameter(linkToName, linkFromName, l.linkFromTemplateIndex);

                    // Since this is the from link do not add this to the VariableParameters, only the linked to ones.
                    template.LinkParameters.Add(linkToName, linkParameter);
                }
            }

            string inputName;
            string inputLinkName;
            VariableParameter variableInput;

            // Hook up the inputs.
            mxwCodeTemplateParameter* templateInputs = (mxwCodeTemplateParameter*)recipe->inputs.ToPointer();
            for (int inputIndex = 0; inputIndex < recipe->inputCount; inputIndex++)
            {
                mxwCodeTemplateParameter input = templateInputs[inputIndex];
                if (input.parameterName == IntPtr.Zero)
                {
                    throw new ArgumentNullException("input name", Resources.ParameterNullError);
                }
                inputName = CodeGenerationUtilities.MakeCamelCase(new string((char*)input.parameterName.ToPointer()));
                if (input.linkName == IntPtr.Zero)
                {
                    throw new ArgumentNullException("input link name", Resources.ParameterNullError);
                }
                inputLinkName = CodeGenerationUtilities.MakeCamelCase(new string((char*)input.linkName.ToPointer()));

                variableInput = null;
                // Inputs are matched by name ignoring case, so inputs that differ only in case
                // share one variable; the last match wins.
                foreach (VariableParameter input_i in _inputs)
                {
                    if (String.Compare(input_i.ParameterName, inputName, true) == 0)
                    {
                        variableInput = input_i;
                    }
                }

                if (variableInput == null)
                {
                    variableInput = new VariableParameter(inputName, false);
                    _inputs.Add(variableInput);
                }

                {
                    // templateIndex must be within _templates, which holds every template by now,
                    // so an input may point at any template.
                    int index = (int)input.templateIndex;
                    LinkParameter linkParam = null;
                    if (_templates[index].LinkParameters.ContainsKey(inputLinkName))
                    {
                        linkParam = _templates[index].LinkParameters[inputLinkName];
                    }
                    else
                    {
                        // When no link exists, one is made from the input itself; its source index
                        // is the input's position, not a template index.
                        linkParam = new LinkParameter(inputLinkName, inputName, inputIndex);
                        _templates[index].LinkParameters.Add(inputLinkName, linkParam);
                    }
                    // A value with the same name as the link supplies the default for the shared
                    // input, so a later input on the same variable overwrites an earlier default.
                    if (_templates[(int)input.templateIndex].ValueParameters.ContainsKey(inputLinkName))
                    {
                        ValueParameter valueParam =
                            _templates[index].ValueParameters[inputLinkName];
                        variableInput.DefaultParameterValue = valueParam.ParameterValue;
                    }
                    // Binding the link here is what makes SetUpRecipe treat it as an input and
                    // copy its type onto the variable.
                    linkParam.VariableLinkedTo = variableInput;
                    linkParam.IsInput = true;
                }
            }

            string outputName;
            string outputLinkName;

            // Again set up the outputs
            mxwCodeTemplateParameter* templateOutputs = (mxwCodeTemplateParameter*)recipe->outputs.ToPointer();
            for (int outputIndex = 0; outputIndex < recipe->outputCount; outputIndex++)
            {
                mxwCodeTemplateParameter output = templateOutputs[outputIndex];
                if (output.parameterName == IntPtr.Zero)
                {
                    throw new ArgumentNullException("output name", Resources.ParameterNullError);
                }
                outputName = CodeGenerationUtilities.MakeCamelCase(new string((char*)output.parameterName.ToPointer()));
                if (output.linkName == IntPtr.Zero)
                {
                    throw new ArgumentNullException("output link name", Resources.ParameterNullError);
                }
                outputLinkName = CodeGenerationUtilities.MakeCamelCase(new string((char*)output.linkName.ToPointer()));

                // Only recorded here; the output's variable is resolved later in SetUpRecipe,
                // after AddOutputParameter has had a chance to create it.
                _outputs.Add(new LinkParameter(outputName, outputLinkName, (int)output.templateIndex));
            }
        }

        #endregion

        #region Helper Structs 

        /// <summary>
        /// Native layout of one template; structSize is read but never checked.
        /// </summary>
        internal struct mxwCodeTemplate
        {
            public uint structSize;
            public IntPtr libraryName;
            public IntPtr templateName;
            public IntPtr values;
            public IntPtr links;
            public uint numValues;
            public uint numLinks;
        }

        /// <summary>
        /// Native layout of the whole recipe; counts are unsigned, and each pointer addresses an
        /// array of that many entries.
        /// </summary>
        internal struct mxwGenerateCodeRecipe
        {
            public uint structSize;
            public IntPtr templates;
            public IntPtr outputs;
            public IntPtr inputs;
            public uint templateCount;
            public uint outputCount;
            public uint inputCount;
        }

        internal struct mxwCodeTemplateLink
        {
            public uint structSize;
            public IntPtr linkFromName;
            public int linkFromTemplateIndex;
            public IntPtr linkToName;
        }

        internal struct mxwCodeTemplateParameter
        {
            public uint structSize;
            public IntPtr parameterName;
            public IntPtr linkName;
            public uint templateIndex;
        }

        internal struct mxwCodeTemplateValue
        {
            public uint structSize;
            public IntPtr name;
            public IntPtr value;
        }

        #endregion
    }
}
