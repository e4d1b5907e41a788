using System;
using System.Collections.Concurrent;
using System.Linq;
using NationalInstruments.DataTypes;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.VI.SourceModel;
using System.Xml.Linq;

using NationalInstruments.Design;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The main scripting node for fpga DSP
    /// </summary>
    public class FpgaDspIntegrationNode : MocCommonMethodCall, IMethodCallTargetValidity
    {
        /// <summary>
        /// Element information used when serializing the element.
        /// </summary>
        private const string ElementName = "FpgaDspIntegrationNode";

        #region Creator

        /// <summary>
        /// This method is used during parsing of the xml, when the parser encounters an element,
        /// this method will be called to create the VI element instance.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>Parsed FpgaDspIntegrationNode element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static FpgaDspIntegrationNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new FpgaDspIntegrationNode();
            // Parsed create information is applied only after the protected constructor has run.
            element.Initialize(elementCreateInfo);

            return element;
        }

        /// <summary>
        /// Creates a new <see cref="FpgaDspIntegrationNode"/> instance.
        /// </summary>
        protected FpgaDspIntegrationNode()
            : base()
        {
        }

        #endregion

        #region Element

        /// <summary>
        /// The <see cref="XName"/> this element is serialized as in XML.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the name and namespace passed to XmlParserFactoryMethod on Create, or the
            // parser cannot map saved XML back to this type.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The GUID of the nodes entity (thing) in LabVIEW FPGA.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Class specific element kind
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // Returning null here lets callers tell an element without a serialized name apart
                // from one with a domain-qualified kind.
                if (null == this.XmlElementName)
                {
                    // this happens for testing or other legal instances where the sourceModel isn't
                    // created from the SourceModelFactory.
                    return null;
                }

                // Produces a kind of the form domain, colon, element name, for example
                // "SomeDomain:FpgaDspIntegrationNode" when DomainName is "SomeDomain".
                return DomainName + ":" + ElementName;
            }
        }

        /// <summary>
        /// Create documentation for the terminal.
        /// </summary>
        /// <param name="terminal">the terminal for which to create documentation.</param>
        /// <returns>the terminal documentation</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation()
            {
                Name = terminal.Description,
                InstanceName = terminal.TerminalIdentifier,
                Description = GetTerminalDescription(terminal),
            };
        }

        /// <summary>
        /// Create a terminal layout object for this method call. This
        /// method is overriden by clients to create a client specific
        /// terminal layout object.
        /// </summary>
        /// <returns>the client specific terminal layout object</returns>
        protected override MethodCallTerminalLayout CreateTerminalLayout()
        {
            // The layout is built against the currently selected target, so a different target can
            // give a different terminal layout.
            return new DspIntegrationNodeTerminalLayout(this, this.SelectedMethodCallTarget);
        }

        /// <summary>
        /// Gets the dsp method call service
        /// </summary>
        public virtual IFpgaDspIntegrationNodeTarget DspMethodCallService
        {
            // Null whenever no target is selected or the selected one does not implement
            // IFpgaDspIntegrationNodeTarget; callers must check.
            get { return this.SelectedMethodCallTarget as IFpgaDspIntegrationNodeTarget; }
        }

        #region Dependency Tracking

        /// <summary>
        /// This method is called to create a dependency to this method call.
        /// </summary>
        /// <returns>
        /// A valid <see cref="Dependency"/> that is derived from <see cref="MethodCallDependency"/>
        /// </returns>
        protected override Dependency CreateDependency()
        {
            var result = new FpgaDspIntegrationNodeDependency(this);
            // Asserts that this override's dependency type agrees with
            // IsDerivedFromDependencyOfBase below; the two must be changed together.
            Core.Log.Assert(498196555, base.IsDerivedFromDependencyOfBase(result), "FpgaDspIntegrationNodeDependency is not derived from dependency used by first ancestor that uses derived dependency");
            return result;
        }

        /// <summary>
        /// Determines if the given dependency is derived from the dependency created by the
        /// first ancestor that created a derived dependency.
        /// </summary>
        /// <param name="dependency">The dependency to test.</param>
        /// <returns><see langword="true"/> if <paramref name="dependency"/> is derived from the dependency of the base
        /// otherwise, <see langword="false"/>.
        /// </returns>
        protected override bool IsDerivedFromDependencyOfBase(Dependency dependency)
        {
            // Must accept exactly the type created in CreateDependency so the assertion there
            // holds.
            return dependency is FpgaDspIntegrationNodeDependency;
        }

        /// <summary>
        /// Fpga dsp dependency for FpgaDspIntegrationNode
        /// </summary>
        private class FpgaDspIntegrationNodeDependency : MethodCallDependency
        {
            internal FpgaDspIntegrationNodeDependency(FpgaDspIntegrationNode fpgaDspIntegrationNode)
                : base(fpgaDspIntegrationNode)
            {
            }

            protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
            {
                // Yields null when the target exposes no IFpgaDspIntegrationNodeTarget service;
                // only the first matching service is used.
                return target.QueryService<IFpgaDspIntegrationNodeTarget>().FirstOrDefault();
            }

            /// <inheritdoc/>
            public override CachedDependency CreateCachedDependency()
            {
                // A new cached dependency is built with ForNew create info each call, then carries
                // over the target name and this element's identifier.
                var cachedDependency = FpgaToDspCachedDependency.CreateCachedDspDependency(ElementCreateInfo.ForNew);
                cachedDependency.TargetName = TargetName;
                cachedDependency.AddSourceIdentifier(((Content)Element).Identifier);
                return cachedDependency;
            }
        }

        /// <summary>
        /// The cached dependency of an FPGA DSP integration node, persisted under its own element name (from the other
        /// version's class, which this assembly's MEF cache names).
        /// </summary>
        private class FpgaToDspCachedDependency : CachedMethodCallDependencyBase<IFpgaDspIntegrationNodeTarget>
        {
            private const string PersistedName = "FpgaToDspCachedDependency";

            /// <summary>
            /// Gets the xml element name for the <see cref="FpgaToDspCachedDependency"/>.
            /// </summary>
            public override XName XmlElementName => XName.Get(PersistedName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

            /// <summary>
            /// Create the FpgaToDspCachedDependency.
            /// </summary>
            /// <param name="elementCreateInfo">Element creation info</param>
            /// <returns>A <see cref="FpgaToDspCachedDependency"/> instance</returns>
            [XmlParserFactoryMethod(PersistedName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
            public static FpgaToDspCachedDependency CreateCachedDspDependency(IElementCreateInfo elementCreateInfo)
            {
                var fpgaToDspCachedDependency = new FpgaToDspCachedDependency();
                fpgaToDspCachedDependency.Init(elementCreateInfo);
                return fpgaToDspCachedDependency;
            }
        }

        #endregion

        #region Documentation

        /// <summary>
        /// Create documentation for this element.
        /// </summary>
        /// <returns>A documentation object</returns>
        protected override IDocumentation CreateDocumentation()
        {
            return new FpgaDspIntegrationNodeDocumentation(this);
        }

        /// <summary>
        /// The documentation of this element (text to be displayed).
        /// </summary>
        private class FpgaDspIntegrationNodeDocumentation : IDocumentation
        {
            private readonly FpgaDspIntegrationNode _node;

            public FpgaDspIntegrationNodeDocumentation(FpgaDspIntegrationNode node)
            {
                _node = node;
            }

            /// <summary>
            /// Gets the name of the element.
            /// </summary>
            public string Name
            {
                get
                {
                    // The displayed name is built from the last part of the target name, prefixed
                    // with "Start"; Description and InstanceName reuse it, so all three always
                    // match.
                    return "Start " + _node.Target.Last;
                }
            }

            /// <summary>
            /// Gets the description of the element.
            /// </summary>
            public string Description
            {
                get
                {
                    return Name;
                }
            }

            /// <summary>
            /// Gets the instance name of the element.
            /// </summary>
            public string InstanceName
            {
                get
                {
                    return Name;
                }
            }
        }

        #endregion

        /// <summary>
        /// specifies if the method call target is valid for FPGA Node usage.
        /// </summary>
        public bool IsValidOnThisTarget
        {
            // Always false for this node, whatever target is selected.
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Exposes Guid as a dynamic property with string serialization and an empty-string
        /// default, so the value is saved and restored with the element.
        /// </summary>
        public static readonly PropertySymbol GuidProperty = ExposeStaticProperty<FpgaDspIntegrationNode>(
            "Guid", o => o.Guid, (o, v) => o.Guid = (string)v, PropertySerializers.StringSerializer,
            string.Empty);
    }
}
