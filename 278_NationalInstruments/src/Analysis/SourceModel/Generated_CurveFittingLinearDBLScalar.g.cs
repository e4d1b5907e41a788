using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary> 
    /// Provides a mechanism for obtaining an <see cref="NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode"/> 
    /// that represents polymorphic instance "NI:Analysis:Fitting:Linear Fit (Scalar DBL).gvi" 
    /// in the  NI Analysis library.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Math:Linear Fit"),
    System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class CurveFittingLinearDBLScalarNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, global::NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        #region Element metadata
        internal const string ElementName = "CurveFittingLinearDBLScalar";
        #endregion

        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Linear Fit (Scalar DBL).gvi");

        #region Constructors

        /// <summary>
        /// Intended only for internal use. Use CurveFittingLinearDBLScalarNode.Create instead.
        /// </summary>
        public CurveFittingLinearDBLScalarNode() : base()
        {
            this.Target = Core.QualifiedName.Parse(global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Linear Fit (Scalar DBL).gvi"));
        }

        /// <summary>
        /// Returns the element name "CurveFittingLinearDBLScalar".
        /// </summary>
        public override global::System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method uesd by XML deserialization code.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CurveFittingLinearDBLScalarNode Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            CurveFittingLinearDBLScalarNode node = new CurveFittingLinearDBLScalarNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Intended for internal use only. Use Create() static method instead
        /// </summary>	
        protected override void Init(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            NationalInstruments.SourceModel.NodeTerminal @node = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L0", new NationalInstruments.Core.SMPoint(0, 5));
            @node.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
            AddComponent(@node);
            NationalInstruments.SourceModel.NodeTerminal @node1 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0, 15));
            @node1.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
            AddComponent(@node1);
            NationalInstruments.SourceModel.NodeTerminal @node2 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0, 35));
            @node2.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node2);
            NationalInstruments.SourceModel.NodeTerminal @node3 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15, 0));
            @node3.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node3);
            NationalInstruments.SourceModel.NodeTerminal @node4 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new NationalInstruments.Core.SMPoint(50, 5));
            @node4.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node4);
            NationalInstruments.SourceModel.NodeTerminal @node5 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "R1", new NationalInstruments.Core.SMPoint(50, 15));
            @node5.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node5);
            NationalInstruments.SourceModel.NodeTerminal @node6 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "R2", new NationalInstruments.Core.SMPoint(50, 25));
            @node6.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node6);
            NationalInstruments.SourceModel.NodeTerminal @node7 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45));
            @node7.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node7);
            NationalInstruments.SourceModel.NodeTerminal @node8 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45));
            @node8.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node8);
            NationalInstruments.SourceModel.NodeTerminal @node9 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "B2", new NationalInstruments.Core.SMPoint(35, 50));
            @node9.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node9);
            this.LayoutMethodCall(global::NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary> 
        /// Add a clone (SHALLOW COPY) of the argument to this instance's component list.
        /// This method should not be called outside of PersistenceCode.
        /// </summary>
        /// <param name="component">The component to add.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            NationalInstruments.SourceModel.NodeTerminal @parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (@parsedTerminal != null)
            {
                NationalInstruments.SourceModel.Terminal @deslotedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == @parsedTerminal.TerminalIdentifier);
                if (@deslotedTerminal != null)
                {
                    RemoveComponent(@deslotedTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        #endregion

        #region IDfirBuilderNodeProvider Members
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingLinearDBLScalarNode(this, null, terminalInfo);
        }

        private static global::System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <inheritdoc/>
        public static global::System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    _terminalAliases["L0"] = "y";
                    _terminalAliases["L1"] = "x";
                    _terminalAliases["L3"] = "block size";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "best linear fit";
                    _terminalAliases["R1"] = "slope";
                    _terminalAliases["R2"] = "intercept";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "residue";
                }

                return _terminalAliases;
            }
        }
        #endregion
    }
}
