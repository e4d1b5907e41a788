using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.UsageDataLogging;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// JSLibraryEntryPoint class.
    /// Represents a single entry point of a JavaScript library.
    /// </summary>
    public class JSLibraryEntryPoint : ExternalLibraryEntryPoint
    {
        #region Parsing

        /// <summary>
        /// The module identifier for this definition
        /// </summary>
        public const string MocIdentifier = ElementName + ".Moc";

        /// <summary>
        /// The element name feeds the XML name, the parser and export factory attributes,
        /// ModelDefinitionTypeKeyword and the cache service binding. Renaming it changes all of
        /// them together, while existing files still carry the old name.
        /// </summary>
        internal const string ElementName = "JavaScriptLibraryEntryPoint";

        /// <summary>
        /// <see cref="ElementFactory"/>
        /// </summary>
        [XmlParserFactoryMethod(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactoryAttribute(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords(MocIdentifier, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords("ExternalEntryPointPaletteSupport")]
        public static JSLibraryEntryPoint Create(IElementCreateInfo elementCreateInfo)
        {
            // The public constructor installs the auto layout helper, so entry points created by
            // the parser have the helper before Initialize runs.
            var entryPoint = new JSLibraryEntryPoint();
            entryPoint.Initialize(elementCreateInfo);
            return entryPoint;
        }

        /// <summary>
        /// <see cref="Element.ModelDefinitionType"/>
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the JSLibraryEntryPoint class.
        /// </summary>
        public JSLibraryEntryPoint()
            : base()
        {
            // AddErrorDiagramParameter calls this helper, so the helper must exist from
            // construction rather than being set after Init.
            ConnectorPaneAutoLayoutHelper = new JSLibraryEntryPointConnectorPaneAutoLayoutHelper(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Boolean indicating whether or not the Parameters of this Entry Point are searchable in the finder Parameters.
        /// <br/>
        /// This is used by concrete implementations of JSLibraryEntryPoint that aren't parameterized and do not need to be searchable.
        /// </summary>
        public override bool AreParametersSearchable => true;

        /// <summary>
        /// This is used by ExternalLibrarySignatureCacacheService to determine whether to use a Unique or NonUnique IdentifierData to locate
        /// the associated ExternalLibraryEntryPoint.  Unique IdentifierData will only successfully locate the ExternalLibraryEntryPoint if
        /// this value is also true.
        /// </summary>
        protected override bool UsesUniqueIdentifier => true;

        /// <summary>
        /// <see cref="Element.ModelDefinitionType"/>
        /// </summary>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>
        /// Gets the XML element name for this type
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);
        #endregion

        #region Methods

        /// <summary>
        /// Adds a new parameter specific to the JSLibraryEntryPoint with the given name, data type, and return status.
        /// </summary>
        /// <param name="name">The name of the parameter</param>
        /// <param name="dataType">The data type of the parameter</param>
        /// <param name="isReturn">Whether or not the parameter should be the return value</param>
        public override void AddParameter(string name, ParameterDataType dataType, bool isReturn)
        {
            // The parameter is built with ElementCreateInfo.ForNew, and its name and data type are
            // set before base.AddParameter attaches it to this entry point.
            var entryPoint = JSLibraryParameter.Create(ElementCreateInfo.ForNew, isReturn);
            entryPoint.Name = name;
            entryPoint.ParameterDataType = dataType;
            base.AddParameter(entryPoint);
        }

        /// <summary>
        /// Duplicates an existing parameter, resolving any potential name conflicts.
        /// </summary>
        /// <param name="parameter">parameter to duplicate</param>
        public override ExternalLibraryParameter DuplicateParameter(ExternalLibraryParameter parameter)
        {
            // The copy gets new data type and parameter elements created against this entry
            // point's Host. Only the data type value, the return flag and a uniquified name come
            // from the source, so the two never share elements.
            var parameterDataType = JSLibraryParameterDataType.CreateDefault(new ElementCreateInfo(Host, this), parameter.DataType);
            var p = JSLibraryParameter.Create(new ElementCreateInfo(Host, this), parameter.IsReturnParameter);
            p.ParameterDataType = parameterDataType;
            p.Name = GenerateUniqueParameterName(parameter.Name);
            base.AddParameter(p);
            // Usage data carries the source parameter's identifiers, not those of the copy.
            ReportParameterCeipData("JSLibrary:DuplicateParameter", parameter.Identifier, parameter.EntryPoint.Identifier, parameterDataType);
            return p;
        }

        /// <summary>
        /// Adds JSLibrary specific error diagram parameters to this entry point.
        /// </summary>
        public override void AddErrorDiagramParameter()
        {
            // Both error terminals pass true to Create, where data diagram parameters pass false.
            // The input and output terminals differ only in CallDirection and name.
            var input = JSLibraryDiagramParameter.Create(new ElementCreateInfo(Host, this), true);
            var output = JSLibraryDiagramParameter.Create(new ElementCreateInfo(Host, this), true);
            input.CallDirection = ParameterCallDirection.Input;
            output.CallDirection = ParameterCallDirection.Output;
            input.Name = "error in";
            output.Name = "error out";
            // Both components are added inside one Invoke on the layout helper, so the connector
            // pane layout handles the error pair as one change.
            ConnectorPaneAutoLayoutHelper.Invoke(() =>
            {
                AddComponent(input);
                AddComponent(output);
            });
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
                // Base entries come first, then the JavaScriptLibrary namespace is added at
                // VersionZero.
                yield return new DynamicProperties.ParsableNamespaceVersionCompatibility(
                    JSLibraryNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Call to report edit actions that affect parameters.
        /// </summary>
        /// <param name="action">Name of the action</param>
        /// <param name="parameterID">ID of the edited parameter</param>
        /// <param name="entryPointID">ID of the edited parameter's entry point</param>
        /// <param name="dataType">DataType of the edited parameter</param>
        internal static void ReportParameterCeipData(string action, ContentId parameterID, ContentId entryPointID, ParameterDataType dataType)
        {
            // dataType must not be null. Its DiagramParameterType is logged, not the attributed
            // method call type.
            var eventData = UserActionMetadataHelper.Create(action, CommandSourceType.Other, JSLibraryDefinition.JSLibraryCeipLocation);
            var key = JSLibraryDefinition.JSLibraryCeipKeys.ParameterID;
            eventData.AddCustomMetadata(key.ToString(), parameterID.ToString());
            key = JSLibraryDefinition.JSLibraryCeipKeys.EntryPointID;
            eventData.AddCustomMetadata(key.ToString(), entryPointID.ToString());
            key = JSLibraryDefinition.JSLibraryCeipKeys.ParameterDataType;
            eventData.AddCustomMetadata(key.ToString(), dataType.DiagramParameterType().AsFormattedString);
            UserActionUsageEvent.LogUserAction(eventData);
        }

        #endregion
    }
}
