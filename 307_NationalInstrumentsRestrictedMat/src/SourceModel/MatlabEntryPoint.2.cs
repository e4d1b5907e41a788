using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// The object model definition for MATLAB entry points.
    /// </summary>
    public class MatlabEntryPoint : SharedLibraryEntryPoint
    {
        /// <summary>
        /// The name of the XML element used by MATLAB entry points.
        /// </summary>
        public const string ElementName = "MatlabEntryPoint";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Element name and namespace must match the parser factory attributes on Create, or
            // saved entry points will not load.
            get { return XName.Get(ElementName, MatlabNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// The object model definition type for MATLAB entry points.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(
            ElementName,
            MatlabNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The name of the moc.ini file that contains that symbols used by this backing model definition.
        /// </summary>
        public new const string MocIdentifierLocalName = "MatlabEntryPoint.Moc";

        /// <summary>
        /// The backing <see cref="MatlabDefinition"/> for <see cref="SharedLibraryEntryPoint"/>.
        /// </summary>
        public MatlabDefinition MatlabDefinition
        {
            // Null when the backing definition is not a MatlabDefinition.
            get { return SharedLibraryDefinition as MatlabDefinition; }
        }

        /// <summary>
        /// Constructor: the connector pane is laid out by the script entry point's own helper.
        /// </summary>
        public MatlabEntryPoint()
        {
            ConnectorPaneAutoLayoutHelper = new MatlabEntryPointConnectorPaneAutoLayoutHelper(this);
        }

        [XmlParserFactoryMethod(MatlabEntryPoint.ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(MatlabEntryPoint.ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords(MatlabEntryPoint.MocIdentifierLocalName, MatlabNamespaceSchema.ParsableNamespaceName)]
        public static MatlabEntryPoint Create(IElementCreateInfo elementCreateInfo)
        {
            MatlabEntryPoint repository = new MatlabEntryPoint();
            repository.Initialize(elementCreateInfo);
            return repository;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Only new entry points are reset; parsed ones keep their saved parameters, including
            // the saved error pair.
            if (!info.ForParse)
            {
                // Remove all of the parameters
                foreach (SharedLibraryDiagramParameter param in this.Components.OfType<SharedLibraryDiagramParameter>().ToList())
                {
                    // Copied to a list first, since removing while enumerating Components would
                    // change the sequence in use.
                    this.RemoveComponent(param);
                }

                // Add our two error parameters
                AddErrorParameters();
            }
        }

        /// <summary>
        /// Gets the Parameters to the section of the entry point.
        /// </summary>
        public IEnumerable<MatlabParameter> Parameters => Components.OfType<MatlabParameter>();

        /// <summary>
        /// The first MATLABErrorDiagramParameter with an input call direction.
        /// </summary>
        public MatlabErrorDiagramParameter ErrorIn =>
            Components.OfType<MatlabErrorDiagramParameter>().FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Input);

        /// <summary>
        /// The first MATLABErrorDiagramParameter with an output call direction.
        /// </summary>
        public MatlabErrorDiagramParameter ErrorOut =>
            Components.OfType<MatlabErrorDiagramParameter>().FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Output);

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            return new Documentation
            {
                Name = ContextHelp_resources.MatlabEntryPoint_Name,
                Description = string.Empty,
                InstanceName = ContextHelp_resources.MatlabEntryPoint_Name
            };
        }

        /// <summary>
        /// Generates a method prototype for the entry point.
        /// </summary>
        public string GenerateFunctionPrototype(string functionName)
        {
            // A parameter with a null Input or Output counts as not visible.
            var inputParameters = Parameters.Where(param => param.Input?.Visible ?? false);
            var outputParameters = Parameters.Where(param => param.Output?.Visible ?? false);
            var inputParamsText = string.Join(",", inputParameters.Select(input => input.Name));
            var outputParamsText = string.Join(",", outputParameters.Select(output => output.Name));
            using (var functionPrototype = new PooledStringBuilder())
            {
                // With no visible outputs the "[...] = " part is left out, e.g. "f(a,b)"; with
                // outputs x and y it gives "[x,y] = f(a,b)".
                if (!string.IsNullOrEmpty(outputParamsText))
                {
                    functionPrototype.Append("[" + outputParamsText + "] = ");
                }
                functionPrototype.Append(functionName + "(" + inputParamsText + ")");
                return functionPrototype.ToString();
            }
        }

        /// <summary>
        /// Both parameters need their direction set before being added, since ErrorIn and ErrorOut
        /// look them up by direction.
        /// </summary>
        private void AddErrorParameters()
        {
            var errorIn = MatlabErrorDiagramParameter.CreateForNew();
            var errorOut = MatlabErrorDiagramParameter.CreateForNew();
            errorIn.CallDirection = ParameterCallDirection.Input;
            errorOut.CallDirection = ParameterCallDirection.Output;
            errorIn.Name = LocalizedStrings.MatlabEntryPoint_ErrorInName;
            errorOut.Name = LocalizedStrings.MatlabEntryPoint_ErrorOutName;
            AddComponent(errorIn);
            AddComponent(errorOut);
            LayoutErrorParameters(errorIn, errorOut);
        }

        /// <summary>
        /// Error in goes on the last north terminal and error out on the last south terminal; Last
        /// throws if a side has no terminals.
        /// </summary>
        private void LayoutErrorParameters(MatlabErrorDiagramParameter input, MatlabErrorDiagramParameter output)
        {
            var lastInTerm = ConnectorPane.GetTerminalsForSide(NationalInstruments.CommonModel.TerminalSide.North).Last();
            var lastOutTerm = ConnectorPane.GetTerminalsForSide(NationalInstruments.CommonModel.TerminalSide.South).Last();
            lastInTerm.Parameter = input;
            lastOutTerm.Parameter = output;
        }

        /// <summary>
        /// Create a diagram parameter for this entry point.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <returns>The parameter created.</returns>
        public MatlabParameter AddParameter(string name)
        {
            MatlabParameter param = MatlabParameter.Create(name);
            this.AddParameter(param);
            return param;
        }
    }
}
