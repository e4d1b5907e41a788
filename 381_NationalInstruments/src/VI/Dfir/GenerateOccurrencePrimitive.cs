/*
 * Defines the Generate Occurrence primitive as a plugin primitive with one terminal named
 * occurrence. A static constructor builds the terminal list and the shared primitive data once.
 * Instances are made only through Create or by copying, and they take their terminal layout from
 * that list. Type propagation first runs the base pass and then sets the terminal to the
 * occurrence type, and the node is always decomposed by the base class into a legacy primitive.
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
    
    #region Type GenerateOccurrencePrimitive
    public class GenerateOccurrencePrimitive : PluginPrimitiveNode  {
        // start type statics
        private static NationalInstruments.Dfir.TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Shared by all instances and read by index through GetStaticTypeSpecificTerminalData; its
        /// order fixes the order of Terminals.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData ;
        public const int StaticResourceId = 1700;
        static GenerateOccurrencePrimitive() {
            #region initialize terminal data
            // The terminal list is built first because it is passed into the primitive data below.
            _terminalData = new List<TypeSpecificTerminalData>() {
                new NationalInstruments.Dfir.TypeSpecificTerminalData("occurrence", 
                    0, 
                    -1, 
                    false, 
                    true, 
                    false, 
                    false, 
                    false, 
                    false, 
                    true, 
                    NationalInstruments.DataTypes.PFTypes.Int32)
            }; 
            #endregion
            #region initialize prim data
            
            // Built once from the terminal list and StaticResourceId, and returned by both
            // StaticTypeSpecificData and TypeSpecificData.
            _primitiveData = new TypeSpecificPrimitiveData(
                NationalInstruments.Dfir.PrimitiveProc.DataAccessAndComputation,
                38,
                "Generate Occurrence",
                StaticResourceId,
                1,
                0,
                1,
                0x12C0,
                0,
                0,
                false,
                _terminalData,
                false,
                false,
                false);
            #endregion
        }
        // end type statics
        // start statics
       
        
        // end statics
        
        // start members
        // end members
        
        // start constructors
        private GenerateOccurrencePrimitive(Diagram diagram) 
            : base(diagram, GetTerminalInfo(_terminalData)) {
        }
        
        /// <summary>
        /// Private, like the diagram constructor, so copies are made only through CopyNodeInto.
        /// </summary>
        private GenerateOccurrencePrimitive(Diagram newParentDiagram, 
                              GenerateOccurrencePrimitive nodeToCopy, 
                              NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) {
        }
        // end constructors
        
        // start factories
        public static GenerateOccurrencePrimitive Create(Diagram diagram) 
        {
            return new GenerateOccurrencePrimitive(diagram);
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
            // Accepts only index 0, since there is one terminal. For example, index 1 fails index
            // < 1 and is rejected with ExceptionGenerator.ArgumentOutOfRange.
            Verifier.Verify<int>(index, index < 1 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");

            return _terminalData[index];
        }
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index) {
            return GetStaticTypeSpecificTerminalData(index);
        }
        // end terminal methods
        
        // start copy
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast to Diagram, so a parent of any other node type throws
            // InvalidCastException.
            return new GenerateOccurrencePrimitive((Diagram)newParentNode,  this, copyInfo);
        }
        // end copy
        
        // start accessors
        public Terminal OccurrenceTerminal { get {return Terminals[0]; } }
        
        // end accessors
        
            
    #region Type Propagation 
        
        public override Task DoTypePropagationAsync(Node node, 
            NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, 
            CompileCancellationToken cancellationToken) {
            // The base pass checks required and recommended terminals and assigns each terminal
            // its default data type. It finishes synchronously, so its returned task is not
            // awaited.
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Runs after the base pass, so the occurrence type replaces the default instead of
            // being overwritten by it.
            OccurrenceTerminal.DataType = PFTypes.Occurrence;
            return AsyncHelpers.CompletedTask;
        }

        #endregion

        #region DecomposeWhen 
        
        public override DecomposeStrategy DecomposeWhen(
            ISemanticAnalysisTargetInfo targetInfo) {
            // Always decomposed, so the base DecomposeAsync turns this node into a legacy
            // primitive on every compile.
            return DecomposeStrategy.Always;
        }

        #endregion

        // start task methods
        // end task methods
    }
    #endregion
}
