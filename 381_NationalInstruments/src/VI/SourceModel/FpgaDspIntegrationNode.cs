using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System;

using System.Xml.Linq;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.SourceModel;

/// <summary>
/// FPGA DSP target integration method call node
/// </summary>
public class FpgaDspIntegrationNode : MocCommonMethodCall, IMethodCallTargetValidity
{
    /// <summary>
    /// Guid for DSP target
    /// </summary>
    public string Guid { get; set; }

    /// <summary>
    /// Defines the Guid property for this <see cref="FpgaDspIntegrationNode"/>.
    /// </summary>
    public static readonly PropertySymbol GuidProperty = Element.ExposeStaticProperty<FpgaDspIntegrationNode>(
        "Guid",
        (owner) => { return owner.Guid; },
        (owner, value) => { owner.Guid = (string)value; },
        PropertySerializers.StringSerializer,
        string.Empty);

    private const string ElementName = "FpgaDspIntegrationNode";

    /// <summary>
    /// FpgaDspIntegrationNode parser factory method, used to get an instance of the node
    /// </summary>
    /// <param name="elementCreateInfo">element creation info</param>
    /// <returns>FPGA DSP Integration node.</returns>
    [XmlParserFactoryMethod(ElementName, VIXmlHelper.LvNamespaceString)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502: Avoid excessive complexity", Justification = "Factory method - high complexity assumes this class has its own code. However, this is a derived node and has no special code. Generated code.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308: Normalize strings to uppercase", Justification = "Compiled namespace is all lower case.")]
    public static FpgaDspIntegrationNode Create(IElementCreateInfo elementCreateInfo)
    {
        var fpgaDspIntegrationNode = new FpgaDspIntegrationNode();
        fpgaDspIntegrationNode.Init(elementCreateInfo);

        return fpgaDspIntegrationNode;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FpgaDspIntegrationNode"/> class.
    /// </summary>
    protected FpgaDspIntegrationNode()
    {
    }

    /// <summary>
    /// Gets the XML qualified name for the <see cref="FpgaDspIntegrationNode"/>.
    /// </summary>
    public override XName XmlElementName => XName.Get(ElementName, VIXmlHelper.LvNamespaceString);

    /// <summary>
    /// Gets this <see cref="FpgaDspIntegrationNode"/> instance's specific kind.
    /// </summary>
    /// <value>The kind.</value>
    public override string SpecificKind => XmlElementName != null ? $@"{DomainName}:{ElementName}" : null;

    /// <inheritdoc/>
    public override Task OnExportsChangedAsync(Envoys.Envoy envoy, ExportsChangedData data)
    {
        if (data.IsForPropertyChange)
        {
            // ToList makes a new list, so the name added here never reaches
            // data.ChangedProperties.
            data.ChangedProperties.ToList().Add(nameof(CacheSignature));
            return base.OnExportsChangedAsync(envoy, data);
        }

        // Export changes that are not property changes finish without calling the base handler.
        return AsyncHelpers.CompletedTask;
    }

    /// <inheritdoc/>
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
        return new Documentation
        {
            Name = terminal.Description,
            InstanceName = terminal.TerminalIdentifier,
            Description = GetTerminalDescription(terminal),
        };
    }

    /// <inheritdoc/>
    protected override MethodCallTerminalLayout CreateTerminalLayout()
    {
        return new DspIntegrationNodeTerminalLayout(this, SelectedMethodCallTarget);
    }

    /// <summary>
    /// Gets the <see cref="IFpgaDspIntegrationNodeTarget"/> used to
    /// call in the current selected dispatch target.
    /// </summary>
    /// <value>The service</value>
    public virtual IFpgaDspIntegrationNodeTarget DspMethodCallService => SelectedMethodCallTarget as IFpgaDspIntegrationNodeTarget;

    private class FpgaDspIntegrationNodeDependency : MethodCallDependency
    {
        internal FpgaDspIntegrationNodeDependency(FpgaDspIntegrationNode fpgaDspIntegrationNode) : base(fpgaDspIntegrationNode)
        {
        }

        /// <inheritdoc/>
        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoys.Envoy target)
        {
            // Takes the first IFpgaDspIntegrationNodeTarget service the target offers, or null
            // when it offers none.
            return target.QueryService<IFpgaDspIntegrationNodeTarget>().FirstOrDefault();
        }

        /// <inheritdoc/>
        public override CachedDependency CreateCachedDependency()
        {
            // A new cached dependency is built with ForNew create info each call, then carries
            // over the target name and this element's identifier.
            var cachedDependency = FpgaToDspCachedDependency.CreateCachedDspDependency(ElementCreateInfo.ForNew);
            cachedDependency.TargetName = TargetName;
            cachedDependency.AddSourceIdentifier(Element.Identifier);

            return cachedDependency;
        }
    }

