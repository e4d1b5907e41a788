using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Matlab.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Represents the element containing the parameter information for a Matlab Function.
    /// </summary>
    /// <seealso cref="NationalInstruments.ExternalCode.SourceModel.ExternalLibraryEntryPoint" />
    public class MatlabEntryPoint : ExternalLibraryEntryPoint
    {
        /// <summary>
        /// Identifier for the MocIdentifier.
        /// </summary>
        public const string MocIdentifierLocalName = "MatlabEntryPoint.Moc";

        /// <summary>
        /// Binding keyword for an <see cref="MatlabEntryPoint"/>.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword =
            new BindingKeyword(ElementName, "http://www.ni.com/Matlab");

        /// <summary>
        /// The definition's element name.
        /// </summary>
        public const string ElementName = "MatlabEntryPoint";

        /// <summary>
        /// Gets whether or not the parameters are searchable. Always true in case of calling libraries.
        /// </summary>
        public override bool AreParametersSearchable => true;

        /// <summary>
        /// Gets whether or not this element uses a unique identifier.
        /// </summary>
        protected override bool UsesUniqueIdentifier => true;

        #region Public Methods

        /// <summary>
        /// Constructor for <see cref="MatlabEntryPoint"/>.
        /// </summary>
		protected MatlabEntryPoint() : base()
        {
            // This should be set after the base's constructor because the external lib and moc files populate both the old and new parameters.
            this.ConnectorPaneAutoLayoutHelper = new MatlabEntryPointConnectorPaneAutoLayoutHelper(this);
        }

        /// <summary>
        /// Adds the error diagram parameter ErrorIn and ErrorOut.
        /// </summary>
        public override void AddErrorDiagramParameter()
        {
            // Creates the ErrorIn/ErrorOut pair only when none exists yet.
            if (ErrorIn == null && ErrorOut == null)
                AddErrorParameters();
        }

        /// <summary>
        /// Adds a diagram parameter with the given information and the default data type.
        /// </summary>
        /// <param name="name">The name for the added parameter.</param>
        /// <param name="dataType">The data type for the added parameter. This parameter is deprecated and will be ignored.</param>
        /// <param name="isReturn">Whether or not the added parameter should be a return parameter.
        /// This parameter is deprecated and will be ignored.</param>
        public override void AddParameter(string name, ParameterDataType dataType, bool isReturn)
        {
            // dataType and isReturn are dropped. The parameter gets whatever type
            // MatlabParameter.Create assigns.
            this.AddParameter(name);
        }
        #endregion Public Methods

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/Matlab");

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;


        /// <summary>
        /// Creates an instance of <see cref="MatlabEntryPoint"/>.
        /// </summary>
        /// <paramname="elementCreateInfo">
        /// The <see cref="IElementCreateInfo"/> that specifies creation state.
        /// </param>
        /// <returns>An instance of <see cref="MatlabEntryPoint"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/Matlab")]
        [ExportDefinitionFactory(ElementName, "http://www.ni.com/Matlab")]
        [StaticBindingKeywords(MocIdentifierLocalName, "http://www.ni.com/Matlab")]
        [StaticBindingKeywords("ExternalEntryPointPaletteSupport")]
        public static MatlabEntryPoint Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MatlabEntryPoint();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Gets the Matlab definition.
        /// </summary>
        public MatlabDefinition MatlabDefinition => LibraryDefinition as MatlabDefinition;

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public IEnumerable<MatlabParameter> Parameters => this.Components.OfType<MatlabParameter>();

        /// <summary>
        /// The input error diagram parameter.
        /// </summary>
        public MatlabErrorDiagramParameter ErrorIn => this.Components.OfType<MatlabErrorDiagramParameter>().FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Input);

        /// <summary>
        /// The output error diagram parameter.
        /// </summary>
        public MatlabErrorDiagramParameter ErrorOut => this.Components.OfType<MatlabErrorDiagramParameter>().FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Output);
        /// <summary>
        /// Generate function argument prototype.
        /// </summary>
        /// <value>
        /// Returns string in the form "[Outputs] = funcName(...Inputs...)"
        /// </value>
        public string FunctionPrototype
        {
            get
            {
                // Falls back to the entry point's own name when the library path yields no
                // function name.
                string funcName = MatlabDefinition.MatlabFunctionName;
                if (string.IsNullOrEmpty(funcName))
                {
                    funcName = Name.ToUserVisibleString();
                }
                return GenerateFunctionPrototype(funcName);
            }
        }

        private string GenerateFunctionPrototype(string functionName)
        {
            // Each list keeps the parameters' component order, and that order sets the argument
            // order in the prototype.
            var _inputs = this.Parameters.Where(param => param.IsInput);
            var _outputs = this.Parameters.Where(param => param.IsOutput);
            string inputs = string.Join(",", _inputs.Select(input => input.Name));
            string outputs = string.Join(",", _outputs.Select(output => output.Name));

            // ToString runs inside the using block, before the pooled builder is disposed.
            using (var functionDecl = new PooledStringBuilder())
            {
                // Inputs a,b and output y give "[y] = f(a,b)". With no outputs the result is just
                // "f(a,b)", and with no inputs it is "f()".
                if (!string.IsNullOrEmpty(outputs))
                    functionDecl.Append("[" + outputs + "] = ");
                functionDecl.Append(functionName + "(" + inputs + ")");
                return functionDecl.ToString();
            }
        }

        private void AddErrorParameters()
        {
            // Direction and name are set before the components are added, so layout sees complete
            // parameters.
            var errorIn = MatlabErrorDiagramParameter.CreateForNew();
            var errorOut = MatlabErrorDiagramParameter.CreateForNew();
            errorIn.CallDirection = ParameterCallDirection.Input;
            errorOut.CallDirection = ParameterCallDirection.Output;
            errorIn.Name = LocalizedStrings.MatlabEntryPoint_ErrorInName;
            errorOut.Name = LocalizedStrings.MatlabEntryPoint_ErrorOutName;

            // Both components are added inside a single Invoke of the layout helper.
            // GetDiagramParameterIndex then places them after the regular parameters.
            ConnectorPaneAutoLayoutHelper.Invoke((Action)(() =>
            {
                this.AddComponent(errorIn);
                this.AddComponent(errorOut);
            }));
        }

        /// <summary>
        /// Adds a parameter with the given information and the default data type.
        /// </summary>
        /// <param name="name">The name for the added parameter.</param>
        public MatlabParameter AddParameter(string name)
        {
            // Returns the added instance so callers can configure it further.
            var parameter = MatlabParameter.Create(name);
            this.AddParameter(parameter);
            return parameter;
        }
    }
}
