/*
 * Describes a Richtmeyer Sequence analysis node that outputs a one-dimensional array of doubles,
 * for storing in XML and for compiling. Create runs the constructor, which sets Target, and then
 * Init, which adds six required terminals and lays them out. Unlike the Halton nodes, its seed
 * input is a Double rather than an Int32. During reading, AddParsedComponent removes the default
 * terminal that shares an identifier with each parsed terminal before adding the parsed one.
 * BuildDfirNode yields the compilation node, and GetTerminalAliases maps the identifiers from Init
 * to the names in the constants, with R0 named Richtmeyer pattern.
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
    public sealed class NoiseGeneratorRichtmeyerArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the element name used by XmlElementName and by the parser attribute on
        /// Create.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorRichtmeyerArray";
        /// <summary>
        /// Same function as Target, written with single colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Generation:Richtmeyer Sequence.gvi";
    
        /// <summary>
        /// Shared cache for all instances, null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

    
        public NoiseGeneratorRichtmeyerArrayNode ()
        {
            // Set in the constructor so each instance has its target before Init adds terminals.
            this.Target = QualifiedName.Parse("NI::Analysis::Generation::Richtmeyer Sequence.gvi");
        }

        public override System.Xml.Linq.XName XmlElementName
        {
            get 
            {
                // This name and namespace pair must equal the one on Create's
                // XmlParserFactoryMethod attribute.
                return System.Xml.Linq.XName.Get("NoiseGeneratorRichtmeyerArray", "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("NoiseGeneratorRichtmeyerArray", "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorRichtmeyerArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NoiseGeneratorRichtmeyerArrayNode();
            // Init must run before parsed children are added so there are default terminals to
            // replace.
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
        /// Gets the name of the Richtmeyer pattern terminal of this node.
        /// </summary>
        public const string RichtmeyerPatternTerminalName = "Richtmeyer pattern";
        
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
            // Base setup first, then the six terminals.
            base.Init(elementCreateInfo);
            
            // *** L3/seed***
            var l3 = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0f, 35f));
            // Seed is typed Double here, so a parsed L3 replacing it comes in with whatever type
            // it was saved with.
            l3.Usage = TerminalUsage.Required;
            this.AddComponent(l3);

            // *** T0/reset***
            var t0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
            t0.Usage = TerminalUsage.Required;
            this.AddComponent(t0);

            // *** R0/Richtmeyer pattern***
            var r0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
            // Output R0 is a one-dimensional double array; all terminals are Required, with inputs
            // at x 0 and outputs at x 50.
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

            // Layout follows once all six terminals exist, with Initialization as the reason.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Lookup is by TerminalIdentifier only, so at most the first matching terminal
                // from Init is removed; an unmatched parsed terminal is added alongside the
                // defaults.
                var foundTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (foundTerminal != null)
                {
                    base.RemoveComponent(foundTerminal);
                }
            }
            
            // Runs for every component, so non-terminal components are added without any lookup.
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands this source node and the terminal info to the compilation node of the same
            // name.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorRichtmeyerArrayNode(this, null, terminalInfo);
        }


        /// <summary>
        /// Gets an IDictionary of <see cref="string"/> keys to <see cref="string"/> values containing hard coded terminal identifiers mapped to their standard alias.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is created on first read and the same instance is returned after
                // that.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L3"] = "seed";
                    _terminalAliases["T0"] = "reset";
                    // The R0 alias equals RichtmeyerPatternTerminalName; the other entries match
                    // their constants in the same way.
                    _terminalAliases["R0"] = "Richtmeyer pattern";
                    _terminalAliases["B1"] = "samples";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
        
    }
}
