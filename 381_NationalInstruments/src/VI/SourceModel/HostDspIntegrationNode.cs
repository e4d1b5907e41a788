/*
 * Models a method-call node whose target is a DSP integration target, with a string Guid property
 * that defaults to empty and persists through a string serializer. The node is saved as an XML
 * element in the VI namespace and rebuilt by the parser through the attributed Create factory. Its
 * dependency object finds the target through the IHostDspIntegrationNodeTarget service on the
 * target envoy, and can produce a cached dependency that is itself persisted and re-created by its
 * own factory. Validity on the current target is delegated to IntegrationNodeHelpers.IsNodeOnHost.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Host Integration Node that represents a DSP (Digital Signal Processor) accelerated function.
    /// </summary>
    public class HostDspIntegrationNode : MocCommonMethodCall, IMethodCallTargetValidity
    {
        /// <summary>
        /// Guid.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol GuidProperty = ExposeStaticProperty<HostDspIntegrationNode>(
            nameof(Guid),
            (owner) => owner.Guid,
            (owner, value) => owner.Guid = (String)value,
            PropertySerializers.StringSerializer,
            String.Empty);

        /// <summary>
        /// Guid.
        /// </summary>
        public String Guid { get; set; }

        /// <summary>
        /// Shared by XmlElementName, SpecificKind and the parser factory attribute, so saving and
        /// loading use the same element name.
        /// </summary>
        private const string ElementName = "HostDspIntegrationNode";

        /// <summary>
        /// Protected constructor to enforce the use of the factory method.
        /// </summary>
        protected HostDspIntegrationNode()
        {
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VINamespaces.XmlNamespaceVI);

        /// <inheritdoc/>
        public override string SpecificKind =>
            XmlElementName == null ? null : $"{DomainName}:HostDspIntegrationNode";

        /// <inheritdoc/>
        public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Only property-change notifications reach the base handler; every other export change
            // is ignored and finishes at once.
            if (data.IsForPropertyChange)
            {
                data.ChangedProperties.ToList().Add("CacheSignature");
                return base.OnExportsChangedAsync(envoy, data);
            }

            // Non-property changes skip the base class entirely, so the node does no update work
            // for them.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Factory method for creating an instance of the element.
        /// </summary>
        /// <param name="elementCreateInfo">Information for creating the element.</param>
        /// <returns>An instance of this element.</returns>
        [XmlParserFactoryMethod(ElementName, VINamespaces.XmlNamespaceVI)]
        public static HostDspIntegrationNode Create(IElementCreateInfo elementCreateInfo)
        {
            var hostDspIntegrationNode = new HostDspIntegrationNode();
            // Init must run before the node is returned, because the constructor itself sets
            // nothing up.
            hostDspIntegrationNode.Init(elementCreateInfo);

            return hostDspIntegrationNode;
        }

        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Terminal documentation takes its name from the terminal description and its instance
            // name from the terminal identifier.
            return new Documentation
            {
                Name = terminal.Description,
                InstanceName = terminal.TerminalIdentifier,
                Description = GetTerminalDescription(terminal)
            };
        }

        /// <inheritdoc/>
        protected override MethodCallTerminalLayout CreateTerminalLayout()
        {
            // The layout is built from whichever method call target is selected at the time, so it
            // follows the current target's terminals.
            return new Restricted.VI.SourceModel.DspIntegrationNodeTerminalLayout(this, SelectedMethodCallTarget);
        }

        /// <inheritdoc/>
        public virtual IHostDspIntegrationNodeTarget DspMethodCallService => SelectedMethodCallTarget as IHostDspIntegrationNodeTarget;

        /// <inheritdoc/>
        protected override Dependency CreateDependency()
        {
            var dependency = new HostDspIntegrationNodeDependency(this);
            // The base check confirms that the new dependency type still derives from the
            // dependency type an ancestor expects; the assert only logs and the dependency is
            // returned either way.
            Log.Assert(1669317623, base.IsDerivedFromDependencyOfBase(dependency),
                         "HostDspIntegrationNodeDependency is not derived from dependency used by first ancestor that uses derived dependency");
            return dependency;
        }

        /// <inheritdoc/>
        protected override bool IsDerivedFromDependencyOfBase(Dependency dependency)
        {
            // Derived classes call this through base to confirm that their own dependency derives
            // from this node's dependency type.
            return dependency is HostDspIntegrationNodeDependency;
        }

        private class HostDspIntegrationNodeDependency : MethodCallDependency
        {
            internal HostDspIntegrationNodeDependency(HostDspIntegrationNode hostDspIntegrationNode) : base(hostDspIntegrationNode)
            {
            }

            protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
            {
                // Takes the first DSP target service the envoy offers, or null when it offers
                // none.
                return target.QueryService<IHostDspIntegrationNodeTarget>().FirstOrDefault();
            }

            public override CachedDependency CreateCachedDependency()
            {
                // A fresh cached dependency is created as a new element, not a parsed one, and
                // then filled in from this live dependency.
                var dependency = HostToDspCachedDependency.CreateCachedDspDependency(ElementCreateInfo.ForNew);
                dependency.TargetName = TargetName;
                // Records the owning node's identifier so the cached entry can be traced back to
                // the node that created it.
                dependency.AddSourceIdentifier(Element.Identifier);
                return dependency;
            }
        }

        /// <summary>
        /// Typed on IHostDspIntegrationNodeTarget, so the cached form refers to the same kind of
        /// target that the live dependency resolves.
        /// </summary>
        private class HostToDspCachedDependency : CachedMethodCallDependencyBase<IHostDspIntegrationNodeTarget>
        {
            private const string PersistedName = "HostToDspCachedDependency";

            /// <inheritdoc/>
            public override XName XmlElementName => XName.Get(PersistedName, VINamespaces.XmlNamespaceVI);

            /// <summary>
            /// Factory method for create instances of HostToDspCachedDependency.
            /// </summary>
            /// <param name="elementCreateInfo">The element create information object.</param>
            /// <returns>An element created from the provided element create information.</returns>
            [XmlParserFactoryMethod(PersistedName, VINamespaces.XmlNamespaceVI)]
            public static HostToDspCachedDependency CreateCachedDspDependency(IElementCreateInfo elementCreateInfo)
            {
                var instance = new HostToDspCachedDependency();
                // Both the parser and CreateCachedDependency come through this factory, so every
                // instance is initialized the same way.
                instance.Init(elementCreateInfo);
                return instance;
            }
        }

        /// <summary>
        /// Checks if Dynamic DSP is deployed to current target
        /// </summary>
        public bool IsValidOnThisTarget => IntegrationNodeHelpers.IsNodeOnHost(this);
    }
}
