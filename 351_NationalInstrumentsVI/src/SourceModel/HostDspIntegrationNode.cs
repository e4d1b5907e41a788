using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;
using NationalInstruments.Restricted.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// MethodCall for HostDspIntegrationNode.
    /// </summary>
    public class HostDspIntegrationNode : MocCommonMethodCall, IMethodCallTargetValidity
    {
        /// <summary>Node element name.</summary>
        private const string ElementName = "HostDspIntegrationNode";

        #region Terminal layout constants

        /// <summary>
        /// Error out terminal name.
        /// </summary>
		public const string ErrorOutTerminalName = "Error Out";

        /// <summary>
        /// Iterations to execute terminal name.
        /// </summary>
		public const string IterationsToExecuteTerminalName = "Iterations to Execute";

        /// <summary>
        /// Iterations executed terminal name.
        /// </summary>
		public const string IterationsExecutedTerminalName = "Iterations Executed";

        /// <summary>
        /// Error in terminal name.
        /// </summary>
		public const string ErrorInTerminalName = "Error In";
        #endregion

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the element.</param>
        /// <returns>An instance of this element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static HostDspIntegrationNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new HostDspIntegrationNode();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected HostDspIntegrationNode()
        {
        }

        /// <summary>
        /// Gets the element name for parsing code (deserialization).
        /// </summary>
        /// <value>An <see cref="XName"/>.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// File system GUID of the file.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Specific kind of the element.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // With no element name there is no specific kind.
                if (XmlElementName == null)
                {
                    return null;
                }

                // The result has the form domain:HostDspIntegrationNode.
                return DomainName + ":" + ElementName;
            }
        }

        /// <summary>
        /// Returns the documentation to be used for the given terminal.
        /// </summary>
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
			string terminalName;
            // The four fixed terminals get localized names; any other terminal uses its own
            // description.
            switch (terminal.TerminalIdentifier)
            {
                case ErrorInTerminalName:
                    terminalName = LocalizedStrings.HostDspIntegrationNode_ErrorIn;
                    break;
                case ErrorOutTerminalName:
                    terminalName = LocalizedStrings.HostDspIntegrationNode_ErrorOut;
                    break;
                case IterationsExecutedTerminalName:
                    terminalName = LocalizedStrings.HostDspIntegrationNode_IterationsExecuted;
                    break;
                case IterationsToExecuteTerminalName:
                    terminalName = LocalizedStrings.HostDspIntegrationNode_IterationsToExecute;
                    break;
                default:
					terminalName = terminal.Description;
                    break;
            }
            // InstanceName is the unlocalized identifier, so it stays the same in every language.
            return new Documentation
            {
                Name = terminalName,
                InstanceName = terminal.TerminalIdentifier,
                Description = GetTerminalDescription(terminal),
            };
        }

        /// <summary><see cref="MethodCall.CreateTerminalLayout"/></summary>
        protected override MethodCallTerminalLayout CreateTerminalLayout()
        {
            // Layout depends on the selected target, so it changes when the target changes.
            return new DspIntegrationNodeTerminalLayout(this, SelectedMethodCallTarget);
        }

        /// <summary>
        /// The host DSP integration service used by this method call.
        /// </summary>
        public virtual IHostDspIntegrationNodeTarget DspMethodCallService
        {
            // Returns null when the selected target does not provide the host DSP integration
            // service.
            get { return SelectedMethodCallTarget as IHostDspIntegrationNodeTarget; }
        }

        /// <summary>
        /// Creates a new dependency for this node.
        /// </summary>
        /// <returns>New dependency</returns>
        protected override Dependency CreateDependency()
        {
            // The assertion checks that this dependency type fits the dependency chain expected by
            // the base class.
            HostDspIntegrationNodeDependency dependency = new HostDspIntegrationNodeDependency(this);
            Log.Assert(1669317623, base.IsDerivedFromDependencyOfBase(dependency), "HostDspIntegrationNodeDependency is not derived from dependency used by first ancestor that uses derived dependency");
            return dependency;
        }

        /// <summary>
        /// Indicates whether the Dependency object is of the correct type for this specific Element.
        /// </summary>
        /// <param name="dependency">The Dependency to test.</param>
        /// <returns>True if passed dependency is derived from the base dependency; else, false.</returns>
        protected override bool IsDerivedFromDependencyOfBase(Dependency dependency)
        {
            // Used by the assertion in CreateDependency; a subclass with its own dependency type
            // must override this.
            return dependency is HostDspIntegrationNodeDependency;
        }

        /// <summary>
        /// Gets whether or not this method call is valid on the current target. 
        /// </summary>
        public bool IsValidOnThisTarget
        {
            // The node always reports that it is not valid on the current target.
            get { return false; }
        }

        /// <summary>
        /// GUID property symbol.
        /// </summary>
        public static readonly PropertySymbol GuidProperty =
            Element.ExposeStaticProperty<HostDspIntegrationNode>(
            nameof(Guid),
            owner => owner.Guid,
            (owner, value) => owner.Guid = (string)value,
            PropertySerializers.StringSerializer,
			string.Empty) as PropertySymbol;

        /// <summary>
        /// <see cref="MethodCallDependency"/>
        /// </summary>
        private class HostDspIntegrationNodeDependency : MethodCallDependency
        {
            /// <summary>
            /// <see cref="MethodCallDependency.MethodCallDependency(MethodCall)"/>
            /// </summary>
            internal HostDspIntegrationNodeDependency(HostDspIntegrationNode hostDspIntegrationNode)
                : base(hostDspIntegrationNode)
            {
            }

            /// <seealso cref="Dependency.GetSpecificDependencyTargetExport"/>
            protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
            {
                // The first host DSP integration service the target provides is used; null if it
                // provides none.
                return target.QueryService<IHostDspIntegrationNodeTarget>().FirstOrDefault();
            }

            /// <inheritdoc/>
            public override CachedDependency CreateCachedDependency()
            {
                // The cached form records the target name and this node's identifier, so it can be
                // traced back to the calling node.
                var dependency = HostToDspCachedDependency.CreateCachedDspDependency(ElementCreateInfo.ForNew);
                dependency.TargetName = TargetName;
                dependency.AddSourceIdentifier(((Content)Element).Identifier);
                return dependency;
            }
        }

        /// <summary>
        /// The cached dependency of a host DSP integration node, persisted under its own element name so that the parser
        /// rebuilds it when a file is loaded (from the other version's class, which this assembly's MEF cache names).
        /// </summary>
        private class HostToDspCachedDependency : CachedMethodCallDependencyBase<IHostDspIntegrationNodeTarget>
        {
            private const string PersistedName = "HostToDspCachedDependency";

            /// <inheritdoc/>
            public override XName XmlElementName => XName.Get(PersistedName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

            /// <summary>
            /// Factory method for create instances of HostToDspCachedDependency.
            /// </summary>
            /// <param name="elementCreateInfo">The element create information object.</param>
            /// <returns>An element created from the provided element create information.</returns>
            [XmlParserFactoryMethod(PersistedName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
            public static HostToDspCachedDependency CreateCachedDspDependency(IElementCreateInfo elementCreateInfo)
            {
                var instance = new HostToDspCachedDependency();
                instance.Init(elementCreateInfo);
                return instance;
            }
        }
    }
}