    /// <inheritdoc/>
    protected override Dependency CreateDependency()
    {
        var dependency = new FpgaDspIntegrationNodeDependency(this);

        // The base class reports whether the dependency has the type an earlier ancestor needs;
        // the override below answers for this class.
        Log.Assert(498196555u, base.IsDerivedFromDependencyOfBase(dependency), $@"{nameof(FpgaDspIntegrationNodeDependency)} is not derived from dependency used by first ancestor that uses derived dependency");
        return dependency;
    }

    /// <inheritdoc/>
    protected override bool IsDerivedFromDependencyOfBase(Dependency dependency)
    {
        return dependency is FpgaDspIntegrationNodeDependency;
    }

    private class FpgaToDspCachedDependency : CachedMethodCallDependencyBase<IFpgaDspIntegrationNodeTarget>
    {
        /// <summary>
        /// Gets the element name.
        /// </summary>
        private const string PersistedName = "FpgaToDspCachedDependency";

        /// <summary>
        /// Gets the xml element name for the <see cref="FpgaToDspCachedDependency"/>.
        /// </summary>
        public override XName XmlElementName => XName.Get(PersistedName, VIXmlHelper.LvNamespaceString);

        /// <summary>
        /// Create the FpgaToDspCachedDependency.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info</param>
        /// <returns>A <see cref="FpgaDspIntegrationNode.FpgaToDspCachedDependency"/> instance</returns>
        [XmlParserFactoryMethod(PersistedName, VIXmlHelper.LvNamespaceString)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502: Avoid excessive complexity", Justification = "This is factory method and has high complexity.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308: Normalize strings to uppercase", Justification = "Compiled namespace is all lower case.")]
        public static FpgaDspIntegrationNode.FpgaToDspCachedDependency CreateCachedDspDependency(IElementCreateInfo elementCreateInfo)
        {
            var fpgaToDspCachedDependency = new FpgaDspIntegrationNode.FpgaToDspCachedDependency();
            fpgaToDspCachedDependency.Init(elementCreateInfo);

            return fpgaToDspCachedDependency;
        }
    }

    private class FpgaDspIntegrationNodeDocumentation : IDocumentation
    {
        private readonly FpgaDspIntegrationNode _node;

        public FpgaDspIntegrationNodeDocumentation(FpgaDspIntegrationNode node)
        {
            _node = node;
        }

        /// <summary>
        /// Name, Description and InstanceName all give the same text, taken from the last part of
        /// the node's target.
        /// </summary>
        public string Name => $"Start {_node.Target.Last}";

        public string Description => Name;

        public string InstanceName => Name;
    }

    /// <inheritdoc />
    protected override IDocumentation CreateDocumentation()
    {
        return new FpgaDspIntegrationNodeDocumentation(this);
    }

    /// <summary>
    /// Gets a value indicating whether or not this node instance is on a valid target.
    /// </summary>
    public bool IsValidOnThisTarget => IntegrationNodeHelpers.IsNodeOnFpga(this);
}
