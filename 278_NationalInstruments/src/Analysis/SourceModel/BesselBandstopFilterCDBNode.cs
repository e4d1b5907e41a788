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
    /// Represents a Bessel Bandstop Filter (Scalar CDB) block diagram node.
    /// </summary>
	[NI.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Bessel Bandstop Filter")]
    [PartMetadata("ExportIdentifier",
        "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselBandstopFilterCDBNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandstop Filter (Scalar CDB).gvi");
        internal const string ElementName = "BesselBandstopFilterCDB";
        static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Instantiates a new <see cref="BesselBandstopFilterCDBNode"/>.
        /// </summary>
        public BesselBandstopFilterCDBNode()
            : base()
        {
            // Points the node at the complex scalar overload; all three variants share one
            // ExportOverloadInformation group and differ by Target.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandstop Filter (Scalar CDB).gvi"));
        }

        /// <inheritdoc />
        public override global::System.Xml.Linq.XName XmlElementName
        {
            // The element name with this namespace is the key a saved diagram uses to choose this
            // node class when it is loaded.
            get { return XName.Get(BesselBandstopFilterCDBNode.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="BesselBandstopFilterCDBNode"/> using the specified
        /// create info value.
        /// </summary>
        /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides information about
        /// how the node's attributes and child elements should be created.</param>
        /// <returns>The new instance of the <see cref="BesselBandstopFilterCDBNode"/>.</returns>
        [XmlParserFactoryMethod("BesselBandstopFilterCDB", "http://www.ni.com/LabVIEW.VI")]
        public static BesselBandstopFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BesselBandstopFilterCDBNode();
            // Calls Init directly, since the constructor does not create any terminals.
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

			// The signal input and the filtered output are both ComplexDouble here; the cutoff,
			// order, reset, sampling frequency and error terminals are the same as in the other
			// variants.
			var l0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0, 5));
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
			var r0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50, 5));
			r0.Usage = TerminalUsage.Optional;
			this.AddComponent(r0);
			var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			r4.Usage = TerminalUsage.Optional;
			this.AddComponent(r4);
			var b0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			b0.Usage = TerminalUsage.Optional;
			this.AddComponent(b0);
		
		

            // Runs last so that the layout takes in every terminal added above.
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
                // When a saved diagram holds a terminal with an identifier already created in
                // Init, the saved one is kept and the default one is dropped.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    this.RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent (component);
        }

		/// <inheritdoc/>
		public NI.Dfir.Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Returns a new compiler node each time it is called.
			return new NI.Restricted.LabVIEW.Analysis.Compilation.BesselBandstopFilterCDBNode (this, null, terminalInfo);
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
                // Lazy, unsynchronized initialization; a concurrent first read may build a second
                // dictionary with the same contents.
                if (BesselBandstopFilterCDBNode._terminalAliases == null)
                {
                    BesselBandstopFilterCDBNode._terminalAliases = new Dictionary<string, string>();
					// The aliases give each terminal identifier its display name; these names are
					// the same in all three variants.
					BesselBandstopFilterCDBNode._terminalAliases["L0"] = "signal";
		            BesselBandstopFilterCDBNode._terminalAliases["L1"] = "low cutoff frequency";
		            BesselBandstopFilterCDBNode._terminalAliases["L2"] = "high cutoff frequency";
		            BesselBandstopFilterCDBNode._terminalAliases["L3"] = "order";
		            BesselBandstopFilterCDBNode._terminalAliases["L4"] = "error in";
		            BesselBandstopFilterCDBNode._terminalAliases["T0"] = "reset";
		            BesselBandstopFilterCDBNode._terminalAliases["R0"] = "filtered signal";
		            BesselBandstopFilterCDBNode._terminalAliases["R4"] = "error out";
		            BesselBandstopFilterCDBNode._terminalAliases["B0"] = "sampling frequency";
                }
                return BesselBandstopFilterCDBNode._terminalAliases;
            }
        }
    }
}
