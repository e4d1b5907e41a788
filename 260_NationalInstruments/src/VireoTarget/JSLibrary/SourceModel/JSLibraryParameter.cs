using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// JSLibraryParameter represents a single parameter in a JSLibrary entrypoint in a block diagram.
    /// </summary>
    public class JSLibraryParameter : ExternalLibraryParameter
    {
        /// <summary>
        /// This name is shared by the parser attribute and XmlElementName, so saved parameters are
        /// located by it.
        /// </summary>
        private const string ElementName = "JavaScriptLibraryParameter";
        
        /// <summary>
        /// Gets the XML element name for this type
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);


        /// <summary>
        /// The constructor is private, so instances come only from the Create factories, and those
        /// always call Init.
        /// </summary>
        private JSLibraryParameter()
        {
        }

        /// <summary>
        /// <see cref="ElementFactory"/>
        /// </summary>
        [XmlParserFactoryMethod(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        public static JSLibraryParameter Create(IElementCreateInfo elementCreateInfo)
        {
            // On the parser path, IsReturnParameter keeps its default here.
            var param = new JSLibraryParameter(); 
            param.Initialize(elementCreateInfo);
            return param;
        }

        /// <summary>
        ///  Create function used to create the Static Binding Keyword pattern. This is required to use so 
        /// Definition authors are required to override this.
        /// </summary>
        public static JSLibraryParameter Create(IElementCreateInfo elementCreateInfo, bool isReturn)
        {
            // The return flag is set in the object initializer before Initialize, so anything Initialize runs
            // already sees it.
            var param = new JSLibraryParameter { IsReturnParameter = isReturn };
            param.Initialize(elementCreateInfo);
            return param;
        }

        /// <summary>
        /// This is called whenever a new parameter is create to provide the default diagram paramters for the
        /// entry point. It also sets up the default parameter data.
        /// </summary>
        protected override void SetupDefaultDiagramParametersAndDataType()
        {
            // Each parameter gets exactly one diagram parameter: Input for ordinary parameters,
            // Output for the return value.
            if (!IsReturnParameter)
            {
                ExternalLibraryDiagramParameter inParam = CreateDiagramParameter();
                inParam.CallDirection = ParameterCallDirection.Input;
                AddComponent(inParam);
            }
            else
            {
                ExternalLibraryDiagramParameter outParam = CreateDiagramParameter();
                outParam.CallDirection = ParameterCallDirection.Output;
                AddComponent(outParam);
            }
            // The default data type is assigned only after the diagram parameter has been added.
            ParameterDataType = CreateDefaultParameterDataType();
        }

        /// <summary>
        /// A boolean indicating whether or not this parameter can be searched for within the JS library. This is true
        /// because it is a parameter (as opposed to a generic element, such as the Prototype.)
        /// </summary>
        protected override bool IsParameterSearchable => true;

        /// <summary>
        /// To realize a return parameter, dropping that parameter allows it to be shown again. This returns true for
        /// returns because the we want to allow input and output to co-exist within these objects.
        /// </summary>
        /// <param name="parameterDataType">The parameter data type of this parameter.</param>
        /// <returns>True.</returns>
        protected override bool ShouldParameterDataTypeToggleVisibility(ParameterDataType parameterDataType)
        {
            // Returns true only for a JavaScript data type whose diagram type is void, such as the
            // Undefined default of a return parameter. Any other ParameterDataType yields false.
            var dataType = parameterDataType as JSLibraryParameterDataType;
            return dataType != null && dataType.DiagramParameterType().IsVoid();
        }

        /// <summary>
        /// A factory method to create and a diagram parameter.
        /// </summary>
        /// <returns></returns>
        protected override ExternalLibraryDiagramParameter CreateDiagramParameter()
        {
            // Passing false separates data diagram parameters from the error terminals, which the
            // entry point creates with true.
            return JSLibraryDiagramParameter.Create(new ElementCreateInfo(Host, this), false);
        }
        /// <summary>
        /// Creates the parameter data type for this Parameter, with the proper direction.
        /// </summary>
        /// <returns> the new internal data type</returns>
        protected override ParameterDataType CreateDefaultParameterDataType()
        {
            // Return values start as Undefined and ordinary parameters start as Int32.
            ValriTor dataType = IsReturnParameter ? JSTypes.Undefined : JSTypes.Int32;
            return new JSLibraryParameterDataType() { ActualDataType = dataType };
        }

        /// <summary>
        /// PFUI compatibility.
        /// </summary>
        public override IEnumerable<DynamicProperties.ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var namespaceCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return namespaceCompatibility;
                }
                yield return new DynamicProperties.ParsableNamespaceVersionCompatibility(
                    JSLibraryNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
