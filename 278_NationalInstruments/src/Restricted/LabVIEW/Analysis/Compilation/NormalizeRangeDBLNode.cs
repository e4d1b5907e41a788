using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class NormalizeRangeDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NormalizeRangeDBLNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public NormalizeRangeDBLNode(NationalInstruments.Analysis.SourceModel.NormalizeRangeDBLNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected NormalizeRangeDBLNode(
            Node parentNode,
            NormalizeRangeDBLNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is built through the protected copy constructor, so it has the same
            // concrete type as this node. The overload sub ID comes from
            // typeof(NormalizeRangeDBLNode), so the copy reports the same sub ID as the node it
            // was copied from.
            return new NormalizeRangeDBLNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs and finishes before any terminal check. This way each
            // check sees the terminals only after the base class has done its own type
            // propagation. Moving the checks above this await would run them against terminals the
            // base has not processed yet.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // Only L0 is required on this node. Every other terminal checked here is only
            // recommended, so leaving one unwired gives a recommendation rather than a
            // required-terminal result.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));

            // The checks are grouped by the letter prefix of the terminal name. Each one looks up
            // a terminal by its exact name, so renaming a terminal in the terminal info means
            // changing the matching string here as well.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            // B0, B1, L4 and R4 are also only recommended. This node has the largest set of
            // recommended terminals of all the nodes in this file.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Normalize Range".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(NormalizeRangeDBLNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class MapRangesDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapRangesDBLNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public MapRangesDBLNode(NationalInstruments.Analysis.SourceModel.MapRangesDBLNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected MapRangesDBLNode(
            Node parentNode,
            MapRangesDBLNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Like the other nodes here, the copy keeps its concrete type. This matters because
            // OverloadGroupSubId is taken from the runtime class name.
            return new MapRangesDBLNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the checks, for the same reason as on the
            // other nodes: terminal state is tested only after the base pass has run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // The set of terminals differs from NormalizeRangeDBLNode. This node checks L2 where
            // that one checks T0, and it does not check L4 or R4. Keep each list matched to its
            // own node's terminals rather than copying lists between classes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            // B0 and B1 are recommended here too. In this file only this node and
            // NormalizeRangeDBLNode check B terminals.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Map Ranges".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(MapRangesDBLNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class MapTableSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableSingleChannelNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public MapTableSingleChannelNode(NationalInstruments.Analysis.SourceModel.MapTableSingleChannelNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected MapTableSingleChannelNode(
            Node parentNode,
            MapTableSingleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy stays a MapTableSingleChannelNode. Four other nodes share the "Map Table"
            // overload group, so the class name is the only thing in their sub IDs that tells them
            // apart.
            return new MapTableSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited first, then the terminals are tested.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // In the single-channel variant, L1 is only recommended. In the multiple-channel, DBL,
            // 1D and 2D Map Table nodes, L1 is required.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));

            // R0, L4 and R4 make up the recommended set that every Map Table variant in this file
            // shares.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Map Table".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(MapTableSingleChannelNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class MapTableMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableMultipleChannelNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public MapTableMultipleChannelNode(NationalInstruments.Analysis.SourceModel.MapTableMultipleChannelNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected MapTableMultipleChannelNode(
            Node parentNode,
            MapTableMultipleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy stays a MapTableMultipleChannelNode, so its sub ID stays distinct within
            // the shared "Map Table" group.
            return new MapTableMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the connection checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // Here L1 is required, unlike in MapTableSingleChannelNode. An unwired L1 therefore
            // produces a required-terminal result on this node.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));

            // The recommended terminals match those of the other Map Table variants.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Map Table".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(MapTableMultipleChannelNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class MapTableDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableDBLNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public MapTableDBLNode(NationalInstruments.Analysis.SourceModel.MapTableDBLNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected MapTableDBLNode(
            Node parentNode,
            MapTableDBLNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy stays a MapTableDBLNode. Its sub ID is what separates it from the other
            // members of the "Map Table" group.
            return new MapTableDBLNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the connection checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // L0 and L1 are both required, the same as in the multiple-channel, 1D and 2D
            // variants.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));

            // R0, L4 and R4 are only recommended.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Map Table".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(MapTableDBLNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class MapTable1DDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapTable1DDBLNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public MapTable1DDBLNode(NationalInstruments.Analysis.SourceModel.MapTable1DDBLNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected MapTable1DDBLNode(
            Node parentNode,
            MapTable1DDBLNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy stays a MapTable1DDBLNode, so it keeps a distinct sub ID within the "Map
            // Table" group.
            return new MapTable1DDBLNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the connection checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // L1 is required, matching the other DBL Map Table variants.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));

            // R0, L4 and R4 are only recommended.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Map Table".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(MapTable1DDBLNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class MapTable2DDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapTable2DDBLNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public MapTable2DDBLNode(NationalInstruments.Analysis.SourceModel.MapTable2DDBLNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected MapTable2DDBLNode(
            Node parentNode,
            MapTable2DDBLNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy stays a MapTable2DDBLNode, so it keeps a distinct sub ID within the "Map
            // Table" group.
            return new MapTable2DDBLNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the connection checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // L1 is required, matching the other DBL Map Table variants.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));

            // R0, L4 and R4 are only recommended.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Map Table".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(MapTable2DDBLNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// Base to do specific initialization
    /// </summary>
    internal class MapTableArraysSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableArraysSingleChannelNode"/> class
        /// </summary>
        /// <param name="viMethodCall">The method call node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public MapTableArraysSingleChannelNode(NationalInstruments.Analysis.SourceModel.MapTableArraysSingleChannelNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target,
            parentNode,
            terminalInfo)
        {
            //Do not add any additional node initialization code here that relies
            //on the Terminal0 ITypeMapping or Terminal0 type variable.
            //Move that type of code to GetTypeResolvers or DoTypePropagationAsync.
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">original node</param>
        /// <param name="nodeCopyInfo">copy info</param>
        protected MapTableArraysSingleChannelNode(
            Node parentNode,
            MapTableArraysSingleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy stays a MapTableArraysSingleChannelNode. This node sits alone in the "Map
            // Table Arrays" group, so its sub ID is unique in that group.
            return new MapTableArraysSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the connection checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            //Use the helper methods SemanticAnalysisTools.TestRequired/RecommendedTerminalConnected
            //to check that a terminal is connected.

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // This node has the most required terminals in the file: L0, L1 and L2 must all be
            // wired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));

            // R0, L4 and R4 are only recommended, the same set as on the Map Table nodes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        /// <summary>
        /// Gets the overload group for this node
        /// </summary>
        public string OverloadGroup => "NI:Analysis:Signal Processing:Map Table Arrays".NotLocalized();

        /// <summary>
        /// Gets the overload group sub ID for this node
        /// </summary>
        public string OverloadGroupSubId => typeof(MapTableArraysSingleChannelNode).ToString();

        /// <summary>
        ///  Gets or sets the original node that this node overrides
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
