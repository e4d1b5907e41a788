/*
 * Defines the diagram node for the real-valued array overload of the Inverse Chebyshev bandstop
 * filter. Its constructor sets Target, and Init then adds ten terminals whose signal input and
 * output are one-dimensional double arrays. Create, the XML factory, constructs and initializes
 * the node; while loading, AddParsedComponent replaces each Init terminal with its parsed copy.
 * BuildDfirNode passes the node to the compile-side class, and GetTerminalAliases lazily supplies
 * labels for the terminal identifiers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using SMPoint = NationalInstruments.Core.SMPoint;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{   
    /// <summary>
    /// A node that represents a call to the Inverse Chebyshev Bandstop Filter (DBL) function. Contains setup code for connector pane,
    /// serialization and compilation.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevBandstopFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used by both XmlElementName and the factory attribute on Create; changing it breaks
        /// loading of elements saved under the old name.
        /// </summary>
        internal const string ElementName = "InverseChebyshevBandstopFilterDBLArray";
        /// <summary>
        /// Initializes a new instance of the <see cref="InverseChebyshevBandstopFilterDBLArrayNode"/> class.
        /// </summary>
        public InverseChebyshevBandstopFilterDBLArrayNode()
        {
            Target = QualifiedName.Parse("NI::Analysis::Filtering::Inverse Chebyshev Bandstop Filter (DBL).gvi".NotLocalized());
        }
        #region Value Member Setup 

		//Maps terminal identifiers to terminal labels.
		static private IDictionary<string, string> _terminalAliases;
		#endregion
  
		#region General Persistence Helpers
		/// <summary>
		/// Must use the same namespace string as the factory attribute on Create, or saved nodes
		/// would not map back to this class.
		/// </summary>
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevBandstopFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
            {
            // Init has to follow construction, because the terminals exist only once Init has run.
            var node = new InverseChebyshevBandstopFilterDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion
        
        #region Initialization
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup first, then the terminals, then layout, so LayoutMethodCall works on the
            // full set of ten.
            base.Init(elementCreateInfo);

            #region Left side terminals

			// L0 is the single Required terminal; all others are Optional. Left terminals sit at
			// x=0 on a 10-unit step starting at y=5, so L0..L4 land at y=5, 15, 25, 35 and 45.
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
			terminal0.Usage = TerminalUsage.Required;
			AddComponent(terminal0);

			var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f));
			terminal1.Usage = TerminalUsage.Optional;
			AddComponent(terminal1);

			var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f));
			terminal2.Usage = TerminalUsage.Optional;
			AddComponent(terminal2);

			var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f));
			terminal3.Usage = TerminalUsage.Optional;
			AddComponent(terminal3);
			#endregion

			#region Top side terminals

			var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
			terminal4.Usage = TerminalUsage.Optional;
			AddComponent(terminal4);
			#endregion

			#region Right side terminals

			// The filtered output has the same DoubleArray1D type as the L0 input.
			var terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
			terminal5.Usage = TerminalUsage.Optional;
			AddComponent(terminal5);
			#endregion

			#region Bottom side terminals

			var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
			terminal6.Usage = TerminalUsage.Optional;
			AddComponent(terminal6);

			var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			terminal7.Usage = TerminalUsage.Optional;
			AddComponent(terminal7);

			var terminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			terminal8.Usage = TerminalUsage.Optional;
			AddComponent(terminal8);

			// Bottom terminals sit at y=50, with B0 at x=15 and B2 at x=35; there is no B1.
			var terminal9 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f));
			terminal9.Usage = TerminalUsage.Optional;
			AddComponent(terminal9);
			#endregion

			// Runs once, after all terminals are added, with the Initialization reason.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		#endregion

		#region Remove / Add
		/// <summary>
		/// For each parsed NodeTerminal, the first existing terminal with the same identifier is
		/// removed before the base adds the parsed one, so an identifier such as R0 appears once.
		/// With no match the parsed terminal is added as is, and any other component goes directly
		/// to the base.
		/// </summary>
		protected override void AddParsedComponent(Element component)
        {
			#region Replace default terminal with parsed terminal

			// A parsed terminal replaces the terminal with the same identifier that was created during initialization

			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				var terminalToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminalToRemove != null)
				{
					RemoveComponent(terminalToRemove);
				}
			}
			#endregion
			base.AddParsedComponent(component);
		}
		#endregion

		#region Compiler Hooks

		#region IDfirBuilderNodeProvider Implementation
		/// <summary>
		/// Returns a new compile-side node of the same name in the Compilation namespace, built
		/// from this node, null and the terminal info.
		/// </summary>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterDBLArrayNode(this, null, terminalInfo);
		}
		#endregion IDfirBuilderNodeProvider 

		#endregion
		
		#region Terminal Alias Implementation
		/// <summary>
		/// The first read fills a static dictionary and later reads return that same instance,
		/// shared by every node of this class. Its ten keys must stay in step with the identifiers
		/// created in Init.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "low cutoff frequency";
					_terminalAliases["L2"] = "high cutoff frequency";
					_terminalAliases["L3"] = "order";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["B0"] = "sampling frequency";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "stopband attenuation";
				}
				return _terminalAliases;
			}
		}

        #endregion

        #region Target URI

        /// <summary>
        /// Same function as Target, written with single colons instead of double colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Inverse Chebyshev Bandstop Filter (DBL).gvi".NotLocalized();

        #endregion
    }
}
