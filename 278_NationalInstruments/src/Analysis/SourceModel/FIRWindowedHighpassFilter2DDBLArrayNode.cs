using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Lets you configure the compiler for ProductType:AnalysisSourceModel itemType:MethodCall.
	/// </summary>
	[ExportOverloadInformation(@"NI:Analysis:Signal Processing:FIR Windowed Highpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")] 
	public sealed class FIRWindowedHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
        /// <summary>
        /// The element name is what the XML parser factory below matches on, so renaming it stops
        /// saved files containing this node from loading.
        /// </summary>
        internal const string ElementName = @"FIRWindowedHighpassFilter2DDBLArray";

        /// <summary>
        /// Create constructor
        /// </summary>
        public FIRWindowedHighpassFilter2DDBLArrayNode() : base()
		{
            // The target uses double-colon separators while FunctionIdentifier uses single colons;
            // keep both pointing at the same implementation when either changes.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Highpass Filter NChan (DBL).gvi"));
		}

        /// <summary>
        /// This is the XML name of the overload's inner element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// This method is the create function for reading overloads from the serialized form.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The <see cref="IElementCreateInfo"/> for creating <see cref="FIRWindowedHighpassFilter2DDBLArrayNode"/> instances.
        /// </param>
        /// <returns>
        /// A new <see cref="FIRWindowedHighpassFilter2DDBLArrayNode"/> initialized from the input obtained in the callback.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
		public static FIRWindowedHighpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
            // The parameterless constructor sets Target before Init runs, so parsed instances get
            // the same target as newly created ones.
            var newInstance = new FIRWindowedHighpassFilter2DDBLArrayNode();
			newInstance.Init(elementCreateInfo);
			return newInstance;
		}

        /// <summary>
        /// Override Init to provide default initialization.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create this element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Terminal identifiers such as L0 are matched against parsed terminals and alias keys,
			// so they must stay unique on the node and match GetTerminalAliases.
			var terminalL0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, @"L0", new SMPoint(0f, 5f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalL0);
			// Positions place left-side inputs at x 0 and outputs at x 50, with y stepping by 10;
			// y 25 on the left is left unused.
			var terminalL1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0f, 15f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalL1);
			var terminalL3 = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0f, 35f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalL3);
			var terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0f, 45f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalL4);
			// T terminals sit along the top edge at y 0, spaced 10 apart from x 15.
			var terminalT0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15f, 0f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalT0);
			var terminalT1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, @"T1", new SMPoint(25f, 0f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalT1);
			var terminalT2 = new NodeTerminal(Direction.Input, PFTypes.Double, @"T2", new SMPoint(35f, 0f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalT2);
			var terminalR0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, @"R0", new SMPoint(50f, 5f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalR0);
			var terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50f, 45f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalR4);
			// This is the only variant with a bottom terminal at y 50, the sampling frequency,
			// because a plain array carries no timing of its own.
			var terminalB0 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15f, 50f)) {Usage = TerminalUsage.Optional};
			AddComponent(terminalB0);
			// Layout is recomputed only after every terminal has been added, so it sees the full
			// set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// Overridden AddParsedComponent
		/// </summary>
		/// <param name="component">The parsed component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Init has already added default terminals, so a saved terminal with the same
            // identifier replaces the default instead of duplicating it; components that are not
            // terminals pass straight through.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider Implementation

        /// <summary>
        /// Builds an implementation node for this source model node.
        /// </summary>
        /// <param name="terminalInfo">The plug-in node terminal information.</param>
        /// <param name="helper">
        /// The <see cref="IPluginNodeDfirBuilderHelper"/> that can be used to help create the subgraph.
        /// </param>
        /// <returns>
        /// A <see cref="Node"/> that represents the implementation of this specification node.
        /// </returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used here, and null is passed as the second constructor
            // argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedHighpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Returns the aliases for terminals on this node
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
           get
           {
                // The aliases are built lazily on first access and cached in a static field shared
                // by every instance; the check is not synchronized, so concurrent first reads may
                // each build a dictionary.
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();
                    // Every identifier created in Init needs an entry here, or that terminal has
                    // no readable name.
                    aliases["L0"] = "signal";
                    aliases["L1"] = "cutoff frequency";
                    aliases["L3"] = "number of taps";
                    aliases["L4"] = "error in";
                    aliases["T0"] = "reset";
                    aliases["T1"] = "window type";
                    aliases["T2"] = "window parameter";
                    aliases["R0"] = "filtered signal";
                    aliases["R4"] = "error out";
                    aliases["B0"] = "sampling frequency";
                    _terminalAliases = aliases;
                }
                return _terminalAliases;
            }
        }

        #endregion IDfirBuilderNodeProvider Implementation

 		private static IDictionary<string, string> _terminalAliases;

        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:FIR Windowed Highpass Filter NChan (DBL).gvi");
	}
}
