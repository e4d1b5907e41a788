/*
 * Describes the scalar form of the Halton Sequence node, whose pattern output is a single double
 * rather than an array. The constructor sets Target, Create runs it and then Init, and Init adds
 * five required terminals (seed, reset, pattern, error in, error out) with no samples input before
 * laying them out. While reading, AddParsedComponent drops the default terminal sharing an
 * identifier with each parsed one, so the saved terminal takes its place. BuildDfirNode produces
 * the compilation node, and GetTerminalAliases gives identifier-to-name pairs matching the
 * constants.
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
    public sealed class NoiseGeneratorHaltonDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must equal the element name in XmlElementName and in the parser attribute on Create.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorHaltonDBL";
        /// <summary>
        /// Same function path as Target, with single colons as separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Generation:Halton Sequence (Scalar DBL).gvi";
    
        /// <summary>
        /// One cache for all instances of this class, null until the alias property is read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

    
        public NoiseGeneratorHaltonDBLNode ()
        {
            // Fixed here so the target is known before Init or any parsing runs.
            this.Target = QualifiedName.Parse("NI::Analysis::Generation::Halton Sequence (Scalar DBL).gvi");
        }

        public override System.Xml.Linq.XName XmlElementName
        {
            get 
            {
                // Keep this pair equal to the one on Create's XmlParserFactoryMethod attribute.
                return System.Xml.Linq.XName.Get("NoiseGeneratorHaltonDBL", "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("NoiseGeneratorHaltonDBL", "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorHaltonDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NoiseGeneratorHaltonDBLNode();
            // Terminals from Init exist before parsed children arrive, which the replacement in
            // AddParsedComponent depends on.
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
        /// Gets the name of the error in terminal of this node.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        
        /// <summary>
        /// Gets the name of the error out terminal of this node.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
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
            var r0 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50f, 5f));
            // R0 carries one Double, not an array, and no samples terminal follows, which leaves
            // five terminals in all.
            r0.Usage = TerminalUsage.Required;
            this.AddComponent(r0);

            
            // *** L4/error in***
            var l4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
            l4.Usage = TerminalUsage.Required;
            this.AddComponent(l4);
            
            // *** R4/error out***
            var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
            r4.Usage = TerminalUsage.Required;
            this.AddComponent(r4);

            // Layout is done once the five terminals are in place, marked as Initialization.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A parsed terminal whose identifier matches, for example R0, causes the Init-made
                // R0 to be removed; with no match the parsed terminal is just added.
                var foundTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (foundTerminal != null)
                {
                    base.RemoveComponent(foundTerminal);
                }
            }
            
            // Every component, terminal or not, is still handed to the base after any removal.
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node from this source node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorHaltonDBLNode(this, null, terminalInfo);
        }


        /// <summary>
        /// Gets an IDictionary of <see cref="string"/> keys to <see cref="string"/> values containing hard coded terminal identifiers mapped to their standard alias.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled once on first access; each later access gets the same dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Five entries, one per terminal from Init, with no B1 entry since this node
                    // has no samples input.
                    _terminalAliases["L3"] = "seed";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "Halton pattern";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
        
    }
}
