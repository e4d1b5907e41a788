/*
 * Defines the diagram node for the complex-array overload of the Inverse Chebyshev bandstop
 * filter. The constructor only sets Target, and Init adds the ten terminals and lays them out; the
 * XML factory Create runs both in that order. When a saved node loads, AddParsedComponent swaps
 * each default terminal for the parsed one with the same identifier. BuildDfirNode hands the node
 * to its compile-side counterpart, and GetTerminalAliases lazily builds a static map from terminal
 * identifiers to labels.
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
    /// A node that represents a call to the Inverse Chebyshev Bandstop Filter (CDB) function. Contains setup code for connector pane,
    /// serialization and compilation.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevBandstopFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute on Create, so the name written
        /// on save is the one matched on load; renaming it stops previously saved elements from
        /// reaching Create.
        /// </summary>
        internal const string ElementName = "InverseChebyshevBandstopFilterCDBArray";
        /// <summary>
        /// Initializes a new instance of the <see cref="InverseChebyshevBandstopFilterCDBArrayNode"/> class.
        /// </summary>
        public InverseChebyshevBandstopFilterCDBArrayNode()
        {
            Target = QualifiedName.Parse("NI::Analysis::Filtering::Inverse Chebyshev Bandstop Filter (CDB).gvi".NotLocalized());
        }
        #region Value Member Setup 

		//Maps terminal identifiers to terminal labels.
		static private IDictionary<string, string> _terminalAliases;
		#endregion
  
		#region General Persistence Helpers
		/// <summary>
		/// The namespace string here must match the one in the factory attribute below for a saved
		/// node to load back as this type.
		/// </summary>
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevBandstopFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
            {
            // The constructor adds no terminals, so Init must run before the node is returned;
            // otherwise AddParsedComponent would find nothing to replace.
            var node = new InverseChebyshevBandstopFilterCDBArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion
        
        #region Initialization
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first and LayoutMethodCall comes last, so the layout sees
            // all ten terminals.
            base.Init(elementCreateInfo);

            #region Left side terminals

			// Identifiers are a side letter plus an index, and positions follow the side: left
			// terminals at x=0 every 10 units from y=5, right at x=50, top at y=0, bottom at y=50.
			// L0 is the only Required terminal; every other one is Optional.
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0f, 5f));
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

			// The output has the same ComplexDoubleArray1D type as the L0 input.
			var terminal5 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50f, 5f));
			terminal5.Usage = TerminalUsage.Optional;
			AddComponent(terminal5);
			#endregion

			#region Bottom side terminals

			var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
			terminal6.Usage = TerminalUsage.Optional;
			AddComponent(terminal6);

			// L4 and R4 continue the left and right columns at y=45, forming the error in and
			// error out pair.
			var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			terminal7.Usage = TerminalUsage.Optional;
			AddComponent(terminal7);

			var terminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			terminal8.Usage = TerminalUsage.Optional;
			AddComponent(terminal8);

			var terminal9 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f));
			terminal9.Usage = TerminalUsage.Optional;
			AddComponent(terminal9);
			#endregion

			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		#endregion

		#region Remove / Add
		/// <summary>
		/// For a parsed terminal, say one with identifier L3, the L3 terminal made by Init is
		/// removed before the base adds the parsed one, so no two terminals share an identifier.
		/// FirstOrDefault removes at most one match; a parsed terminal with no match is simply
		/// added, and non-terminal components pass straight to the base.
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
		/// Builds the compile-side node of the same class name in the Compilation namespace,
		/// passing this source node, null and the terminal info.
		/// </summary>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterCDBArrayNode(this, null, terminalInfo);
		}
		#endregion IDfirBuilderNodeProvider 

		#endregion
		
		#region Terminal Alias Implementation
		/// <summary>
		/// Built on the first read and kept in a static field, so all instances of this class share
		/// one dictionary. Its ten keys match the identifiers created in Init; renaming a terminal
		/// there needs the same change here.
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
        /// Names the same function as Target, but with single-colon separators and as a plain
        /// string rather than a QualifiedName.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Inverse Chebyshev Bandstop Filter (CDB).gvi".NotLocalized();

        #endregion
    }
}
