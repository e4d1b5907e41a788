/*
 * Provides the shared base for plugin primitives whose behaviour is driven by static per-type
 * data: subclasses supply a resource id, a TypeSpecificPrimitiveData and per-index terminal data.
 * From that data the base derives the terminal info used at construction, the runtime side-effect
 * flag, the required and recommended terminal checks, the default terminal types during type
 * propagation, and decomposition into a legacy primitive.
 */
namespace NationalInstruments.VI.Dfir {
    using System;
    using System.Collections.Generic;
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
    
    #region Type PluginPrimitiveNode
    public abstract class PluginPrimitiveNode : PluginNode  {
        // start statics
        // end statics
        
        // start abstract properties
        public abstract int ResourceId { get; }
        /// <summary>
        /// Read afresh by RuntimeBehavior, DecomposeAsync and both terminal loops, so all of them
        /// follow whatever the subclass returns.
        /// </summary>
        public abstract TypeSpecificPrimitiveData TypeSpecificData { get; }
        // end abstract properties
        
        // start members
        // end members
        
        // start constructors
        protected PluginPrimitiveNode(Node parentNode, 
                        PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo) {}
            
        protected PluginPrimitiveNode(Node parentNode, 
                        PluginNode nodeToCopy, 
                        NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo) {}
        // end constructors
        
        // start virtual properties
        public override RuntimeBehaviorFlags RuntimeBehavior {
            get {
                // A primitive not marked Functional is reported as having side effects; a
                // functional one reports none.
                if(!TypeSpecificData.Functional) {
                    return RuntimeBehaviorFlags.HasSideEffects;
                }
                else
                {
                    return RuntimeBehaviorFlags.None;
                }
            }
        }
        // end virtual properties
        
        // start virtual methods
        public abstract TypeSpecificTerminalData GetTypeSpecificTerminalData(int index) ;
        
        #region DecomposeWhen 
        
        public override DecomposeStrategy DecomposeWhen(
            ISemanticAnalysisTargetInfo targetInfo) {
            // Default strategy is to decompose in every case; subclasses may override it.
            return DecomposeStrategy.Always;
        }

        #endregion
        

        #region Decompose 
        
        public override Task DecomposeAsync(
            	Diagram diagram, 
            	DecompositionTerminalAssociator terminalAssociator, 
            	ISemanticAnalysisTargetInfo targetInfo, 
            	CompileCancellationToken cancellationToken) {
            // Passes the primitive data, its terminal list and ResourceId, so the legacy primitive
            // is built from the same static description as this node.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
            	diagram, 
            	terminalAssociator, 
            	TypeSpecificData, 
            	TypeSpecificData.TerminalData, 
            	ResourceId);
            return AsyncHelpers.CompletedTask;

        }

        #endregion
        

           
        #region Type Propagation 
        
        public override Task DoTypePropagationAsync(Node node, 
            NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, 
            CompileCancellationToken cancellationToken) {
            // Connection checks run before any terminal type is assigned.
            CheckRequiredRecommendedTerminals(node, typePropagationAccessor);

            // Loops up to NumTerminals from the primitive data, so node must have at least that
            // many terminals; each one is reset to its default data type.
            for (int i = 0; i < TypeSpecificData.NumTerminals; i++) {
                node.Terminals[i].DataType = GetTypeSpecificTerminalData(i).DefaultDataType;
            }
            return AsyncHelpers.CompletedTask;
        }

        #endregion
              
        // end virtual methods
        
        // start methods
        
        protected void CheckRequiredRecommendedTerminals(Node node, 
                NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor)
        {
            for (int i = 0; i < TypeSpecificData.NumTerminals; i++)
            {
                Terminal terminal = node.Terminals[i];
                TypeSpecificTerminalData tStfTD = GetTypeSpecificTerminalData(i);
                // The required check applies to every terminal, whatever its direction.
                if(tStfTD.Required) {
                	SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
                }
                
                // The recommended check applies only to inputs, so a recommended output is never
                // flagged.
                if(tStfTD.Recommended && terminal.IsInput) {
                    SemanticAnalysisTools.TestRecommendedTerminalConnected(terminal);
                }
            }
        }

        #region GetTerminalInfo 
        
        public static PluginNodeTerminalInfo GetTerminalInfo(List<TypeSpecificTerminalData> terminalData)
        {
            // Select keeps list order, so Terminals[i] on a new node matches terminalData[i]; the
            // subclasses' fixed-index accessors rely on this.
            return new PluginNodeTerminalInfo(terminalData.Select(data =>
                new CommonPluginNodeTerminalInfo {
                    Name = data.Name,
                    Direction = data.TerminalDirection,
                    DataType = data.DefaultDataType,
                    Usage = DetermineTerminalUsage(data)
                }).ToList());
        }
        
        private static TerminalUsage DetermineTerminalUsage(TypeSpecificTerminalData typeSpecificTerminalData)
        {
            // Required wins over Recommended: a terminal flagged as both gets
            // TerminalUsage.Required, and one with neither flag gets Optional.
            if (typeSpecificTerminalData.Required) {
                return TerminalUsage.Required;
            }
            if (typeSpecificTerminalData.Recommended)
            {
                return TerminalUsage.Recommended;
            }
            return TerminalUsage.Optional;
        }

        #endregion
         
        protected static NationalInstruments.CommonModel.SideIndex GetSideIndexFromTerminalHelper(IEnumerable<TypeSpecificTerminalData> terminalData, Terminal terminal)
        {
            // Matches by exact name and takes the first hit, so duplicate names resolve to the
            // earlier entry. When nothing matches, First throws InvalidOperationException.
            return terminalData.First(tstd => tstd.Name == terminal.Name).SideIndex;
        }


        // end methods
    }
    #endregion
}
