using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents an ExportedFunction.
    /// </summary>
    [ModelDefinitionType(ElementName)]
    public sealed class ExportedFunction 
                                    : Definition
                                    , ICompilableModel
                                    , IReflectableModel
                                    , ICacheableDiagramMethod
                                    , IQueryService
    {

        /// <summary>
        /// The XML element name, the binding keyword and the model definition type string all share
        /// this value, so changing it changes all three at once.
        /// </summary>
        private const string ElementName = "ExportedFunction";

        /// <summary>Binding keyword of an exported function.</summary>
        public const string ReferenceBindingKeyword = ElementName;

        /// <summary>
        /// The MocIdentifier of this definition.
        /// </summary>
        public const string MocIdentifier = "NationalInstruments.ComponentEditor.SourceModel.ExportedFunction.Moc";

        /// <summary>
        /// The ModelDefinitionClassType for this exported function.
        /// </summary>
        public const string ModelDefinitionTypeString = ElementName;

        /// <summary>
        /// The name of the Name property.
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// Set only by the single-argument constructor; the parameterless constructor used by
        /// Create and by parsing leaves it null.
        /// </summary>
        private readonly CompileSignature _compileSignature;
        private OwnerComponentCollection _components;

        /// <summary>
        /// The no_argument constructor of ExportedFunction.
        /// </summary>
        public ExportedFunction()
        {
        }

        /// <summary>
        /// The single-argument constructor of ExportedFunction
        /// </summary>
        /// <param name="compileSignature">The compile signature of this exported function. </param>

        public ExportedFunction(CompileSignature compileSignature)
        {
            // Only this path provides a signature, so only instances built this way get parameters
            // generated in Initialize.
            _compileSignature = compileSignature;
        }

        /// <summary>
        /// Create a new ExportedFunction from the element info that has been
        /// read in from disk.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info to use
        ///  in order to create this new content element.</param>
        /// <returns>The ExportedFunction that was just created</returns>
        [XmlParserFactoryMethod(ElementName, GllInterfaceDefinition.ParsableNamespaceName)]
        [ExportDefinitionFactory(ElementName)]
        public static ExportedFunction Create(IElementCreateInfo elementCreateInfo)
        {
            var content = new ExportedFunction();
            content.Init(elementCreateInfo);
            return content;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            // When parsing, the icon and connector pane come from the file, so defaults are built
            // only for new elements to avoid duplicates.
            if (!info.ForParse)
            {
                Icon = Icon.Create(info);
                ConnectorPane = ConnectorPane.CreateDefault(info);
                // The icon is sized to match the connector pane so the two line up visually.
                Icon.Model.Width = ConnectorPane.Width;
                Icon.Model.Height = ConnectorPane.Height;
            }

            // base.Init runs after the defaults are inserted, and Initialize runs after base.Init,
            // so Host is available for the ElementCreateInfo built below.
            base.Init(info);
            Initialize();
        }

        /// <summary>
        /// Does nothing when there is no compile signature. Otherwise it ensures an icon and
        /// connector pane exist and adds one diagram parameter per signature parameter, in
        /// signature order.
        /// </summary>
        private void Initialize()
        {
            if (CompileSignature != null)
            {
                if (Icon == null)
                {
                    Icon = Icon.Create(new ElementCreateInfo(Host));
                }
                if (ConnectorPane == null)
                {
                    ConnectorPane = ConnectorPane.CreateDefault(new ElementCreateInfo(Host));
                }

                // Parameters are appended on every call, so calling this twice on the same
                // instance would add duplicate parameters.
                foreach (var parameter in this.CompileSignature.Parameters)
                {
                    var diagramParameter = ExportedFunctionDiagramParameter.Create(new ElementCreateInfo(this.Host));
                    diagramParameter.CallDirection = parameter.CallDirection;
                    diagramParameter.DataType = parameter.GetValriTor();
                    // The positional name is what TryGetDefaultValue later matches on, so the two
                    // must stay consistent.
                    diagramParameter.Name = parameter.PositionalName;

                    this.ConnectorPane.AddParameter(diagramParameter);
                }
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The collection is created lazily on first access and then reused.
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }

        /// <summary>
        /// Returns the compile signature for the method.
        /// </summary>
        public CompileSignature CompileSignature
        {
            get
            {
                return _compileSignature;
            }
        }

        /// <summary>
        /// Gets a value indicating if the function is re-entrant.
        /// </summary>
        public bool IsReentrant { get { return _compileSignature != null && _compileSignature.Reentrancy != CallReentrancy.NonReentrant; } }

        /// <summary>
        /// Gets the user-facing name of this model definition.
        /// </summary>
        public string UserFacingName
        {
            get
            {
                // Only the last segment of the qualified name is shown to users.
                return Name.Last;
            }
        }

        /// <summary>
        /// Gets the icon for this ExportedFunction
        /// </summary>
        public Icon Icon
        {
            // The icon is expected at component index 0 and the connector pane at index 1; the
            // setters keep that layout.
            get
            {
                TryGetComponent<Icon>(0, out var icon);
                return icon;
            }
            private set
            {
                // Replaces the existing icon in slot 0. Assigning the same instance, or null when
                // there is none, does nothing.
                var icon = this.Icon;
                if (icon != value)
                {
                    if (icon != null) RemoveComponent(icon);
                    if (value != null) InsertComponent(0, value);
                }
            }
        }

        /// <summary>
        /// Gets the connector pane for this ExportedFunction
        /// </summary>
        public ConnectorPane ConnectorPane
        {
            get
            {
                TryGetComponent<ConnectorPane>(1, out var connectorPane);
                return connectorPane;
            }
            private set
            {
                // Same slot-replacement rule as Icon, using index 1. It relies on the icon already
                // occupying slot 0.
                var connectorPane = this.ConnectorPane;
                if (connectorPane != value)
                {
                    if (connectorPane != null) RemoveComponent(connectorPane);
                    if (value != null) InsertComponent(1, value);
                }
            }
        }

        /// <summary>
        /// Gets a list of diagram parameters for this method.
        /// </summary>
        public IEnumerable<IDiagramParameter> Parameters
        {
            get
            {
                // Only direct components are searched. The parameters created in Initialize live
                // under the connector pane, so they do not appear here; see DiagramParameters.
                return this.Components.OfType<IDiagramParameter>();
            }
        }
        
        /// <summary>
        /// Gets a list of diagram parameters for this method.
        /// </summary>
        public IEnumerable<ExportedFunctionDiagramParameter> DiagramParameters
        {
            get
            {
                // This throws when ConnectorPane is null, for example on a parsed element that has
                // no pane.
                return ConnectorPane.Components.OfType<ExportedFunctionDiagramParameter>();
            }
        }

        /// <summary>
        /// Retrieve the collection of <see cref="NationalInstruments.SourceModel.ParameterCallUsage"/>
        /// usages that are allowed for the given <see cref="NationalInstruments.SourceModel.IDiagramParameter"/> 
        /// on this call.
        /// </summary>
        /// <param name="parameter">
        /// The <see cref="NationalInstruments.SourceModel.IDiagramParameter"/> to get the allowed 
        /// <see cref="NationalInstruments.SourceModel.ParameterCallUsage"/> values for.
        /// </param>
        /// <returns>
        /// The list of allowed <see cref="NationalInstruments.SourceModel.ParameterCallUsage"/> values on this call
        /// for the given <see cref="NationalInstruments.SourceModel.IDiagramParameter"/>.
        /// </returns>
        public IEnumerable<NationalInstruments.SourceModel.ParameterCallUsage> GetAllowedParameterCallUsages(IDiagramParameter parameter)
        {
            // The parameter argument is ignored, so every parameter allows these same three
            // usages.
            yield return ParameterCallUsage.Value;
            yield return ParameterCallUsage.Field;
            yield return ParameterCallUsage.Memory;
        }
        
        #region OverloadGroup Property

        /// <summary>
        /// The OverloadGroup group name property symbol.
        /// </summary>
        public static readonly PropertySymbol OverloadGroupPropertySymbol = Element.ExposeStaticProperty<ExportedFunction>(
            OverloadGroupPropertyName, obj => obj.OverloadGroup, (obj, value) => obj.OverloadGroup = (string)value, PropertySerializers.StringSerializer);

        /// <summary>
        /// The OverloadGroup group name
        /// </summary>
        public const string OverloadGroupPropertyName = "OverloadGroup";
        
        /// <summary>
        /// Gets or sets the overload group name of this ExportedFunction
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                return _overloadGroup;
            }

            set
            {
                if (_overloadGroup != value)
                {
                    var oldValue = _overloadGroup;
                    var newValue = value;

                    // The field is set before enlisting, and the undo callback writes the field
                    // directly so the setter does not re-enlist.
                    _overloadGroup = newValue;

                    this.EnlistPropertyItem(OverloadGroupPropertyName,
                                            oldValue,
                                            value,
                                            (f, _) => _overloadGroup = f,
                                            TransactionHints.Semantic);
                }
            }
        }

        private string _overloadGroup;

        #endregion //OverloadGroup Property

        #region ICacheableDiagramMethod Properties

        Envoy ICacheableDiagramMethod.ServiceScopingEnvoy
        {
            // Exposes the protected envoy through the interface by explicit implementation.
            get { return this.ServiceScopingEnvoy; }
        }
        #endregion
    }
    /// <summary>
    /// Parameter element stored under an exported function's connector pane. Each property change
    /// is enlisted for undo.
    /// </summary>
    public class ExportedFunctionDiagramParameter : Content, IDiagramParameter, IDataTypeReferenceOwner
    {
        public override XName XmlElementName
        {
            // The XML element name is "ImportedFunctionDiagramParameter", not an Exported name,
            // and it must match the parser factory attribute below.
            get { return XName.Get(ElementName, GllInterfaceDefinition.ParsableNamespaceName); }
        }

        #region ICustomPropertyExposure custom constants

        /// <summary>
        /// The name of the Element property.
        /// </summary>
        public const string ElementPropertyName = "Element";

        /// <summary>
        /// The name of the Name property.
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// The name of the DataType property.
        /// </summary>
        public const string DataTypePropertyName = "DataType";

        /// <summary>
        /// The name of the CallUsage property
        /// </summary>
        public const string CallUsagePropertyName = "CallUsage";

        /// <summary>
        /// The name of the CallDirection property
        /// </summary>
        public const string CallDirectionPropertyName = "CallDirection";

        /// <summary>
        /// The name of the PreferredDirection property
        /// </summary>
        public const string PreferredDirectionPropertyName = "PreferredDirection";

        #endregion

        #region ICustomPropertyExposure custom fields

        private string _name = string.Empty;
        private ValriTor _dataType = ValriTor.Unset;
        /// <summary>
        /// Defaults to Field, which is one of the three usages allowed by
        /// GetAllowedParameterCallUsages.
        /// </summary>
        private ParameterCallUsage _callUsage = ParameterCallUsage.Field;
        private ParameterCallDirection _callDirection;

        #endregion
        private const string ElementName = "ImportedFunctionDiagramParameter";
        /// <summary>
        /// Initializes a new instance of <see cref="ExportedFunctionDiagramParameter"/>.
        /// </summary>
        public ExportedFunctionDiagramParameter()
        {
        }

        /// <summary>
        /// Create a new <see cref="ExportedFunctionDiagramParameter"/> from the element info that has been
        /// read in from disk.
        /// </summary>
        /// <paramref name="elementCreateInfo">The element create info to use in order to create this new content element.</paramref>
        /// <returns>The <see cref="ExportedFunctionDiagramParameter"/> that was just created</returns>
        [XmlParserFactoryMethod(ElementName, GllInterfaceDefinition.ParsableNamespaceName)]
        public static ExportedFunctionDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new ExportedFunctionDiagramParameter();
            retVal.Init(elementCreateInfo);
            return retVal;
        }
        /// <summary>
        /// Set the owned dataType property.
        /// </summary>
        /// <param name="dataType">The data type to set.</param>
        /// <param name="symbol">The property symbol to set.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            DataType = dataType;
        }

        /// <summary>
        /// Get the owned data type.
        /// </summary>
        /// <param name="symbol">The property being accessed.</param>
        /// <returns>The owned data type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }

        #region ICustomPropertyExposure Properties

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public String Name
        {
            get
            {
                return _name;
            }

            set
            {
                // Null, empty or whitespace names are silently ignored, so a parameter never loses
                // its name through this setter.
                if (Name != value && !string.IsNullOrWhiteSpace(value))
                {
                    string oldValue = _name;
                    _name = value;
                    this.EnlistPropertyItem(NamePropertyName, oldValue, _name, (n, _) => _name = n, TransactionHints.Semantic);

                }
            }
        }

        /// <summary>
        /// The GetElement method implementation of the IDiagramParameter interface.
        /// </summary>
        public Element Element
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the NIDataType of the <see cref="ExportedFunctionDiagramParameter"/>
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                if (_dataType != value)
                {
                    // Here the change is enlisted before the field is assigned, unlike Name, which
                    // assigns first.
                    this.EnlistPropertyItem(DataTypePropertyName, _dataType, value, (v, _) => _dataType = v, TransactionHints.Semantic);
                    _dataType = value;
                }
            }
        }

        /// <summary>
        /// The Parameter call usage of the diagram parameter.
        /// </summary>
        public ParameterCallUsage CallUsage
        {
            get
            {
                return _callUsage;
            }

            set
            {
                if (_callUsage != value)
                {
                    this.EnlistPropertyItem(CallUsagePropertyName, _callUsage, value, (c, _) => _callUsage = c, TransactionHints.Semantic);
                    _callUsage = value;
                }
            }
        }

        /// <summary>
        /// The CallDirection call direction of the diagram parameter.
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get
            {
                return _callDirection;
            }
            set
            {
                if (_callDirection != value)
                {
                    this.EnlistPropertyItem(CallDirectionPropertyName, _callDirection, value, (v, _) => _callDirection = v, TransactionHints.Semantic);
                    _callDirection = value;
                }
            }
        }

        /// <summary>
        /// The PreferredDirection parameter direction of the diagram parameter.
        /// </summary>
        public ParameterCallDirection PreferredDirection
        {
            // Always mirrors CallDirection and cannot be set on its own.
            get { return CallDirection; }
        }

        /// <summary>
        /// The default value of the diagram parameter.
        /// </summary>
        public object DefaultValue { get; set; }

        #endregion

        #region ICustomPropertyExposure Symbols

        /// <summary>
        /// PropertySymbol for the CallDirection property</summary>
        public static readonly PropertySymbol CallDirectionPropertySymbol = Element.ExposeStaticProperty<ExportedFunctionDiagramParameter>(
            CallDirectionPropertyName,
            obj => obj.CallDirection,
            (obj, value) => obj.CallDirection = (ParameterCallDirection)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(),
            ParameterCallDirection.In);

        /// <summary>
        /// PropertySymbol for the DataType property</summary>
        public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<ExportedFunctionDiagramParameter>(
            DataTypePropertyName,
            obj => obj.DataType,
            (obj, value) => obj.DataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        #endregion
    }

    /// <summary>
    /// Service that allows cached versions of an exported to be retrieved
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToKeyword(ExportedFunction.ModelDefinitionTypeString)]
    [BindOnLoaded]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Relates to schemas.")]
    public class ExportedFunctionCacheServiceFactory :
        EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // One cache service is created per bound ExportedFunction envoy.
            return Host.CreateInstance<ExportedFunctionCacheService>();
        }
    }

    /// <summary>
    /// Service that allows cached versions of an exported method CAPI to be retrieved.
    /// Makes it possible to participate in the dependency graph during initialization.
    /// </summary>
    public class ExportedFunctionCacheService :
        MethodCallTargetService
    {
        /// <summary>
        /// Tries to get the initialization value of the given parameter.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to retrieve the default value for.</param>
        /// <param name="defaultValue">The default value for the parameter.</param>
        /// <returns>True if the value is found; otherwise false.</returns>
        public bool TryGetDefaultValue(string parameterName, out object defaultValue)
        {
            defaultValue = null;
            // FirstOrDefault returns default when no positional name matches, so the member access
            // below depends on what that default is for the parameter type.
            var compileSignatureParameter = ((ExportedFunction)this.AssociatedEnvoy.ReferenceElement).CompileSignature.Parameters.FirstOrDefault(
                d => d.PositionalName == parameterName);
            // An Unset type means no default can be produced, so the method reports false.
            if (compileSignatureParameter.ParameterType != ValriTor.Unset)
            {
                defaultValue = compileSignatureParameter.ParameterType.CreateDefaultValue();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries to get the explicitly defined value of the given parameter.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to retrieve the current value for.</param>
        /// <param name="currentValue">The current value for the parameter.</param>
        /// <returns>True if the value is found; otherwise false.</returns>
        public bool TryGetCurrentValue(string parameterName, out object currentValue)
        {
            // There are never explicit values, so callers always fall back to TryGetDefaultValue.
            currentValue = null;
            return false;
        }

        /// <summary>
        /// Performs initialization for a service. Blocks until it is initialized.
        /// </summary>
        /// <param name="progressToken">Token that gives information about the progress of the initialization.</param>
        public override System.Threading.Tasks.Task InitializeAsync(InitializationToken progressToken)
        {
            //There is no initialization to perform for this service.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Whether the dependency target has been initialized.
        /// </summary>
        public override bool Initialized
        {
            get
            {
                // For simple dependency targets, the target always has a value so always say true.
                return true;
            }
        }

        /// <summary>
        /// The compile signature of the method.
        /// </summary>
        public override ValriTor Signature
        {
            // Reads the element directly on every call; nothing is cached here.
            get
            {
                var compileSignature = ((ExportedFunction)this.AssociatedEnvoy.ReferenceElement).CompileSignature;
                return compileSignature != null ? compileSignature.SignatureType : ValriTor.Unset;
            }
        }

        /// <summary>
        /// Registers a callback to call when the dependency fails to initialize due to a cyclic dependency.
        /// </summary>
        /// <param name="fixupRegistrant">Used to identify the owner of the fixup for unregistering the callback.</param>
        /// <param name="canExecuteFixup">Determines if the fixup can be called at the time of the cycle error.</param>
        /// <param name="executeFixup">Callback to execute to fixup the cyclic dependency failure.</param>
        public override void RegisterFixupForFailedInitialization(object fixupRegistrant, Predicate<IDependencyTargetExport> canExecuteFixup, Action<IDependencyTargetExport> executeFixup)
        {
            // This methodworkspace cache will always be initialized.
            throw new System.InvalidOperationException("Initialization never fails");
        }

        /// <summary>
        /// Unregisters the callback to call when the dependency fails to initialize due to a cyclic dependency.
        /// </summary>
        /// <param name="fixupRegistrant">This will be the same entity that was used to register the callback.</param>
        public override void UnregisterFixupForFailedInitialization(object fixupRegistrant)
        {
            // This methodworkspace cache will always be initialized.
            throw new System.InvalidOperationException("Initialization never fails");
        }
    }
}
