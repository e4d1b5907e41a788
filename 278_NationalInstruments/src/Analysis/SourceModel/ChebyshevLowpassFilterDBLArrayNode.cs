/*
 * Defines the diagram node for a Chebyshev lowpass filter call on one-dimensional double arrays.
 * The parser factory constructs an instance and runs Init, which adds nine typed terminals,
 * including a passband ripple input, and lays out the call. AddParsedComponent makes a terminal
 * read from saved XML replace any terminal already carrying its identifier. BuildDfirNode produces
 * the compile-time node. GetTerminalAliases supplies a static map, built on first use, from each
 * identifier in Init to a readable name.
 */
namespace NationalInstruments.Analysis.SourceModel
{
    #region NI Codegen Template
    // ********************* This file is generated from a template and your changes will be overwritten *********************
    //
    // Template WrapperChangeableParameters.cs.tt last changed on 11/4/2016 9:59:48 AM (UTC).
    //
    // *********************************************************************************************************************
    #endregion

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;

    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using Direction = NationalInstruments.SourceModel.Direction;
    using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using Node = NationalInstruments.Dfir.Node;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

    // Replace future simple, back-compat instantiations with strongly typed code.
#pragma warning disable 612, 618

    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevLowpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region codegen region(XmlNamingTemplateOverrides)
        /// <summary>
        /// XmlElementName and the parser factory attribute both use this name, so what is written
        /// on save is what the parser registers for load; changing it breaks loading of saved
        /// documents.
        /// </summary>
        internal const string ElementName = @"ChebyshevLowpassFilterDBLArray";
        
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
        /// <summary>
        /// Init is protected, so outside code gets a node with its terminals through this factory;
        /// the constructor alone adds none of this class's terminals.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ChebyshevLowpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ChebyshevLowpassFilterDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        public ChebyshevLowpassFilterDBLArrayNode() : base()
        {
            // Target is the "::"-separated path, unlike the ":"-separated FunctionIdentifier
            // below; the two are independent strings and both need updating on a rename.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Chebyshev Lowpass Filter (DBL).gvi"));
        }

        #region codegen region(InitMethodCallElement)
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation happens before any terminal is added to the element.
            base.Init(elementCreateInfo);
            {
                // L0 and R0 are DoubleArray1D, so signal and result are arrays; the remaining
                // numeric inputs are scalars. L0 is the only Required terminal. There is no L2, so
                // the y = 25 slot on the x = 0 column stays empty.
                var io = new NodeTerminal(Direction.Input, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0F, 5F));
                io.Usage = TerminalUsage.Required;
                AddComponent(io);
            }
            {
                var io = new NodeTerminal(Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0F, 15F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            {
                // L3 is the only Int32 terminal; its y = 35 position matches the other filters'
                // order input.
                var io = new NodeTerminal(Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0F, 35F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            {
                var io = new NodeTerminal(Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15F, 0F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            {
                var io = new NodeTerminal(Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50F, 5F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            {
                var io = new NodeTerminal(Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15F, 50F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            {
                // B1 at (25, 50) shares the y = 50 edge with B0 at (15, 50), 10 units to its
                // right.
                var io = new NodeTerminal(Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "B1", new SMPoint(25F, 50F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            {
                // L4 and R4 are added after the B terminals, but their coordinates still put them
                // at y = 45 on the x = 0 and x = 50 columns; where they fall in the add order does
                // not move them.
                var io = new NodeTerminal(Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0F, 45F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            {
                var io = new NodeTerminal(Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50F, 45F));
                io.Usage = TerminalUsage.Optional;
                AddComponent(io);
            }
            // Layout runs after all nine terminals exist, so it sees the whole set; a terminal
            // added later is not part of this layout.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <remarks>
        /// This override is required in order to correctly imitate the behavior of Whole Wires. Specifically, adding a Whole Wire
        /// should remove the previous Whole Wire, as currently the editor does not support adding a Whole Wire on a terminal that
        /// already has a Whole Wire.
        /// </remarks>
        protected override void AddParsedComponent(Element component)
        {
            // A component that is not a NodeTerminal casts to null and goes to the base without
            // any duplicate check.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            // If this is a Terminal object, check to see if there is an existing Terminal with the same identification.
            if (parsedTerminal != null)
            {
                // Terminals match on TerminalIdentifier alone, and at most the first match is
                // removed. Example: if Init added B1 and a parsed B1 then arrives, the earlier B1
                // is removed first, leaving one B1.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        #endregion

        /// <summary>
        /// The ":"-separated function path, held apart from the "::"-separated Target set in the
        /// constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Chebyshev Lowpass Filter (DBL).gvi");
        #region codegen region(BuildDfirNodeMethod)
        /// <inheritdoc />
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node has this class's simple name, so global:: qualification is
            // needed to create that type and not this one. It gets this node, null as the second
            // argument, and terminalInfo; helper is not used.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilterDBLArrayNode(this, null, terminalInfo);
        }
        #endregion
        #region codegen region(TerminalAliases)
        /// <summary>
        /// Static, so one map serves every instance; it is null until GetTerminalAliases is first
        /// read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary> Returns the map of terminal identifiers to human readable aliases. </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is filled on the first read only, and each later read returns the same
                // dictionary.
                if (_terminalAliases == null)
                {
                    // initialize _terminalAliases
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    // L1 is the single cutoff frequency input of this filter.
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    // B1 maps to "passband ripple"; every key matches one of the nine identifiers
                    // added in Init.
                    _terminalAliases["B1"] = "passband ripple";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
        #endregion
    }

#pragma warning restore 612, 618
}
