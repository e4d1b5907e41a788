/*
 * Defines the source-model node for the scalar complex double (CDB) overload of the Inverse
 * Chebyshev Highpass Filter, which targets the Scalar CDB VI. Create constructs the node and runs
 * Init, which adds nine terminals at fixed positions with complex signal input and output, then
 * lays them out. When the node is read from XML, AddParsedComponent replaces any default terminal
 * that has the same identifier. BuildDfirNode passes the node to a matching compilation node, and
 * GetTerminalAliases fills its name table once and publishes it with a volatile write.
 */
#pragma warning disable 914
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>Represents the Inverse Chebyshev Highpass Filter overload.</summary>
    [global::NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter")]
    [global::System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevHighpassFilterCDBNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, global::NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// Has to match the string in the XmlParserFactoryMethod attribute on Create, since
        /// XmlElementName saves under this constant and the parser finds Create through the
        /// attribute text.
        /// </summary>
        internal const string ElementName = "InverseChebyshevHighpassFilterCDB";

        #endregion
        #region Fields

        /// <summary>
        /// Static alias table shared by all instances; it stays null until GetTerminalAliases first
        /// runs and is only ever assigned through Volatile.Write.
        /// </summary>
        private static global::System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        #endregion

        #region Constructors
                
        /// <summary>Initializes a new instance of the <see cref="InverseChebyshevHighpassFilterCDBNode"/> class.</summary>
        public InverseChebyshevHighpassFilterCDBNode()
        {
            // Set the target path and name of the VI
            this.Target = global::NationalInstruments.Core.QualifiedName.Parse(global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Highpass Filter (Scalar CDB).gvi"));
        }
        #endregion
                
        /// <summary>Gets the name of the marked up element.</summary>
        public override global::System.Xml.Linq.XName XmlElementName
        {
            get 
            {
                // Uses the same name and namespace pair as the factory attribute, so the element
                // this node writes resolves back to Create when loaded.
                return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        #region Factory Methods
        
        /// <summary>Creates a new <see cref="InverseChebyshevHighpassFilterCDBNode"/> instance.</summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>New instance of the node.</returns>
        [global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("InverseChebyshevHighpassFilterCDB", "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevHighpassFilterCDBNode Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target to the Scalar CDB VI, and Init then adds the default
            // terminals before the node is handed back.
            InverseChebyshevHighpassFilterCDBNode node = new InverseChebyshevHighpassFilterCDBNode();
                
            // Initialize using the given element create info
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        #region Element Overrides

        /// <summary>Performs initialization using the given creation info.</summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        protected override void Init(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The base initialization completes before any of this node's terminals are added.
            base.Init(elementCreateInfo);
        
            // Create the Node Terminals
            var L0 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.ComplexDouble, "L0", new global::NationalInstruments.Core.SMPoint(0F, 5F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Required};
            this.AddComponent(L0);
            // Even in the complex overload, the cutoff frequency on L1 is a plain double.
            var L1 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L1", new global::NationalInstruments.Core.SMPoint(0F, 15F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(L1);
            // L3 holds the Int32 order.
            var L3 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Int32, "L3", new global::NationalInstruments.Core.SMPoint(0F, 35F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(L3);
            // L4 is the error in terminal, on the same row (y = 45) as R4 on the right.
            var L4 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new global::NationalInstruments.Core.SMPoint(0F, 45F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(L4);
            // T0, the reset Boolean, is the only top-edge terminal, at x = 15, y = 0.
            var T0 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new global::NationalInstruments.Core.SMPoint(15F, 0F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(T0);
            // R0 returns the filtered signal as ComplexDouble, the same type and row (y = 5) as
            // L0, on the right edge at x = 50.
            var R0 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.ComplexDouble, "R0", new global::NationalInstruments.Core.SMPoint(50F, 5F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(R0);
            // R4 is the error out terminal, level with L4.
            var R4 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new global::NationalInstruments.Core.SMPoint(50F, 45F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(R4);
            // Bottom inputs use x = 15 + 10 × index at y = 50, so B0, the sampling frequency, is
            // at 15 and B2 is at 35.
            var B0 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "B0", new global::NationalInstruments.Core.SMPoint(15F, 50F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(B0);
            // B2 carries the stopband attenuation as a double.
            var B2 = new global::NationalInstruments.SourceModel.NodeTerminal (global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "B2", new global::NationalInstruments.Core.SMPoint(35F, 50F)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended};
            this.AddComponent(B2);

            // Runs after the ninth terminal is added, so the layout covers every terminal.
            this.LayoutMethodCall();
        }
        /// <summary>Handles the given node terminal parsed while deserialization.</summary>
        /// <param name="component">Parsed terminal</param>
        protected override void AddParsedComponent(global::NationalInstruments.SourceModel.Element component)
        {
            // Only NodeTerminal components take part in the replacement check; other elements go
            // straight to the base handler.
            var parsedTerminal = component as global::NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal!=null)
            {
                // Looks up a terminal that already has the parsed terminal's identifier; only the
                // first such terminal is found.
                var existingTerminal = global::System.Linq.Enumerable.FirstOrDefault(this.Terminals, t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal!=null)
                {
                    // Taking out the default terminal with that identifier, such as one from Init,
                    // keeps a single terminal per identifier once the parsed one is added.
                    RemoveComponent(existingTerminal);
                }
            }
            // The parsed component is always added through the base handler, whether or not a
            // terminal was removed.
            base.AddParsedComponent(component);
        }

        #endregion

        #region IDfirBuilderNodeProvider Members
                
        /// <summary>Creates the DFIR node to compile the node.</summary>
        /// <param name="terminalInfo">Mapping between the DFIR and Source Model terminals.</param>
        /// <param name="helper">A helper object for compilation.</param>
        /// <returns>A DFIR node representing the Inverse Chebyshev Highpass Filter overload node.</returns>
        public global::NationalInstruments.Dfir.Node BuildDfirNode(global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, global::NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node of the same class name from this node, null and the
            // terminal mapping; helper is not forwarded.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevHighpassFilterCDBNode(this, null, terminalInfo);
        }
        #endregion
                
        #region TerminalAliases

        /// <summary>Gets the Inverse Chebyshev Highpass Filter Terminal Aliases dictionary.</summary>
        public static global::System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The entries are filled only while the field is still null, and later reads reuse
                // the stored table.
                if (_terminalAliases == null)
                {
                    // Built in a local variable so that none of the nine entries is visible
                    // through the field until all of them are set.
                    var aliases = new global::System.Collections.Generic.Dictionary<string, string>();
                    // Keys are the terminal identifiers used in Init and values are readable
                    // names; "B2", for example, maps to "stopband attenuation".
                    aliases["L0"] = "signal";
                    aliases["L1"] = "cutoff frequency";
                    aliases["L3"] = "order";
                    aliases["T0"] = "reset";
                    aliases["R0"] = "filtered signal";
                    aliases["B0"] = "sampling frequency";
                    aliases["L4"] = "error in";
                    aliases["R4"] = "error out";
                    aliases["B2"] = "stopband attenuation";
                    // Publishes the filled dictionary with Volatile.Write, so the field goes from
                    // null straight to a complete table. If two threads get here at once, each
                    // builds its own table with the same contents and the last write is the one
                    // kept.
                    global::System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }
                // Returns the stored instance itself, so callers share one mutable dictionary.
                return _terminalAliases;
            }
        }

        #endregion

        #region Fields
        /// <summary>The function identifier for the VI that this node represents.</summary>
        internal static readonly string FunctionIdentifier = global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Highpass Filter (Scalar CDB).gvi");
        #endregion
    }
}
#pragma warning restore 914
