/*
 * Describes a Halton Sequence analysis node whose output is a one-dimensional array of doubles,
 * both as an element that is written to and read from XML and as the source for compiling. Reading
 * goes through Create, which runs the constructor to set Target and then Init to add six required
 * terminals and lay them out. Parsed child terminals then arrive at AddParsedComponent, which
 * removes the Init-made terminal with the same identifier first, so each identifier is held once.
 * BuildDfirNode wraps the node in its compilation counterpart, and GetTerminalAliases maps the
 * short identifiers used in Init to the readable names in the public constants.
 */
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
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorHaltonArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Same text as the element name returned by XmlElementName and given to the parser
        /// attribute on Create; these three must change together.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorHaltonArray";
        /// <summary>
        /// Names the same function as Target in the constructor, written with single colons instead
        /// of double ones.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Generation:Halton Sequence.gvi";
    
        /// <summary>
        /// Shared by every instance of this node and left null until GetTerminalAliases is first
        /// read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

    
        public NoiseGeneratorHaltonArrayNode ()
        {
            // Set in the constructor so every instance, including one made by Create, has its
            // target function before Init runs.
            this.Target = QualifiedName.Parse("NI::Analysis::Generation::Halton Sequence.gvi");
        }

        public override System.Xml.Linq.XName XmlElementName
        {
            get 
            {
                // Name and namespace must stay identical to the pair on the XmlParserFactoryMethod
                // attribute of Create so the written element and the parsed one agree.
                return System.Xml.Linq.XName.Get("NoiseGeneratorHaltonArray", "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("NoiseGeneratorHaltonArray", "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorHaltonArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NoiseGeneratorHaltonArrayNode();
            // Init runs before any parsed children are added, so the default terminals already
            // exist when AddParsedComponent looks for a match.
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

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup comes first, then the terminals are added on top of it.
            base.Init(elementCreateInfo);
            
            // *** L3/seed***
            var l3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f));
            // Every terminal in this node is Required. Inputs sit at x 0 and outputs at x 50,
            // while reset is placed at y 0 and samples at y 50.
            l3.Usage = TerminalUsage.Required;
            this.AddComponent(l3);

            // *** T0/reset***
            var t0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
            t0.Usage = TerminalUsage.Required;
            this.AddComponent(t0);

            // *** R0/Halton pattern***
            var r0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
            r0.Usage = TerminalUsage.Required;
            this.AddComponent(r0);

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

            // Layout runs once, after all six terminals exist, with Initialization as the reason.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by TerminalIdentifier alone: a parsed L3 replaces the Int32 L3 from
                // Init whatever the parsed terminal's type. A parsed terminal with an identifier
                // Init never made finds nothing, removes nothing and is still added.
                var foundTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (foundTerminal != null)
                {
                    base.RemoveComponent(foundTerminal);
                }
            }
            
            // Components that are not terminals skip the lookup and are added unchanged.
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this source node and the terminal info to the compilation node of the same
            // name.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorHaltonArrayNode(this, null, terminalInfo);
        }


        /// <summary>
        /// Gets an IDictionary of <see cref="string"/> keys to <see cref="string"/> values containing hard coded terminal identifiers mapped to their standard alias.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read only; later reads return that same
                // instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers given in Init and values equal the TerminalName
                    // constants, so L3 maps to seed and B1 to samples.
                    _terminalAliases["L3"] = "seed";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "Halton pattern";
                    _terminalAliases["B1"] = "samples";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
        
    }
}
