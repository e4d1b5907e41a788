/*
 * Defines the Set Occurrence primitive, a plugin primitive with one terminal named occurrence
 * whose layout and primitive data are built once in the static constructor. Instances come only
 * from Create or from copying. Type propagation runs the base checks and defaults, then types the
 * terminal as SolvaNia.Occurrence unless it is wired to an integer, in which case it takes the
 * wired type. Decomposition uses the base strategy.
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
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.DataTypes;
    
    #region Type SetOccurrencePrimitive
    public class SetOccurrencePrimitive : PluginPrimitiveNode  {
        // start type statics
        private static NationalInstruments.Dfir.TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Shared by all instances; list order fixes the order of Terminals, so index 0 is the
        /// occurrence terminal.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData ;
        public const int StaticResourceId = 1702;
        static SetOccurrencePrimitive() {
            #region initialize terminal data
            // Built before the primitive data, which takes this list as an argument.
            _terminalData = new List<TypeSpecificTerminalData>() {
                new NationalInstruments.Dfir.TypeSpecificTerminalData("occurrence", 
                    0, 
                    -1, 
                    true, 
                    false, 
                    true, 
                    false, 
                    false, 
                    false, 
                    false, 
                    NationalInstruments.DataTypes.PFTypes.Int32)
            }; 
            #endregion
            #region initialize prim data
            
            // Created once and shared through StaticTypeSpecificData and TypeSpecificData;
            // StaticResourceId is embedded here and is also returned by ResourceId.
            _primitiveData = new TypeSpecificPrimitiveData(
                NationalInstruments.Dfir.PrimitiveProc.DataAccessAndComputation,
                40,
                "Set Occurrence",
                StaticResourceId,
                1,
                1,
                0,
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
        private SetOccurrencePrimitive(Diagram diagram) 
            : base(diagram, GetTerminalInfo(_terminalData)) {
        }
        
        /// <summary>
        /// Private copy constructor, reached only through CopyNodeInto.
        /// </summary>
        private SetOccurrencePrimitive(Diagram newParentDiagram, 
                              SetOccurrencePrimitive nodeToCopy, 
                              NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) {
        }
        // end constructors
        
        // start factories
        public static SetOccurrencePrimitive Create(Diagram diagram) 
        {
            return new SetOccurrencePrimitive(diagram);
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
            // Only index 0 passes, because the list has one entry; index -1 or 1 is rejected with
            // ExceptionGenerator.ArgumentOutOfRange.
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
            // Casts the new parent to Diagram, so copying under a non-Diagram node throws
            // InvalidCastException.
            return new SetOccurrencePrimitive((Diagram)newParentNode,  this, copyInfo);
        }
        // end copy
        
        // start accessors
        public Terminal OccurrenceTerminal { get {return Terminals[0]; } }
        
        // end accessors
        
            
    #region Type Propagation 
        
        public override Task DoTypePropagationAsync(Node node, 
            NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, 
            CompileCancellationToken cancellationToken) {
            // The base pass tests the required and recommended terminals and assigns defaults. It
            // has to run first so that the assignments below are not overwritten.
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // This type is used when the terminal is unwired or is wired to a non-integer source.
            OccurrenceTerminal.DataType = SolvaNia.Occurrence;
            // When wired to an integer source, the terminal takes the source's own type instead,
            // so the two ends of the wire agree.
            if (OccurrenceTerminal.IsConnected && (OccurrenceTerminal.ConnectedTerminal.DataType.IsInteger())) {
                OccurrenceTerminal.DataType = OccurrenceTerminal.ConnectedTerminal.DataType;
            }
            // Everything here runs synchronously, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion

        // start task methods
        // end task methods
    }
    #endregion
}
