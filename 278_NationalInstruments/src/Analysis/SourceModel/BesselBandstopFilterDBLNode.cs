using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

using NationalInstruments.DataTypes;

using NI = NationalInstruments;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a Bessel Bandstop Filter (Scalar DBL) block diagram node.
    /// </summary>
	[NI.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Bessel Bandstop Filter")]
    [PartMetadata("ExportIdentifier",
        "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselBandstopFilterDBLNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandstop Filter (Scalar DBL).gvi");
        internal const string ElementName = "BesselBandstopFilterDBL";
        static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Instantiates a new <see cref="BesselBandstopFilterDBLNode"/>.
        /// </summary>
        public BesselBandstopFilterDBLNode()
            : base()
        {
            // Points the node at the real scalar overload; the element name and the parser factory
            // attribute use the matching name without a namespace path.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandstop Filter (Scalar DBL).gvi"));
        }

        /// <inheritdoc />
        public override global::System.Xml.Linq.XName XmlElementName
        {
            // Uses the same namespace as the XmlParserFactoryMethod attribute; if either the name
            // or the namespace is changed on one side only, saved diagrams no longer load as this
            // node.
            get { return XName.Get(BesselBandstopFilterDBLNode.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="BesselBandstopFilterDBLNode"/> using the specified
        /// create info value.
        /// </summary>
        /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides information about
        /// how the node's attributes and child elements should be created.</param>
        /// <returns>The new instance of the <see cref="BesselBandstopFilterDBLNode"/>.</returns>
        [XmlParserFactoryMethod("BesselBandstopFilterDBL", "http://www.ni.com/LabVIEW.VI")]
        public static BesselBandstopFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BesselBandstopFilterDBLNode();
            // Init creates every default terminal before any parsed children are added;
            // AddParsedComponent depends on this order to drop duplicates.
            node.Init(elementCreateInfo);
            return node;
        }

        #region NationalInstruments.SourceModel.ConnectableObject Overrides

        /// <summary>
        /// Initializes the BlockDiagramComponent. This method allows hooking into the initialization process. Add any code you 
        /// want to execute when the element is created and when it is parsed from textual source to this method.
        /// </summary>
        /// <param name="elementCreateInfo">Information about how the element should be initalized.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

			// The signal input and the filtered output are both Double here; only the signal input
			// is marked Required.
			var l0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
			l0.Usage = TerminalUsage.Required;
			this.AddComponent(l0);
			var l1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			l1.Usage = TerminalUsage.Optional;
			this.AddComponent(l1);
			var l2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			l2.Usage = TerminalUsage.Optional;
			this.AddComponent(l2);
			var l3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
			l3.Usage = TerminalUsage.Optional;
			this.AddComponent(l3);
			var l4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			l4.Usage = TerminalUsage.Optional;
			this.AddComponent(l4);
			var t0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			t0.Usage = TerminalUsage.Optional;
			this.AddComponent(t0);
			var r0 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
			r0.Usage = TerminalUsage.Optional;
			this.AddComponent(r0);
			// The order in which terminals are added differs between variants; their positions
			// come only from the SMPoint values.
			var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			r4.Usage = TerminalUsage.Optional;
			this.AddComponent(r4);
			var b0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			b0.Usage = TerminalUsage.Optional;
			this.AddComponent(b0);
		
		

            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds a component to the node ignoring duplicate parsed terminals
        /// </summary>
        protected override void AddParsedComponent (Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Identifier equality alone decides the replacement; a parsed terminal replaces
                // the default one even if its type differs from the one created in Init.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    this.RemoveComponent(existingTerminal);
                }
            }
            // Components that are not terminals pass straight through to the base class without
            // any duplicate check.
            base.AddParsedComponent (component);
        }

		/// <inheritdoc/>
		public NI.Dfir.Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Builds the compiler node for this overload from this source node and the terminal
			// info; helper is not used.
			return new NI.Restricted.LabVIEW.Analysis.Compilation.BesselBandstopFilterDBLNode (this, null, terminalInfo);
		}
				
        #endregion
        
        /// <summary>
        /// Gets a mapping for the terminal aliases to the aliases the GGIS uses.
        /// </summary>
        /// <value>A mapping for the terminal aliases to the aliases the GGIS uses.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once per type and cached in the static field; callers share the returned
                // dictionary, so any change they make to it affects every later read.
                if (BesselBandstopFilterDBLNode._terminalAliases == null)
                {
                    BesselBandstopFilterDBLNode._terminalAliases = new Dictionary<string, string>();
					// Every identifier created in Init has an entry here, so each terminal can be
					// given its display name.
					BesselBandstopFilterDBLNode._terminalAliases["L0"] = "signal";
		            BesselBandstopFilterDBLNode._terminalAliases["L1"] = "low cutoff frequency";
		            BesselBandstopFilterDBLNode._terminalAliases["L2"] = "high cutoff frequency";
		            BesselBandstopFilterDBLNode._terminalAliases["L3"] = "order";
		            BesselBandstopFilterDBLNode._terminalAliases["L4"] = "error in";
		            BesselBandstopFilterDBLNode._terminalAliases["T0"] = "reset";
		            BesselBandstopFilterDBLNode._terminalAliases["R0"] = "filtered signal";
		            BesselBandstopFilterDBLNode._terminalAliases["R4"] = "error out";
		            BesselBandstopFilterDBLNode._terminalAliases["B0"] = "sampling frequency";
                }
                return BesselBandstopFilterDBLNode._terminalAliases;
            }
        }
    }
}
