/*
 * Defines the Wait on Occurrence primitive, a plugin primitive with four terminals: timed out,
 * ignore previous, occurrence and timeout in milliseconds, in that index order. The static
 * constructor builds the terminal list and primitive data once, and fixed-index accessors read
 * Terminals in the same order. Type propagation runs the base connection checks and defaults, then
 * types the occurrence terminal as an occurrence or as the wired integer type. Unlike the base
 * rule, it always reports side effects, and it is always decomposed into a legacy primitive.
 */
namespace NationalInstruments.VI.Dfir {
    using System;
    using System.Collections.Generic;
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
    
    #region Type WaitOnOccurrencePrimitive
    public class WaitOnOccurrencePrimitive : PluginPrimitiveNode  {
        // start type statics
        private static NationalInstruments.Dfir.TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Order matters: GetTerminalInfo keeps it, so the accessors' indices 0 to 3 depend on this
        /// exact sequence.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData ;
        public const int StaticResourceId = 1701;
        static WaitOnOccurrencePrimitive() {
            #region initialize terminal data
            // Timed out and ignore previous are built with PFTypes.Boolean. Occurrence and timeout
            // in milliseconds are built with PFTypes.Int32, and propagation later refines
            // occurrence.
            _terminalData = new List<TypeSpecificTerminalData>() {
                new NationalInstruments.Dfir.TypeSpecificTerminalData("timed out", 
                    0, 
                    -1, 
                    false, 
                    true, 
                    false, 
                    false, 
                    false, 
                    false, 
                    false, 
                    NationalInstruments.DataTypes.PFTypes.Boolean), 
                new NationalInstruments.Dfir.TypeSpecificTerminalData("ignore previous", 
                    1, 
                    -1, 
                    true, 
                    false, 
                    false, 
                    false, 
                    false, 
                    false, 
                    false, 
                    NationalInstruments.DataTypes.PFTypes.Boolean), 
                new NationalInstruments.Dfir.TypeSpecificTerminalData("occurrence", 
                    2, 
                    -1, 
                    true, 
                    false, 
                    true, 
                    false, 
                    false, 
                    false, 
                    false, 
                    NationalInstruments.DataTypes.PFTypes.Int32), 
                new NationalInstruments.Dfir.TypeSpecificTerminalData("timeout in milliseconds", 
                    3, 
                    -1, 
                    true, 
                    false, 
                    false, 
                    false, 
                    false, 
                    false, 
                    false, 
                    NationalInstruments.DataTypes.PFTypes.Int32)
            }; 
            #endregion
            #region initialize prim data
            
            // Built after the terminal list because it holds that list; shared by every instance
            // through StaticTypeSpecificData.
            _primitiveData = new TypeSpecificPrimitiveData(
                NationalInstruments.Dfir.PrimitiveProc.DataAccessAndComputation,
                39,
                "Wait on Occurrence",
                StaticResourceId,
                4,
                3,
                1,
                0x12C4,
                4,
                0,
                false,
                _terminalData,
                false,
                true,
                false);
            #endregion
        }
        // end type statics
        // start statics
       
        
        // end statics
        
        // start members
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Overrides the base rule, which would read the Functional flag; this node reports
                // side effects whatever the primitive data says.
                return RuntimeBehaviorFlags.HasSideEffects;
            }
        }
        // end members
        
        // start constructors
        private WaitOnOccurrencePrimitive(Diagram diagram) 
            : base(diagram, GetTerminalInfo(_terminalData)) {
        }
        
        /// <summary>
        /// Private, so new copies are made only through CopyNodeInto.
        /// </summary>
        private WaitOnOccurrencePrimitive(Diagram newParentDiagram, 
                              WaitOnOccurrencePrimitive nodeToCopy, 
                              NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) {
        }
        // end constructors
        
        // start factories
        public static WaitOnOccurrencePrimitive Create(Diagram diagram) 
        {
            return new WaitOnOccurrencePrimitive(diagram);
        }
        // end factories
        
        // start properties
        public override int ResourceId { get { return StaticResourceId; } }
        public static TypeSpecificPrimitiveData StaticTypeSpecificData {
            get { return _primitiveData; }
        }
        public override TypeSpecificPrimitiveData TypeSpecificData {
            get { return StaticTypeSpecificData; }
        } 
        // end properties
        
        #region Terminals 
        
        #endregion
        
        // start terminal methods
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index) {
            // Valid indices are 0 to 3. For example, 4 fails index < 4 and -1 fails !(index < 0),
            // and both are rejected with ExceptionGenerator.ArgumentOutOfRange.
            Verifier.Verify<int>(index, index < 4 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");

            return _terminalData[index];
        }
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index) {
            return GetStaticTypeSpecificTerminalData(index);
        }
        // end terminal methods
        
        // start copy
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast to Diagram, so any other parent node type throws
            // InvalidCastException.
            return new WaitOnOccurrencePrimitive((Diagram)newParentNode,  this, copyInfo);
        }
        // end copy
        
        // start accessors
        public Terminal TimedOutTerminal { get {return Terminals[0]; } }
        
        public Terminal IgnorePreviousTerminal { get {return Terminals[1]; } }
        
        public Terminal OccurrenceTerminal { get {return Terminals[2]; } }
        
        /// <summary>
        /// Each accessor reads this node's own Terminals by fixed index, so these indices must
        /// change with any reordering of the terminal list.
        /// </summary>
        public Terminal TimeoutInMillisecondsTerminal { get {return Terminals[3]; } }
        
        // end accessors
        
            
    #region Type Propagation 
        
        public override Task DoTypePropagationAsync(Node node, 
            NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, 
            CompileCancellationToken cancellationToken) {
            // The base pass checks required and recommended terminals and resets all four
            // terminals to their defaults. It must come first, or it would undo the occurrence
            // typing below.
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // This is the type when the occurrence terminal is unwired or its source is not an
            // integer.
            OccurrenceTerminal.DataType = PFTypes.Occurrence;
            // When wired to an integer source, the terminal takes that source's type instead, so
            // integer occurrence values flow through without a type change.
            if (OccurrenceTerminal.IsConnected && (OccurrenceTerminal.ConnectedTerminal.DataType.IsInteger())) {
                OccurrenceTerminal.DataType = OccurrenceTerminal.ConnectedTerminal.DataType;
            }
            // Nothing is awaited, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion
        
   

        #region DecomposeWhen 
        
        public override DecomposeStrategy DecomposeWhen(
            ISemanticAnalysisTargetInfo targetInfo) {
            // Same strategy as the base class: the node is decomposed every time, through the base
            // DecomposeAsync.
            return DecomposeStrategy.Always;
        }

        #endregion

        // start task methods
        // end task methods
    }
    #endregion
}
