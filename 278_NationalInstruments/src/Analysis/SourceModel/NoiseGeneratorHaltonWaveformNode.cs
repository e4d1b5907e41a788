#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Diagram node for the Halton sequence that outputs an analog waveform. It adds sample rate
    /// ("B0") and t0 ("B2") inputs to the array node's terminals, eight in all.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorHaltonWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match XmlElementName and the XmlParserFactoryMethod attribute for files to load as
        /// this class.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorHaltonWaveform";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Generation:Halton Sequence (Wfm).gvi";
    
        private static IDictionary<string, string> _terminalAliases;

    
        public NoiseGeneratorHaltonWaveformNode ()
        {
            // Same function as FunctionIdentifier, written with "::" separators.
            this.Target = QualifiedName.Parse("NI::Analysis::Generation::Halton Sequence (Wfm).gvi");
        }

        public override System.Xml.Linq.XName XmlElementName
        {
            get 
            {
                return System.Xml.Linq.XName.Get("NoiseGeneratorHaltonWaveform", "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("NoiseGeneratorHaltonWaveform", "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorHaltonWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NoiseGeneratorHaltonWaveformNode();
            // The default terminals exist before any parsed terminals are merged in.
            element.Init(elementCreateInfo);
            return element;
        }

    
        /// <summary>
        /// Gets the name of the seed terminal of this node.
        /// </summary>
        public const string SeedTerminalName = "seed";
        
        /// <summary>
        /// Gets the name of the reset terminal of this node.
        /// </summary>
        public const string ResetTerminalName = "reset";
        
        /// <summary>
        /// Gets the name of the Halton pattern terminal of this node.
        /// </summary>
        public const string HaltonPatternTerminalName = "Halton pattern";
        
        /// <summary>
        /// Gets the name of the sample rate terminal of this node.
        /// </summary>
        public const string SampleRateTerminalName = "sample rate";
        
        /// <summary>
        /// Gets the name of the samples terminal of this node.
        /// </summary>
        public const string SamplesTerminalName = "samples";
        
        /// <summary>
        /// Gets the name of the error in terminal of this node.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        
        /// <summary>
        /// Gets the name of the error out terminal of this node.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        
        /// <summary>
        /// Gets the name of the t0 terminal of this node.
        /// </summary>
        public const string T0TerminalName = "t0";

        /// <summary>
        /// The bottom inputs sit at x = 15, 25 and 35 (sample rate, samples, t0). The "T0" reset
        /// terminal and the "B2" t0 terminal are different terminals, and the case of each
        /// identifier matters.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // *** L3/seed***
            var l3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f));
            l3.Usage = TerminalUsage.Required;
            this.AddComponent(l3);

            // *** T0/reset***
            var t0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
            t0.Usage = TerminalUsage.Required;
            this.AddComponent(t0);

            // *** R0/Halton pattern***
            var r0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f));
            r0.Usage = TerminalUsage.Required;
            this.AddComponent(r0);

            // *** B0/sample rate***
            var b0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            b0.Usage = TerminalUsage.Required;
            this.AddComponent(b0);

            // *** B1/samples***
            var b1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25f, 50f));
            b1.Usage = TerminalUsage.Required;
            this.AddComponent(b1);
            
            // *** L4/error in***
            var l4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
            l4.Usage = TerminalUsage.Required;
            this.AddComponent(l4);
            
            // *** R4/error out***
            var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
            r4.Usage = TerminalUsage.Required;
            this.AddComponent(r4);

            // *** B2/t0***
            var b2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35f, 50f));
            b2.Usage = TerminalUsage.Required;
            this.AddComponent(b2);

            // Runs after all eight terminals have been added.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed terminal replaces the default terminal with the same identifier, so a loaded
        /// node keeps one terminal per identifier.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var foundTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (foundTerminal != null)
                {
                    base.RemoveComponent(foundTerminal);
                }
            }
            
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is unused, and null is passed as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorHaltonWaveformNode(this, null, terminalInfo);
        }


        /// <summary>
        /// Gets an IDictionary of <see cref="string"/> keys to <see cref="string"/> values containing hard coded terminal identifiers mapped to their standard alias.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // Built lazily. It has eight entries, one for each terminal created in Init.
                    // "T0" maps to reset and "B2" maps to t0.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L3"] = "seed";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "Halton pattern";
                    _terminalAliases["B0"] = "sample rate";
                    _terminalAliases["B1"] = "samples";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "t0";
                }

                return _terminalAliases;
            }
        }
        
    }
}
