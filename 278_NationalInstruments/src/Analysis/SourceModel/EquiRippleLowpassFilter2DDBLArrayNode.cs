/*
 * Defines the source-model node for the equi-ripple lowpass filter overload whose signal input and
 * filtered output are 2D arrays of doubles. The constructor sets the call target. Init is run by
 * Create when a node is loaded, and also when one is placed. It adds nine terminals at fixed
 * positions and then lays out the call. Saved terminals parsed afterwards go through
 * AddParsedComponent, which drops the Init-created terminal with the same identifier so the saved
 * one takes its place. BuildDfirNode passes this node and the terminal info to the compilation
 * node of the same class name, and GetTerminalAliases maps terminal identifiers to display names.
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
    /// The overload-group string and export metadata are the same on every filter node in this
    /// document, which groups this 2D array variant with the scalar complex and waveform variants.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifier of the implementing function, kept in a Not Localized region and wrapped by
        /// NotLocalized. It is written with single colons, unlike the double-colon path the
        /// constructor parses into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier =
#region Not Localized
            LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Lowpass Filter NChan (DBL).gvi");
#endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="EquiRippleLowpassFilter2DDBLArrayNode"/> class.
        /// </summary>
        public EquiRippleLowpassFilter2DDBLArrayNode()
        {
            // Each instance sets Target here, before Init runs, because Create constructs the
            // object first and initializes it second.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Lowpass Filter NChan (DBL).gvi"));
        }

        /// <summary>
        /// Specifies the XML element name for this component.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
        /// <summary>
        /// Used by both XmlElementName and the parser attribute on Create, so a node saved under
        /// this name is read back through Create. Renaming it would stop files saved under the old
        /// name from matching.
        /// </summary>
        internal const string ElementName = "EquiRippleLowpassFilter2DDBLArray";

        /// <summary>
        /// Method to call deserialize the XML element saved into the .gvi file.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleLowpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs right after construction, so the default terminals exist before any saved
            // children reach AddParsedComponent.
            var obj = new EquiRippleLowpassFilter2DDBLArrayNode();
            obj.Init(elementCreateInfo);
            return obj;
        }

        /// <summary>
        /// Configures the component by adding all the terminals, which don't necessarily have a direct mapping to the current component structure.
        /// This method it is automatically called when the node is placed or when the node is loaded from a source model.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first, before any terminal is added.
            base.Init(elementCreateInfo);
            

            // Left-side inputs stack downward from RegularTerminalTopVerticalPosition in steps of
            // TerminalSpacing: L0 at offset 0, L1 at 1, L2 at 2, L3 at 3 and error in (L4) at 4.
            // Identifiers must stay unique because AddParsedComponent and GetTerminalAliases both
            // match on them.
            NodeTerminal terminalLeftTop0InputSignal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, RegularTerminalTopVerticalPosition));
            terminalLeftTop0InputSignal.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop0InputSignal);

            NodeTerminal terminalLeftTop1InputPassbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, TerminalSpacing + RegularTerminalTopVerticalPosition));
            terminalLeftTop1InputPassbandFrequency.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop1InputPassbandFrequency);

            NodeTerminal terminalLeftTop2InputStopbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, TerminalSpacing * 2 + RegularTerminalTopVerticalPosition));
            terminalLeftTop2InputStopbandFrequency.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop2InputStopbandFrequency);

            NodeTerminal terminalLeftTop3InputNumberOfTaps = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, TerminalSpacing * 3 + RegularTerminalTopVerticalPosition));
            terminalLeftTop3InputNumberOfTaps.Usage = TerminalUsage.Required;
            AddComponent(terminalLeftTop3InputNumberOfTaps);

            // Reset is on the top edge at x 15 and sampling frequency is on the bottom edge at x
            // 15, y 50; outputs are on the right edge at x 50.
            NodeTerminal terminalTop0InputReset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0));
            terminalTop0InputReset.Usage = TerminalUsage.Required;
            AddComponent(terminalTop0InputReset);

            // The filtered output has the same 2D double array type as L0 and sits in the same top
            // row on the opposite side.
            NodeTerminal terminalRight0Top0OutputFilteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50f, RegularTerminalTopVerticalPosition));
            terminalRight0Top0OutputFilteredSignal.Usage = TerminalUsage.Required;
            AddComponent(terminalRight0Top0OutputFilteredSignal);

            NodeTerminal terminalBottom0InputSamplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            terminalBottom0InputSamplingFrequency.Usage = TerminalUsage.Required;
            AddComponent(terminalBottom0InputSamplingFrequency);

            // Error in is the only optional terminal; every other one, error out included, is
            // required.
            NodeTerminal terminalLeftBottom0InputErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, TerminalSpacing * 4 + RegularTerminalTopVerticalPosition));
            terminalLeftBottom0InputErrorIn.Usage = TerminalUsage.Optional;
            AddComponent(terminalLeftBottom0InputErrorIn);

            // Error out mirrors error in on the right edge, four spacings below the top row.
            NodeTerminal terminalRightBottom0OutputErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, TerminalSpacing * 4 + RegularTerminalTopVerticalPosition));
            terminalRightBottom0OutputErrorOut.Usage = TerminalUsage.Required;
            AddComponent(terminalRightBottom0OutputErrorOut);
            // Layout is requested only after all nine terminals have been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// This method will be called to add new components over the current set of components. This happens after Init is called by the serialization. 
        /// A good component to add here are NodeTerminals.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed terminal whose identifier matches one created in Init replaces it. The Init
            // copy is removed first, so the node does not end up with two L3 terminals, for
            // example. Non-terminal components, and terminals with identifiers not yet present, go
            // straight to the base method.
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
            // Creates the compilation-side node of the same name from the Restricted LabVIEW
            // Analysis Compilation namespace. It passes this source node, null as the second
            // argument and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Handling of internal getters
        /// </summary>
        public static IDictionary<String, String> GetTerminalAliases
        { 
            get 
            {
                // The dictionary is built on the first read and cached in the static field, so
                // every instance and every later read get the same object. It covers all nine
                // identifiers created in Init.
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
        /// Backing store for GetTerminalAliases, shared by all instances of this class and null
        /// until the first read.
        /// </summary>
        private static IDictionary<String, String> _terminalAliases;
	}
	
}
#pragma warning restore 1591 // enable warnings on XML comments not being present
