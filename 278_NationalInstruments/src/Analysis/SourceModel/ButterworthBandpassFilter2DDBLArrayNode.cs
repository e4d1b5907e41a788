/*
 * Defines the source-model node for the two-dimensional double-array overload of the Butterworth
 * bandpass filter: a sealed BaseAnalysisNode whose Target names the NChan (DBL) .gvi and which
 * exposes nine optional terminals. Create builds the node and calls Init, which adds the default
 * terminals in a fixed order and then lays them out. When a saved element is loaded,
 * AddParsedComponent swaps each default terminal for the parsed one with the same identifier.
 * BuildDfirNode hands the node to the compilation-side class of the same simple name, and
 * GetTerminalAliases maps short terminal identifiers to readable names, built once and cached in a
 * static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PFTypes = NationalInstruments.DataTypes.PFTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

#pragma warning disable 1591
#pragma warning disable 0108

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The other two Butterworth bandpass node classes in this document carry this same overload
    /// key and differ in the data type of the signal terminals.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandpass Filter")]
    // FullName: NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilter2DDBLArrayNode
    public sealed class ButterworthBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        public ButterworthBandpassFilter2DDBLArrayNode()
            : base()
        {
            // Target is parsed from a name with '::' separators, while FunctionIdentifier below
            // writes the same path with single ':' separators, so the two strings are not
            // interchangeable.
            base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Bandpass Filter NChan (DBL).gvi"));
        }

        #endregion

        #region Fields/Constants

        /// <summary>
        /// Both XmlElementName and the parser attribute on Create use this constant, so the name
        /// written on save and the name matched on load stay the same.
        /// </summary>
        internal const string ElementName = "ButterworthBandpassFilter2DDBLArray";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Bandpass Filter NChan (DBL).gvi");

        #endregion

        #region Documentation Properties
        #endregion

        #region Properties

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        #endregion

        #region Methods

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        // MethodName: Create
        // Returns:    NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilter2DDBLArrayNode
        public static ButterworthBandpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor only sets Target and adds no terminals, so Init has to run on the
            // new instance before it is returned.
            ButterworthBandpassFilter2DDBLArrayNode result = new ButterworthBandpassFilter2DDBLArrayNode();
            result.Init(elementCreateInfo);
            return result;
        }

        // MethodName: Init
        // Returns:    Void
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first, and the default terminals are added after it, so
            // that AddParsedComponent can later find them by identifier and replace them.
            base.Init(elementCreateInfo);
            // The identifier prefix gives the side: L terminals run down the left edge at x=0 in
            // steps of 10 from y=5 to y=45, T0 sits at the top (15,0), the R outputs are at x=50
            // and B0 is at the bottom (15,50). Every terminal is marked Optional.
            NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0.0000F, 5.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0000F, 15.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0.0000F, 25.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0000F, 35.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0000F, 45.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0000F, 0.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // R0 has the same two-dimensional double array type as input L0 and shares its row at
            // y=5, just as R4 shares row y=45 with the L4 error input.
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50.0000F, 5.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0000F, 45.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0000F, 50.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // Layout runs once, after all nine terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        // MethodName: AddParsedComponent
        // Returns:    Void
        // Arg1:       NationalInstruments.SourceModel.Element
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Terminals are matched by TerminalIdentifier. For example, a parsed L3 first
                // removes the default L3 from Init, so the node ends up with one L3 and not two.
                // Components that are not terminals go straight to the base class.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                   RemoveComponent(existingTerminal); // no need for an undo record, since this is a
                                                      //   brand new element and we are parsing terminals.
                }
            }
            base.AddParsedComponent(component);
        }
        // MethodName: BuildDfirNode
        // Returns:    NationalInstruments.Dfir.Node
        // Arg1:       NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo
        // Arg2:       NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node receives this source node and the terminal info, and its second
            // constructor argument is passed as null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthBandpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        #endregion

        #region Internal Types


        #endregion

        #region Private Members
        #endregion

        #region Private Types

        #endregion

        #region Private Methods

        #endregion

        #region Terminal Aliases

        // Get alias dictionary <terminalName, terminalAlias>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is filled on the first read, and every later read returns the same
                // instance, so all callers share it.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys are exactly the nine identifiers created in Init, so adding or
                    // renaming a terminal there needs a matching entry here.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Because the field is static, one alias table serves every instance of this class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        #endregion


    }
}
#pragma warning restore 1591
#pragma warning restore 0108
