using NationalInstruments.Annotations;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Fpga.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SourceModel.Envoys;
using Node = NationalInstruments.SourceModel.Node;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Algorithm Integration Node for Fpga.
    /// </summary>
    public class AlgorithmIntegrationNode : BaseMethodCall, IAlgorithmIntegrationNode, IMultipleRateNode, IDspNodeDfirGenerator, IQualifiedSource
    {
        #region Constructor and Init

        /// <summary>
        /// Constructor.
        /// </summary>
        public AlgorithmIntegrationNode()
        { }

        #region Serialization

        /// <summary>
        /// Element Name.
        /// </summary>
        private const string ElementName = "AlgorithmIntegrationNode";

        /// <summary>
        /// Type identifier of this node.
        /// </summary>
        public const string TypeIdentifier = "NationalInstruments.Restricted.MultirateDiagram.SourceModel.AlgorithmIntegrationNode";

        /// <summary>
        /// Accesses the parser factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static AlgorithmIntegrationNode Create(IElementCreateInfo elementCreateInfo)
        {
            var algorithmIntegrationNode = new AlgorithmIntegrationNode();
            algorithmIntegrationNode.Init(elementCreateInfo);
            // This runs after Init, so the node being marked already holds its loaded settings.
            Compatibility.MarkDeserializedNodeIfFromOlderSemanticVersion(algorithmIntegrationNode, elementCreateInfo);

            return algorithmIntegrationNode;
        }

        /// <summary>
        /// Gets the XmlElementName for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);


        /// <summary>
        /// Gets specific kind help id construction supported by this particular node/signal type.Kind is a short name for the type of element.
        /// It should be unique relative to other kind values.
        /// </summary>
        public override string SpecificKind => BaseNode.ConstructHelpIdWithHelpKind(this, ElementName);
        #endregion
        #endregion
        #region Dfir Generation

        /// <summary>
        /// Creates the right node for the term
        /// </summary>
        /// <param name="owningDiagram">The owning diagram which will own the node</param>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            ExtendedQualifiedName extendedQualifiedName;
            ValriTor targetType;
            AlgorithmIntegrationNodeUtilities.BuildTargetNameAndTargetType(this, out extendedQualifiedName, out targetType);
            // _tokenCounts and _isArrayTerminal are the same dictionaries the terminal layout
            // fills. The compiler node sees them as they stood after the most recent terminal
            // update.
            return AlvinNode.Create(owningDiagram, extendedQualifiedName, targetType, Terminals, _tokenCounts, _isArrayTerminal);
        }

        /// <summary>
        /// Define a token count for each terminal.
        /// </summary>
        /// <param name="nodeTerminal">Terminal.</param>
        /// <returns>Token count</returns>
        public UInt32 TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // A terminal missing from the map reports 0 tokens. This covers every terminal while
            // no target is selected, because the layout then leaves the map empty. For known
            // terminals the maximum of the token count is used.
            if (!_tokenCounts.ContainsKey(nodeTerminal.TerminalIdentifier))
                return 0u;
            else
                return _tokenCounts[nodeTerminal.TerminalIdentifier].MaximumValue;
        }

        /// <summary>
        /// Keyed by terminal identifier. The fields are readonly, but the terminal layout clears
        /// and refills their contents on every terminal update.
        /// </summary>
        private readonly Dictionary<string, ITokenCount> _tokenCounts = new Dictionary<string, ITokenCount>();
        private readonly Dictionary<string, bool> _isArrayTerminal = new Dictionary<string, bool>();
        #endregion
        #region Algorithmic VI Node

        /// <summary>
        /// Create documentation.
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            return new AlgorithmIntegrationNodeDocumentation(this);
        }

        /// <summary>
        /// Create terminal layout
        /// </summary>
        protected override MethodCallTerminalLayout CreateTerminalLayout()
        {
            // The node's own dictionaries are handed over so that the layout writes token counts
            // and array flags straight into them.
            return new AlgorithmIntegrationNodeTerminalLayout(this, SelectedMethodCallTarget, _tokenCounts, _isArrayTerminal);
        }

        /// <summary>
        /// Returns the default value of the specified terminal.
        /// </summary>
        /// <param name="terminal">The <see cref="WireableTerminal"/> to find the terminal of.</param>
        /// <returns>The value which represents the terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // An array terminal is created with its element type, so its default is the element
            // default, not an array.
            return terminal.DataType.CreateDefaultValue();
        }

        /// <summary>
        /// Returns the current value of the specified terminal.
        /// </summary>
        /// <param name="terminal">The <see cref="WireableTerminal"/> to find the terminal of.</param>
        /// <returns>The value which represents the terminal.</returns>
        public override object GetCurrentValueForTerminal(WireableTerminal terminal)
        {
            // The node keeps no per-terminal values, so the current value is always the type
            // default.
            return GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Called after the this Element's exports have changed.
        /// </summary>
        /// <param name="envoy">host Envoy, will never be Null</param>
        /// <param name="data">The data which describes the exports which changed.</param>
        public override async Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            await base.OnExportsChangedAsync(envoy, data);
            // Only export changes made for resolution trigger a relayout.
            if (data.IsForResolve)
            {
                // The changes might have resolved the Source, we need to layout
                LayoutMethodCall(MethodCallSignatureChangeReason.None);
            }
        }

        #region IQualifiedSource

        /// <summary>
        /// Gets this IQualifiedSource's Scope in which this IQualifiedSource and all of its dependencies are defined.
        /// </summary>
        public IQualifiedScope Scope => ParentScope;

        #endregion

        /// <summary>
        /// Accesses the environment containing the referencing element.
        /// </summary>
        /// <remarks>
        /// Only to be used for name resolution. Should not be used for accessing services.
        /// </remarks>
        public Envoy ReferencingEnvoy => AlgorithmIntegrationNodeUtilities.ReferencingEnvoy(this);

        /// <summary>
        /// Gets the scope under which service requests are serviced.
        /// </summary>
        public IServiceScope ServiceScope => AlgorithmIntegrationNodeUtilities.ServiceScope(this);

        /// <summary>
        /// Through this interface the parent scope comes from the utilities and not directly from
        /// ParentScope, which Scope returns.
        /// </summary>
        IQualifiedScope IQualifiedSource.ParentScope => AlgorithmIntegrationNodeUtilities.GetParentScope(this, ParentScope);
        #endregion
        #region Dependency Methods

        /// <summary>
        /// Creates a read only collection of dependencies.
        /// </summary>
        protected override DependencyCollection CreateDependencyCollection()
        {
            // The collection is read-only and holds exactly one dependency.
            return DependencyCollection.CreateReadOnly(CreateDependency());
        }

        /// <summary>
        /// Finds the environment that is defining the target for this VI node.
        /// </summary>
        /// <returns>The internal ancestor of the <see cref="ITargetScopeService"/> that defines the target, if found; otherwise, <see langword="null"/>.</returns>
        public ITargetScopeService FindAlgorithmicVINodeOwningTarget()
        {
            Envoy referencingEnvoy = Envoy.GetEnvoy(this);
            // Returns null when there is no envoy or when the envoy has no target.
            if (referencingEnvoy?.Target == null)
                return null;

            ITargetScopeService ancestorEnvironment = TargetScopeServiceHelpers.GetOwningTrueTargetScope(referencingEnvoy);
            // A mirrored scope, when there is one, takes precedence over the owning target scope.
            return ancestorEnvironment.MirroredScope ?? ancestorEnvironment;
        }

        /// <summary>
        /// Find <see cref="Envoy"/> that contains VHDL source file for this Algorithmic Node.
        /// </summary>
        /// <returns>The <see cref="Envoy"/> that contains the VHDL source file if found; otherwise, <see langword="null"/>.</returns>
        public Envoy FindAlgorithmicVISourceFileReference()
        {
            return AlgorithmIntegrationNodeUtilities.FindAlgorithmicVISourceFileReference(this);
        }

        /// <summary>
        /// Retrieves whether this instance is allowed based on its location or not.
        /// </summary>
        /// <returns>True if allowed, else false.</returns>
        public bool IsAllowedInCurrentLocation()
        {
            // No location restriction applies, so this always returns true.
            return true;
        }

        /// <summary>
        /// Creates a new instance of an <see cref="AlgorithmIntegrationNodeVIDependency"/>.
        /// </summary>
        /// <returns>The new instance.</returns>
        protected override Dependency CreateDependency()
        {
            var dependency = new AlgorithmIntegrationNodeVIDependency(this);
            // Checks that this dependency matches the type the base class expects from derived
            // dependencies. Keep it consistent with IsDerivedFromDependencyOfBase.
            Log.Assert(980310848, base.IsDerivedFromDependencyOfBase(dependency), "AlgorithmIntegrationNodeDependency is not derived from dependency used by first ancestor that uses derived dependency");
            return dependency;
        }

        /// <summary>
        /// Returns whether the <see cref="Dependency"/> passed in is derived from the dependency used by the base class. This is so that first ancestor can
        /// make sure it overrode CreateDependency correctly
        /// </summary>
        protected override bool IsDerivedFromDependencyOfBase(Dependency dependency)
        {
            // Must accept what CreateDependency returns, or the assertion there fails.
            return dependency is AlgorithmIntegrationNodeVIDependency;
        }

        IMethodCallTarget IAlgorithmIntegrationNode.SelectedMethodCallTarget => SelectedMethodCallTarget;

        #endregion

        /// <summary>
        /// The name scope identifier is deprecated and kept so that old LabVIEW FPGA VIs
        /// load. It's a noop in the new model.
        /// </summary>
        public static readonly PropertySymbol NameScopeIdentifierPropertySymbol =
            ExposeStaticProperty<AlgorithmIntegrationNode>("NameScopeIdentifier",
                                                            obj => QualifiedName.Empty,
                                                            (obj, value) => { },
                                                            PropertySerializers.QualifiedNameSerializer,
                                                            QualifiedName.Empty);

        IQualifiedSource IAlgorithmIntegrationNode.Source => this;

        QualifiedName IAlgorithmIntegrationNode.Target
        {
            // Reads and writes go through the base Target property.
            get => Target;
            set => Target = value;
        }

        /// <summary>
        /// Gets the Node.
        /// </summary>
        public Node AsNode => this;
    }
}
