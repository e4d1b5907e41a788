using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using MethodCall = NationalInstruments.SourceModel.MethodCall;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// DFIR Node corresponding to a specific overload of NationalInstruments.Analysis.LimitTesting
    /// </summary>
    internal class LimitTestingConstantFrequencyMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Create a node from a specific overload of LimitTesting
        /// </summary>
        /// <param name="viMethodCall">
        /// The source model node corresponding to a specific overload of NationalInstruments.Analysis.LimitTesting
        /// </param>
        /// <param name="parentNode">
        /// The parent node that this new node will be placed under
        /// </param>
        /// <param name="terminalInfo">
        /// The dynamic terminals on this node.
        ///  </param>
        public LimitTestingConstantFrequencyMultipleChannelNode(global::NationalInstruments.Analysis.SourceModel.LimitTestingConstantFrequencyMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(((MethodCall) viMethodCall).Target, parentNode, terminalInfo) { }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">The new parent node</param>
        /// <param name="nodeToCopy">The node to copy from</param>
        /// <param name="nodeCopyInfo">Information for copying</param>
        protected LimitTestingConstantFrequencyMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, LimitTestingConstantFrequencyMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Create a copy of this node placed under the new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node</param>
        /// <param name="copyInfo">The node copy information</param>
        /// <returns>The copied node</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Each subclass must construct its own type here, so a copy keeps this overload's
            // terminal checks and overload group instead of falling back to the base node's
            // behavior.
            return new LimitTestingConstantFrequencyMultipleChannelNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Type propagation for input/output terminals specific to a specific overload of LimitTesting
        /// </summary>
        /// <param name="node">The current node</param>
        /// <param name="typePropagationAccessor">Type propagation accessor object</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Unused</returns>
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs to completion first, so the terminal checks below always
            // see the node as the base pass left it; moving the checks above this await would
            // change what they inspect.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
// check input and output constraints		
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // Only L0 is required; every terminal from here down is merely recommended, so leaving
            // one unwired produces a warning rather than stopping compilation.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            // The recommended set for this overload has no T0 check, unlike the variable time
            // overload; adding or dropping a name here changes which unwired terminals warn.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            // T2 is checked here, but T0 is not, in this overload.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            // Each check is independent of the others, so their order only affects the order in
            // which warnings are reported.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            
        }
        
        /// <summary>
        /// The name of group that this overload of LimitTesting belongs to.  
        /// An overload group is set of overloads that share the exact same docs.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Constant Limit Testing Frequency");

        /// <summary>
        /// The subid of this overload. The somewhere in the help tags, the "subId" attribute has this value.
        /// </summary>
        public string OverloadGroupSubId => typeof(LimitTestingConstantFrequencyMultipleChannelNode).ToString();

        /// <summary>
        /// The original node this node was created from.  Only applies to nodes in import/export function
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
    /// <summary>
    /// DFIR Node corresponding to a specific overload of NationalInstruments.Analysis.LimitTesting
    /// </summary>
    internal class LimitTestingVariableTimeSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Create a node from a specific overload of LimitTesting
        /// </summary>
        /// <param name="viMethodCall">
        /// The source model node corresponding to a specific overload of NationalInstruments.Analysis.LimitTesting
        /// </param>
        /// <param name="parentNode">
        /// The parent node that this new node will be placed under
        /// </param>
        /// <param name="terminalInfo">
        /// The dynamic terminals on this node.
        ///  </param>
        public LimitTestingVariableTimeSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.LimitTestingVariableTimeSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(((MethodCall) viMethodCall).Target, parentNode, terminalInfo) { }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">The new parent node</param>
        /// <param name="nodeToCopy">The node to copy from</param>
        /// <param name="nodeCopyInfo">Information for copying</param>
        protected LimitTestingVariableTimeSingleChannelNode(NationalInstruments.Dfir.Node parentNode, LimitTestingVariableTimeSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Create a copy of this node placed under the new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node</param>
        /// <param name="copyInfo">The node copy information</param>
        /// <returns>The copied node</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This must construct LimitTestingVariableTimeSingleChannelNode so that copies keep
            // this overload's terminal list and OverloadGroupSubId.
            return new LimitTestingVariableTimeSingleChannelNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Type propagation for input/output terminals specific to a specific overload of LimitTesting
        /// </summary>
        /// <param name="node">The current node</param>
        /// <param name="typePropagationAccessor">Type propagation accessor object</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Unused</returns>
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base type propagation is awaited before any connection check, so the checks run
            // only after it finishes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
// check input and output constraints		
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // L0 above is the sole required terminal; the remaining names only produce warnings
            // when they are unwired.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            // This overload is the only limit testing node here that also recommends T0, on top of
            // the set the constant frequency overload checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            // Eleven recommended terminals in total; the order of the calls matters only for the
            // order in which warnings appear.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            
        }
        
        /// <summary>
        /// The name of group that this overload of LimitTesting belongs to.  
        /// An overload group is set of overloads that share the exact same docs.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Variable Limit Testing Time");

        /// <summary>
        /// The subid of this overload. The somewhere in the help tags, the "subId" attribute has this value.
        /// </summary>
        public string OverloadGroupSubId => typeof(LimitTestingVariableTimeSingleChannelNode).ToString();

        /// <summary>
        /// The original node this node was created from.  Only applies to nodes in import/export function
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
    /// <summary>
    /// DFIR Node corresponding to a specific overload of NationalInstruments.Analysis.LimitTesting
    /// </summary>
    internal class LimitTestingVariableFrequencySingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Create a node from a specific overload of LimitTesting
        /// </summary>
        /// <param name="viMethodCall">
        /// The source model node corresponding to a specific overload of NationalInstruments.Analysis.LimitTesting
        /// </param>
        /// <param name="parentNode">
        /// The parent node that this new node will be placed under
        /// </param>
        /// <param name="terminalInfo">
        /// The dynamic terminals on this node.
        ///  </param>
        public LimitTestingVariableFrequencySingleChannelNode(global::NationalInstruments.Analysis.SourceModel.LimitTestingVariableFrequencySingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(((MethodCall) viMethodCall).Target, parentNode, terminalInfo) { }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">The new parent node</param>
        /// <param name="nodeToCopy">The node to copy from</param>
        /// <param name="nodeCopyInfo">Information for copying</param>
        protected LimitTestingVariableFrequencySingleChannelNode(NationalInstruments.Dfir.Node parentNode, LimitTestingVariableFrequencySingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Create a copy of this node placed under the new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node</param>
        /// <param name="copyInfo">The node copy information</param>
        /// <returns>The copied node</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this exact type keeps the copy in the Variable Limit Testing Frequency
            // overload group.
            return new LimitTestingVariableFrequencySingleChannelNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Type propagation for input/output terminals specific to a specific overload of LimitTesting
        /// </summary>
        /// <param name="node">The current node</param>
        /// <param name="typePropagationAccessor">Type propagation accessor object</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Unused</returns>
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation completes before the wiring checks below.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
// check input and output constraints		
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // Apart from the required L0, this overload recommends the same names as the constant
            // frequency overload, only listed in a different order, and again without T0.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            // B0, L4, T2, R4 and B2 appear in a different order than in the other limit testing
            // nodes; because each check stands alone, that only reorders the warnings.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
            
        }
        
        /// <summary>
        /// The name of group that this overload of LimitTesting belongs to.  
        /// An overload group is set of overloads that share the exact same docs.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Variable Limit Testing Frequency");

        /// <summary>
        /// The subid of this overload. The somewhere in the help tags, the "subId" attribute has this value.
        /// </summary>
        public string OverloadGroupSubId => typeof(LimitTestingVariableFrequencySingleChannelNode).ToString();

        /// <summary>
        /// The original node this node was created from.  Only applies to nodes in import/export function
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
    /// <summary>
    /// DFIR Node corresponding to a specific overload of NationalInstruments.Analysis.AmplitudeMeasurementsACDCAndRMS
    /// </summary>
    internal class AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Create a node from a specific overload of AmplitudeMeasurementsACDCAndRMS
        /// </summary>
        /// <param name="viMethodCall">
        /// The source model node corresponding to a specific overload of NationalInstruments.Analysis.AmplitudeMeasurementsACDCAndRMS
        /// </param>
        /// <param name="parentNode">
        /// The parent node that this new node will be placed under
        /// </param>
        /// <param name="terminalInfo">
        /// The dynamic terminals on this node.
        ///  </param>
        public AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode(global::NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(((MethodCall) viMethodCall).Target, parentNode, terminalInfo) { }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">The new parent node</param>
        /// <param name="nodeToCopy">The node to copy from</param>
        /// <param name="nodeCopyInfo">Information for copying</param>
        protected AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode(NationalInstruments.Dfir.Node parentNode, AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Create a copy of this node placed under the new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node</param>
        /// <param name="copyInfo">The node copy information</param>
        /// <returns>The copied node</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies must stay this single-shot scalar type, since OverloadGroupSubId is derived
            // from the runtime class name.
            return new AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Type propagation for input/output terminals specific to a specific overload of AmplitudeMeasurementsACDCAndRMS
        /// </summary>
        /// <param name="node">The current node</param>
        /// <param name="typePropagationAccessor">Type propagation accessor object</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Unused</returns>
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited first, so terminal checks never run before it has
            // completed.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
// check input and output constraints		
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // The single-shot overload recommends fewer terminals than the continuous ones: it has
            // no L2, L3 or T2 checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // T0 is recommended here, which the constant and variable frequency limit testing
            // nodes do not do.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // Seven recommended terminals in total for this overload; together with the required
            // L0, these are all the terminals the node checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            
        }
        
        /// <summary>
        /// The name of group that this overload of AmplitudeMeasurementsACDCAndRMS belongs to.  
        /// An overload group is set of overloads that share the exact same docs.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot");

        /// <summary>
        /// The subid of this overload. The somewhere in the help tags, the "subId" attribute has this value.
        /// </summary>
        public string OverloadGroupSubId => typeof(AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode).ToString();

        /// <summary>
        /// The original node this node was created from.  Only applies to nodes in import/export function
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
    /// <summary>
    /// DFIR Node corresponding to a specific overload of NationalInstruments.Analysis.AmplitudeMeasurementsACDCAndRMS
    /// </summary>
    internal class AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Create a node from a specific overload of AmplitudeMeasurementsACDCAndRMS
        /// </summary>
        /// <param name="viMethodCall">
        /// The source model node corresponding to a specific overload of NationalInstruments.Analysis.AmplitudeMeasurementsACDCAndRMS
        /// </param>
        /// <param name="parentNode">
        /// The parent node that this new node will be placed under
        /// </param>
        /// <param name="terminalInfo">
        /// The dynamic terminals on this node.
        ///  </param>
        public AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(((MethodCall) viMethodCall).Target, parentNode, terminalInfo) { }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">The new parent node</param>
        /// <param name="nodeToCopy">The node to copy from</param>
        /// <param name="nodeCopyInfo">Information for copying</param>
        protected AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode(NationalInstruments.Dfir.Node parentNode, AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Create a copy of this node placed under the new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node</param>
        /// <param name="copyInfo">The node copy information</param>
        /// <returns>The copied node</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructing this exact type matters because the continuous multiple-channel node
            // shares the same OverloadGroup string; only the subclass, through its type name in
            // OverloadGroupSubId, tells the two apart.
            return new AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Type propagation for input/output terminals specific to a specific overload of AmplitudeMeasurementsACDCAndRMS
        /// </summary>
        /// <param name="node">The current node</param>
        /// <param name="typePropagationAccessor">Type propagation accessor object</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Unused</returns>
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The wiring checks depend on the base propagation having finished, so this await must
            // stay before them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
// check input and output constraints		
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // Compared with the single-shot node, this overload additionally recommends L2, L3 and
            // T2; the list is identical to the continuous multiple-channel node.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            // R4 is the last of ten recommended terminals; a missing one produces a warning, not
            // an error.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            
        }
        
        /// <summary>
        /// The name of group that this overload of AmplitudeMeasurementsACDCAndRMS belongs to.  
        /// An overload group is set of overloads that share the exact same docs.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Continuous");

        /// <summary>
        /// The subid of this overload. The somewhere in the help tags, the "subId" attribute has this value.
        /// </summary>
        public string OverloadGroupSubId => typeof(AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode).ToString();

        /// <summary>
        /// The original node this node was created from.  Only applies to nodes in import/export function
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
    /// <summary>
    /// DFIR Node corresponding to a specific overload of NationalInstruments.Analysis.AmplitudeMeasurementsACDCAndRMS
    /// </summary>
    internal class AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Create a node from a specific overload of AmplitudeMeasurementsACDCAndRMS
        /// </summary>
        /// <param name="viMethodCall">
        /// The source model node corresponding to a specific overload of NationalInstruments.Analysis.AmplitudeMeasurementsACDCAndRMS
        /// </param>
        /// <param name="parentNode">
        /// The parent node that this new node will be placed under
        /// </param>
        /// <param name="terminalInfo">
        /// The dynamic terminals on this node.
        ///  </param>
        public AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode(global::NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(((MethodCall) viMethodCall).Target, parentNode, terminalInfo) { }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">The new parent node</param>
        /// <param name="nodeToCopy">The node to copy from</param>
        /// <param name="nodeCopyInfo">Information for copying</param>
        protected AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Create a copy of this node placed under the new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node</param>
        /// <param name="copyInfo">The node copy information</param>
        /// <returns>The copied node</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This shares its OverloadGroup with the continuous single-channel node, so
            // constructing the correct type is what keeps OverloadGroupSubId distinct for the two.
            return new AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Type propagation for input/output terminals specific to a specific overload of AmplitudeMeasurementsACDCAndRMS
        /// </summary>
        /// <param name="node">The current node</param>
        /// <param name="typePropagationAccessor">Type propagation accessor object</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Unused</returns>
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs to completion before the connection checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
// check input and output constraints		
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // This recommended list must stay in step with the continuous single-channel node if
            // both are meant to share one documentation group; it currently matches that list name
            // for name.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            // Only L0 is enforced; this and the other recommended checks only warn when their
            // terminal is unwired.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            
        }
        
        /// <summary>
        /// The name of group that this overload of AmplitudeMeasurementsACDCAndRMS belongs to.  
        /// An overload group is set of overloads that share the exact same docs.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Continuous");

        /// <summary>
        /// The subid of this overload. The somewhere in the help tags, the "subId" attribute has this value.
        /// </summary>
        public string OverloadGroupSubId => typeof(AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode).ToString();

        /// <summary>
        /// The original node this node was created from.  Only applies to nodes in import/export function
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
