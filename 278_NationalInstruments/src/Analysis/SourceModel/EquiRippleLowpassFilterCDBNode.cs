/*
 * Defines the source-model node for the scalar complex-double overload of the equi-ripple lowpass
 * filter, in which one complex sample comes in and one filtered complex value goes out. The
 * construction, loading and compilation path is the same as in the 2D array node. Create
 * constructs the node and then calls Init. Init adds nine terminals and lays out the call.
 * AddParsedComponent lets saved terminals replace defaults with matching identifiers.
 * BuildDfirNode hands off to the compilation node with this class's name. Only the signal types
 * and the target function differ from that variant.
 */
#pragma warning disable 1591 // disable warnings on XML comments not being present
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using Microsoft.Win32;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Environment = System.Environment;
using System;
using System.Linq;
using Convert = System.Convert;
using NationalInstruments.Analysis;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

#region Original LabVIEW SubVI Description

/// <summary>
/// Generated
/// </summary>
/// <param name="signal">the signal</param>
/// <param name="passbandFrequency">the passband frequency</param>
/// <param name="stopbandFrequency">the stopband frequency</param>
/// <param name="numberOfTaps">the number of taps</param>
/// <param name="filteredSignal">the filtered signal</param>
/// <param name="samplingFrequency">the sampling frequency</param>
/// <param name="errorIn">error in</param>
/// <returns>errorOut</returns>

#endregion

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The same overload-group string and export metadata as the other filter nodes here, so this
    /// scalar complex variant is grouped with them.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleLowpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifier of the scalar complex function. It is written with single colons, while the
        /// constructor parses a double-colon form of the same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier =
#region Not Localized
            LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Lowpass Filter (Scalar CDB).gvi");
#endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="EquiRippleLowpassFilterCDBNode"/> class.
        /// </summary>
        public EquiRippleLowpassFilterCDBNode()
        {
            // Target is set during construction, so it is already in place when Create calls Init.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Lowpass Filter (Scalar CDB).gvi"));
        }

        /// <summary>
        /// Specifies the XML element name for this component.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
        /// <summary>
        /// Shared by XmlElementName and the parser attribute on Create, which ties saved elements
        /// with this name to this class. A rename would leave files saved under the old name
        /// without a matching parser.
        /// </summary>
        internal const string ElementName = "EquiRippleLowpassFilterCDB";

        /// <summary>
        /// Method to call deserialize the XML element saved into the .gvi file.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleLowpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs straight after construction, so the default terminals are present before
            // parsed children are added.
            var obj = new EquiRippleLowpassFilterCDBNode();
            obj.Init(elementCreateInfo);
            return obj;
        }

        /// <summary>
        /// Configures the component by adding all the terminals, which don't necessarily have a direct mapping to the current component structure.
        /// This method it is automatically called when the node is placed or when the node is loaded from a source model.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup runs before any terminal is added.
            base.Init(elementCreateInfo);
            

            // The signal input here is a single complex double, where the 2D variant takes a 2D
            // double array. The frequency, tap-count and reset inputs keep the same types and
            // positions.
            NodeTerminal terminalLeftTop0InputSignal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0f, RegularTerminalTopVerticalPosition));
            terminalLeftTop0InputSignal.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop0InputSignal);

            // Left inputs step down by TerminalSpacing from RegularTerminalTopVerticalPosition;
            // passband frequency (L1) is one spacing down, stopband (L2) two and number of taps
            // (L3) three.
            NodeTerminal terminalLeftTop1InputPassbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, TerminalSpacing + RegularTerminalTopVerticalPosition));
            terminalLeftTop1InputPassbandFrequency.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop1InputPassbandFrequency);

            NodeTerminal terminalLeftTop2InputStopbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, TerminalSpacing * 2 + RegularTerminalTopVerticalPosition));
            terminalLeftTop2InputStopbandFrequency.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop2InputStopbandFrequency);

            NodeTerminal terminalLeftTop3InputNumberOfTaps = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, TerminalSpacing * 3 + RegularTerminalTopVerticalPosition));
            terminalLeftTop3InputNumberOfTaps.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop3InputNumberOfTaps);

            // Reset is placed on the top edge at x 15, y 0, away from the left column.
            NodeTerminal terminalTop0InputReset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0));
            terminalTop0InputReset.Usage = TerminalUsage.Required;
            AddComponent(terminalTop0InputReset);

            // The output type matches the complex input, so the filtered value keeps the same
            // element type as the sample fed in.
            NodeTerminal terminalRight0Top0OutputFilteredSignal = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50f, RegularTerminalTopVerticalPosition));
            terminalRight0Top0OutputFilteredSignal.Usage = TerminalUsage.Required;
            AddComponent(terminalRight0Top0OutputFilteredSignal);

            // Sampling frequency sits on the bottom edge at x 15, y 50, opposite reset.
            NodeTerminal terminalBottom0InputSamplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            terminalBottom0InputSamplingFrequency.Usage = TerminalUsage.Required;
            AddComponent(terminalBottom0InputSamplingFrequency);

            // Error in is optional while every other terminal is required, so the node accepts an
            // unwired error input.
            NodeTerminal terminalLeftBottom0InputErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, TerminalSpacing * 4 + RegularTerminalTopVerticalPosition));
            terminalLeftBottom0InputErrorIn.Usage = TerminalUsage.Optional;
            AddComponent(terminalLeftBottom0InputErrorIn);

            // Error out lines up with error in, four spacings below the top row but on the right
            // edge at x 50.
            NodeTerminal terminalRightBottom0OutputErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, TerminalSpacing * 4 + RegularTerminalTopVerticalPosition));
            terminalRightBottom0OutputErrorOut.Usage = TerminalUsage.Required;
            AddComponent(terminalRightBottom0OutputErrorOut);
            // The layout call comes last, after the full set of nine terminals exists.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// This method will be called to add new components over the current set of components. This happens after Init is called by the serialization. 
        /// A good component to add here are NodeTerminals.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // When a parsed terminal has the same identifier as a default one, the default is
            // removed before the base method adds the parsed one. Saved terminal settings
            // therefore win and identifiers stay unique. Other component kinds are passed on
            // unchanged.
            var existingTerminal = component as NodeTerminal;
            if (existingTerminal != null)
            {
                var match = Terminals.FirstOrDefault(t => t.TerminalIdentifier == existingTerminal.TerminalIdentifier);
                if (match != null)
                {
                    RemoveComponent(match);
                }
            }

            base.AddParsedComponent(component);
        }
        
        /// <summary>
        /// Builds the DFIR node.
        /// </summary>
        /// <returns>The node</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node of the same class name in the Restricted LabVIEW
            // Analysis Compilation namespace from this source node and the terminal info, with
            // null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterCDBNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Handling of internal getters
        /// </summary>
        public static IDictionary<String, String> GetTerminalAliases
        { 
            get 
            {
                // The alias map is created lazily on first access and then reused. It maps each of
                // the nine identifiers from Init, for example B0 to sampling frequency.
                if(_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<String, String>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "passband frequency";
                    _terminalAliases["L2"] = "stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Static cache behind GetTerminalAliases, separate from the fields of the other node
        /// classes and null until first read.
        /// </summary>
        private static IDictionary<String, String> _terminalAliases;
	}
	
}
#pragma warning restore 1591 // enable warnings on XML comments not being present
