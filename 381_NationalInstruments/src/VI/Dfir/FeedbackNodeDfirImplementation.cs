/*
 * Represents a feedback node in DFIR as a plugin node that holds its initializer type,
 * enable-terminal visibility, delay count and data type. Before semantic analysis it is decomposed
 * into a FeedbackInputNode and its paired FeedbackOutputNode, and the plugin terminals are mapped
 * onto theirs by name. Only the OnFirstCall initializer is accepted at construction, and copies
 * carry all four settings across unchanged.
 */
namespace NationalInstruments.VI.Dfir {
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.VI.Dfir;
    using NationalInstruments.Data;
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Expressions.Dfir;
    using NationalInstruments.NativeTarget.Compiler.Dfir;
    using NationalInstruments.DataTypes;
    using NationalInstruments.VI.CommonModel;
    
    #region Type FeedbackNodeDfirImplementation
    public class FeedbackNodeDfirImplementation : PluginNode {
        // start properties from RTTI
        public NationalInstruments.VI.CommonModel.InitializerType InitializerType {
            get {
                return _initializerType;
                
            }
        }
        public bool EnableTerminalVisible { get; set;}
        public Int32 DelayCount { get; set;}
        public ValriTor DataType { get; set;}
        /// <summary>
        /// Defaults to OnFirstCall and is read-only, so only the constructors can set it, unlike
        /// the other three settings, which are writable properties.
        /// </summary>
        private readonly NationalInstruments.VI.CommonModel.InitializerType _initializerType = NationalInstruments.VI.CommonModel.InitializerType.OnFirstCall;
        // end properties from RTTI
        
        // start constructors
        public FeedbackNodeDfirImplementation(Node parentNode, 
                        PluginNodeTerminalInfo terminalInfo , 
                         NationalInstruments.VI.CommonModel.InitializerType initializerType, 
                         bool enableTerminalVisible, 
                         Int32 delayCount, 
                         ValriTor dataType
                        )
            : base(parentNode, terminalInfo){
            // Any initializer type other than OnFirstCall throws NotSupportedException before any
            // setting is stored.
            if (initializerType != NationalInstruments.VI.CommonModel.InitializerType.OnFirstCall) {
                throw new System.NotSupportedException("only OnFirstCall is supported from UI right now");
            }
            
            _initializerType = initializerType;
            
            EnableTerminalVisible = enableTerminalVisible;
            
            DelayCount = delayCount;
            
            DataType = dataType;
        }
        public FeedbackNodeDfirImplementation(Node parentNode, 
                        FeedbackNodeDfirImplementation nodeToCopy,
                        NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo){
            // The copy constructor does not repeat the OnFirstCall check; it takes the value
            // straight from the node being copied.
            _initializerType = nodeToCopy.InitializerType;
            
            EnableTerminalVisible = nodeToCopy.EnableTerminalVisible;
            
            DelayCount = nodeToCopy.DelayCount;
            
            DataType = nodeToCopy.DataType;
        }
        // end constructors
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies go through the copy constructor, so every setting is carried into the node
            // under the new parent.
            return new FeedbackNodeDfirImplementation(newParentNode,  this, copyInfo);
        }
        
        public override bool SynchronizeAtNodeBoundaries {
            get {return  false ;}
        } 

        public override Task DecomposeAsync(
            	Diagram diagram, 
            	DecompositionTerminalAssociator terminalAssociator, 
            	ISemanticAnalysisTargetInfo targetInfo, 
            	CompileCancellationToken cancellationToken) {
            
            // OnFirstCall maps to InitStyle.OnFirstCall and any other value maps to ExplicitInit;
            // EnableTerminalVisible, DelayCount and DataType pass straight through.
            FeedbackInputNode feedbackInputNode = FeedbackInputNode.Create(diagram, 
                EnableTerminalVisible, 
                DelayCount, 
                InitializerType == InitializerType.OnFirstCall ? InitStyle.OnFirstCall : InitStyle.ExplicitInit, 
                null, 
                DataType);
            // The output half is obtained from the input node rather than created separately.
            FeedbackOutputNode feedbackOutputNode = feedbackInputNode.OutputNode;
                
            // associate dfir terminals to new lib node terminals
            terminalAssociator.AssociateTerminalByName("initial value", feedbackOutputNode.InitTerminal);
            // These names must match the terminal names this plugin node was built with. The
            // initial value goes to the output node's init terminal, while input and output are
            // split across the two nodes.
            terminalAssociator.AssociateTerminalByName("input", feedbackInputNode.FeedbackTerminal);
            terminalAssociator.AssociateTerminalByName("output", feedbackOutputNode.OutputTerminal);
            if (EnableTerminalVisible) {
                // The enable terminal is associated only when it is visible, so a hidden enable
                // terminal is left unmapped.
                terminalAssociator.AssociateTerminalByName("enable?", feedbackInputNode.EnableTerminal);
            }

            // All of the work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }



        #region DecomposeWhen 
        
        /// <summary>
        /// BeforeSemanticAnalysis means DecomposeAsync above is called for this node before semantic
        /// analysis runs.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(
            ISemanticAnalysisTargetInfo targetInfo) {
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        #endregion

        // start task methods
        // end task methods
    }
    #endregion
}
