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
    /// Represents a Bessel Bandstop Filter (CDB) block diagram node.
    /// </summary>
	[NI.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Bessel Bandstop Filter")]
    [PartMetadata("ExportIdentifier",
        "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselBandstopFilterCDBArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifies the same function as the Target path set in the constructor, but uses
        /// single-colon separators rather than the double colons passed to QualifiedName.Parse.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandstop Filter (CDB).gvi");
        internal const string ElementName = "BesselBandstopFilterCDBArray";
        /// <summary>
        /// Filled lazily on the first read of GetTerminalAliases and then shared by every instance
        /// of this node type.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Instantiates a new <see cref="BesselBandstopFilterCDBArrayNode"/>.
        /// </summary>
        public BesselBandstopFilterCDBArrayNode()
            : base()
        {
            // Points the node at the complex array overload of the filter; the scalar variants
            // differ only in this path and in the signal terminal types.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandstop Filter (CDB).gvi"));
        }

        /// <inheritdoc />
        public override global::System.Xml.Linq.XName XmlElementName
        {
            // Must match the XmlParserFactoryMethod attribute on Create, so that an element saved
            // under this name is parsed back through that factory.
            get { return XName.Get(BesselBandstopFilterCDBArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="BesselBandstopFilterCDBArrayNode"/> using the specified
        /// create info value.
        /// </summary>
        /// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> that provides information about
        /// how the node's attributes and child elements should be created.</param>
        /// <returns>The new instance of the <see cref="BesselBandstopFilterCDBArrayNode"/>.</returns>
        [XmlParserFactoryMethod("BesselBandstopFilterCDBArray", "http://www.ni.com/LabVIEW.VI")]
        public static BesselBandstopFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BesselBandstopFilterCDBArrayNode();
            // Init adds the full terminal set even when the node is being parsed, so terminals
            // read from XML later arrive as duplicates and are resolved in AddParsedComponent.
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

			// Only the signal input is marked Required; every other terminal keeps the
			// default usage. The signal and the filtered output are both one-dimensional complex
			// double arrays.
			var l0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0, 5));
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
			// Reset sits on the top edge and sampling frequency on the bottom edge, so they take x
			// offset 15 rather than the left edge at x 0.
			var t0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			t0.Usage = TerminalUsage.Optional;
			this.AddComponent(t0);
			// Outputs sit on the right edge at x 50, level with their matching inputs: R0 with L0
			// at y 5, and R4 with L4 at y 45.
			var r0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50, 5));
			r0.Usage = TerminalUsage.Optional;
			this.AddComponent(r0);
			var b0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			b0.Usage = TerminalUsage.Optional;
			this.AddComponent(b0);
			var l4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			l4.Usage = TerminalUsage.Optional;
			this.AddComponent(l4);
			var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			r4.Usage = TerminalUsage.Optional;
			this.AddComponent(r4);
		
		

            // Runs after all the terminals have been added, so the layout is computed from the
            // complete terminal set.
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
                // Terminals are matched by TerminalIdentifier alone, so a parsed terminal with the
                // same identifier replaces the default one created in Init, whatever its type or
                // position.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Removing the existing terminal before the base add ensures the node ends up
                    // with a single terminal per identifier.
                    this.RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent (component);
        }

		/// <inheritdoc/>
		public NI.Dfir.Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Passes null as the second argument and does not use helper.
			return new NI.Restricted.LabVIEW.Analysis.Compilation.BesselBandstopFilterCDBArrayNode (this, null, terminalInfo);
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
                // This check-then-fill is not locked, so two threads reading at the same moment
                // could each build a dictionary; each one ends up with the same entries.
                if (BesselBandstopFilterCDBArrayNode._terminalAliases == null)
                {
                    BesselBandstopFilterCDBArrayNode._terminalAliases = new Dictionary<string, string>();
					// Keys must be the terminal identifiers passed to NodeTerminal in Init; an
					// identifier without an entry here has no alias.
					BesselBandstopFilterCDBArrayNode._terminalAliases["L0"] = "signal";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["L1"] = "low cutoff frequency";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["L2"] = "high cutoff frequency";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["L3"] = "order";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["T0"] = "reset";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["R0"] = "filtered signal";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["B0"] = "sampling frequency";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["L4"] = "error in";
		            BesselBandstopFilterCDBArrayNode._terminalAliases["R4"] = "error out";
                }
                return BesselBandstopFilterCDBArrayNode._terminalAliases;
            }
        }
    }
}
