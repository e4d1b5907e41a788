/*
 * Marks the end of a clump and, when compiled, starts downstream globs and signals anything
 * waiting on it. ConnectClumpStartAndEnd links it with a ClumpStart on both sides. CompileTypes
 * creates a wait-handle field in the enclosing VirtualInstrument's data context, but only when a
 * downstream ClumpStart lies in another glob and has more than one upstream clump. Compile then
 * invokes each not-yet-invoked glob that such a start begins and, if the handle exists, emits a
 * SignalClump call on it. CompileTypes must run before Compile, or WaitHandle stays null and no
 * signal is emitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ExecutionFramework;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;
using System.Threading;
using NationalInstruments.SourceModel.Modeling;
using System.Collections.ObjectModel;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// ClumpEnd
    public class ClumpEnd : Node
    {
        /// <summary>
        /// Duplicates are rejected by the assert in AddDownstreamClumpStart.
        /// </summary>
        private List<ClumpStart> _downstreamClumpStartNodes;

        /// Constructor
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="nodeid", Justification="TODO")]
        public ClumpEnd(Element parent, int nodeid)
            : base(parent, nodeid, "ClumpEnd")
        {
            _downstreamClumpStartNodes = new List<ClumpStart>();
        }

        /// Gets the wait handle.
        /// The wait handle.
        internal IStackObject WaitHandle
        {
            get;
            private set;
        }

        /// Returns a read-only version of _downstreamClumpStartNodes.
        /// A read-only version of _downstreamClumpStartNodes.
        internal ReadOnlyCollection<ClumpStart> DownstreamClumpStartNodes
        {
            get
            {
                return _downstreamClumpStartNodes.AsReadOnly();
            }
        }

        /// Connects the clump start and end.
        /// The clump start.
        public void ConnectClumpStartAndEnd(ClumpStart clumpStart)
        {
            // Updates both nodes; calling AddDownstreamClumpStart alone would leave the ClumpStart
            // without this upstream end.
            this.AddDownstreamClumpStart(clumpStart);
            clumpStart.AddUpstreamClumpEnd(this);
        }

        /// Adds the downstream clump start.
        /// The clump start.
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="ClumpStart", Justification="TODO")]
        internal void AddDownstreamClumpStart(ClumpStart clump)
        {
            LogicException.Assert(!this._downstreamClumpStartNodes.Contains(clump), "Should not add the same ClumpStart twice.");

            _downstreamClumpStartNodes.Add(clump);
        }
        
        #region Implementation Methods

        /// Compiles the node
        /// The IL wrapper generator
        internal override void Compile(ILGeneratorWrapper generator)
        {
            foreach (ClumpStart clumpStart in _downstreamClumpStartNodes)
            {
                // HasBeenInvoked keeps a glob from being invoked twice when several clump ends
                // feed its start; starts inside this clump's own glob are skipped.
                if (clumpStart.ParentGlob != this.ParentGlob && clumpStart.IsStartOfGlob && !clumpStart.ParentGlob.HasBeenInvoked())
                {
                    clumpStart.ParentGlob.InvokeGlob(generator, this);
                }
            }
            if (WaitHandle != null)
            {
                // The handle is loaded as the argument to SignalClump.
                MethodInfo signalClump = typeof(ExecutionContextManager).GetMethod("SignalClump");
                WaitHandle.LoadOnStack(generator);
                generator.EmitCall(signalClump);
            }
            this.Compiled = true;
        }

        /// Compiles the types.
        /// The type builder info.
        internal override void CompileTypes(TypeBuilderInfo typeBuilderInfo)
        {
            foreach (ClumpStart clumpStart in _downstreamClumpStartNodes)
            {
                // One handle per ClumpEnd serves all its downstream starts, so the loop stops at
                // the first start that needs one.
                if (clumpStart.ParentGlob != this.ParentGlob && clumpStart.NumberOfUpstreamClumps > 1)
                {
                    VirtualInstrument virtualInstrument = FindParentOfType<VirtualInstrument>();
                    WaitHandle = new UnserializedDataContextField(virtualInstrument, "waithandle", BuiltinDataType.FromType(typeof(WaitHandle)), _initializeWaitHandleDelegate);
                    break;
                }
            }
        }

        // Will be invoked during DataContext constructor to initialize WaitHandle
        private static UnserializedDataContextField.LoadInitialValue _initializeWaitHandleDelegate = (gen) =>
        {
            // Emits only the AllocateWaitHandle call, with no arguments pushed first.
            MethodInfo allocateWaitHandle = typeof(ExecutionContextManager).GetMethod("AllocateWaitHandle");
            gen.EmitCall(allocateWaitHandle);
        };

        #endregion
    }
}
