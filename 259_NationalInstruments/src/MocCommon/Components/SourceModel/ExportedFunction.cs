using System.Collections.Generic;
using System.Linq;

using Foundation;

using NationalInstruments.Compiler;

using NationalInstruments.Core;

using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Envoy service factory that creates the cache service for exported functions.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToKeyword(ExportedFunction.ModelDefinitionTypeString)]
    [BindOnLoaded]
    public class ExportedFunctionCacheServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => Host.CreateInstance<ExportedFunctionCacheService>();
    }

    /// <summary>
    /// An exported function from an external DLL.
    /// </summary>
    public sealed class ExportedFunction : Definition, ICompilableModel, ICacheableDiagramMethod
    {
        // Element name for the class.
        private const string ElementName = nameof(ExportedFunction);

        /// <summary>
        /// The MoC identifier for this model.
        /// </summary>
        public const string MocIdentifier = "NationalInstruments.ComponentEditor.SourceModel.ExportedFunction.Moc";

        /// <summary>
        /// The keyword for this model.
        /// </summary>
        public const string ReferenceBindingKeyword = ElementName;

        /// <summary>
        /// The model definition type of this model.
        /// </summary>
        public const string ModelDefinitionTypeString = ElementName;

        /// <summary>
        /// The compile signature for this exported function.
        /// </summary>
        private readonly CompileSignature _compileSignature;

        /// <summary>
        /// Init constructor.
        /// </summary>
        public ExportedFunction()
        {
        }

        /// <summary>
        /// Parameter constructor.
        /// </summary>
        /// <param name="compileSignature">Compile signature to use.</param>
        public ExportedFunction(CompileSignature compileSignature) => _compileSignature = compileSignature;

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType => ReferenceBindingKeyword;

        /// <summary>
        /// Create method.
        /// </summary>
        /// <param name="elementCreateInfo">Information about instance of SARL element to create.</param>
        /// <returns>A default instance of the SARL "ExportedFunction" class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/BinaryComponent")]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static ExportedFunction Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor leaves the compile signature null, so for instances
            // made here Initialize always returns early and adds no parameters.
            var e = new ExportedFunction();
            e.Init(elementCreateInfo);
            return e;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="info">Element create information.</param>
        protected override void Init(IElementCreateInfo info)
        {
            // We only create the drawing elements if you are not parsing.
            if (!info.ForParse)
            {
                // The icon is created first so that it takes index 0 and the connector pane lands
                // at index 1, which are the slots the Icon and ConnectorPane getters read.
                Icon = Icon.Create(info);
                ConnectorPane = ConnectorPane.CreateDefault(info);
                // The icon is sized to match the connector pane.
                Icon.Model.Width = ConnectorPane.Width;
                Icon.Model.Height = ConnectorPane.Height;
            }

            base.Init(info);

            Initialize();
        }

        private void Initialize()
        {
            // If we do not have a compile signature then we cannot initialize ourselves beyond the normal construction.
            if (CompileSignature == null)
            {
                // Every instance built through Create stops here. Only the constructor that takes
                // a CompileSignature gets past this point.
                return;
            }

            // Ensure there is an icon.
            if (Icon == null)
            {
                // These fallbacks cover the parse path, where Init creates neither the icon nor
                // the connector pane.
                this.Icon = Icon.Create(new ElementCreateInfo(Host));
            }

            // Ensure the connector pane
            if (ConnectorPane == null)
            {
                ConnectorPane = ConnectorPane.CreateDefault(new ElementCreateInfo(Host));
            }

            // This adds one connector pane parameter per signature entry, in signature order.
            // Nothing checks for parameters already present, so running this twice on one instance
            // would add duplicates; Init is its only caller.
            foreach (var parameter in CompileSignature.Parameters)
            {
                var callable = ExportedFunctionDiagramParameter.Create(new ElementCreateInfo(Host));
                callable.CallDirection = parameter.CallDirection;
                callable.DataType = parameter.GetValriTor();
                // Each parameter is named by its positional name from the signature.
                callable.Name = parameter.PositionalName;
                ConnectorPane.AddParameter(callable);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components { get => _components ?? (_components = new OwnerComponentCollection(this)); }

        /// <summary>
        /// The ExportedFunction property for the exported function representation from the external DLL.
        /// </summary>
        public CompileSignature CompileSignature => _compileSignature;

        /// <summary>
        /// The OverloadGroupPropertyName name.
        /// </summary>
        public const string OverloadGroupPropertyName = nameof(OverloadGroup);

        /// <summary>
        /// This is created on the first read of Components.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// The OverloadGroup.
        /// </summary>
        private string _overloadGroup = null;

        /// <summary>
        /// Indicates if this ExportFunction is Reentrant or Not.
        /// </summary>
        public bool IsReentrant => _compileSignature != null && _compileSignature.Reentrancy != NationalInstruments.Dfir.Reentrancy.None;

        /// <summary>
        /// Gets the user facing name of this ExportedFunction.
        /// </summary>
        public string UserFacingName => Name.Last;

        /// <summary>
        /// Gets the overload group for the definition.
        /// </summary>
        public string OverloadGroup
        {
            get => _overloadGroup;
            set
            {
                // Assigning the current value records nothing in the transaction.
                if (_overloadGroup != value)
                {
                    string oldValue = _overloadGroup;
                    _overloadGroup = value;
                    // The undo/redo callback writes the field directly rather than going through
                    // this setter, so replaying a change does not enlist a new item.
                    TransactionRecruiter.EnlistPropertyItem(this, OverloadGroupPropertyName, oldValue, value, (f, _) => _overloadGroup = f, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The OverloadGroup property symbol.
        /// </summary>
        public static readonly PropertySymbol OverloadGroupPropertySymbol = Element.ExposeStaticProperty<ExportedFunction>(
            OverloadGroupPropertyName,
            (obj) => obj.OverloadGroup,
            (obj, value) => obj.OverloadGroup = (string)value,
            PropertySerializers.StringSerializer,
            null);

        /// <summary>
        /// The Name property static field symbol.
        /// </summary>
        public const string NamePropertyName = nameof(Name);

        /// <inheritdoc />
        Envoy ICacheableDiagramMethod.ServiceScopingEnvoy => base.ServiceScopingEnvoy;

        #region Model Implementation

        /// <summary>
        /// Gets the diagram parameters.
        /// </summary>
        public IEnumerable<IDiagramParameter> Parameters => Components.OfType<IDiagramParameter>();

        /// <summary>
        /// Gets the diagram parameters.
        /// </summary>
        public IEnumerable<ExportedFunctionDiagramParameter> DiagramParameters => ConnectorPane.Components.OfType<ExportedFunctionDiagramParameter>();

        /// <inheritdoc/>
        bool ICompilableModel.NeedsLoading => false;

        /// <inheritdoc/>
        Envoy ICompilableModel.ModelReference => ReferencingEnvoy;

        /// <inheritdoc/>
        Linking.IQualifiedScope ICompilableModel.Scope => ParentScope;

        /// <inheritdoc/>
        Element ICompilableModel.TopLevelMessageTarget => this;

        /// <inheritdoc/>
        System.IDisposable ICompilableModel.AcquireReadLock() => AcquireModelReadLock();

        #endregion

        #region Drawing Model

        /// <summary>
        /// Gets the icon model.
        /// </summary>
        public Icon Icon
        {
            get
            {
                // The icon is whatever component sits at index 0.
                TryGetComponent(0, out Icon value);
                return value;
            }
            private set
            {
                // The old icon is removed before the new one is inserted at index 0, so replacing
                // it keeps the connector pane at index 1.
                Icon oldIcon = Icon;
                if (oldIcon != value)
                {
                    if (oldIcon != null)
                    {
                        this.RemoveComponent(oldIcon);
                    }
                    if (value != null)
                    {
                        this.InsertComponent(0, value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the connector pane.
        /// </summary>
        public ConnectorPane ConnectorPane
        {
            get
            {
                // Index 1 assumes the icon occupies index 0. Removing the icon without a
                // replacement would shift the pane to index 0, where this getter would not find
                // it.
                TryGetComponent(1, out ConnectorPane value);
                return value;
            }
            private set
            {
                ConnectorPane oldConnectorPane = ConnectorPane;
                if (oldConnectorPane != value)
                {
                    if (oldConnectorPane != null)
                    {
                        this.RemoveComponent(oldConnectorPane);
                    }
                    if (value != null)
                    {
                        this.InsertComponent(1, value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the allowed parameter call usages for <paramref name="parameter"/>.
        /// </summary>
        /// <param name="parameter">Parameter for which to get allowed call usages.</param>
        /// <returns>Allowed call usages.</returns>
        public IEnumerable<ParameterCallUsage> GetAllowedParameterCallUsages(IDiagramParameter parameter)
        {
            // Every parameter gets the same three usages, and the parameter argument is not read.
            yield return ParameterCallUsage.Value;
            yield return ParameterCallUsage.Reference;
            yield return ParameterCallUsage.StringOut;
        }
        #endregion
    }
}
