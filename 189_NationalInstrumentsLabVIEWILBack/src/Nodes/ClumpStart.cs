using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.DataTypes;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ExecutionFramework;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// ClumpStart
    public class ClumpStart : Node
    {
        private List<ClumpEnd> _upstreamClumpEndNodes;

        /// Constructor
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="nodeid", Justification="TODO")]
        public ClumpStart(Element parent, int nodeid)
            : base(parent, nodeid, "ClumpStart")
        {
            this._upstreamClumpEndNodes = new List<ClumpEnd>();
            // Assumed true until an upstream end in the same glob is added.
            this.IsStartOfGlob = true;
        }
        internal int NumberOfUpstreamClumps
        {
            get
            {
                // ClumpEnd uses a count above one to decide whether it needs a wait handle.
                return _upstreamClumpEndNodes.Count;
            }
        }

        /// Gets or sets a value indicating whether this instance is true if start of glob.
        /// (If UpstreamClump end is within same Glob, then NO)
        ///   true if this instance is start of glob; otherwise, false.
        internal bool IsStartOfGlob
        {
            get;
            private set;
        }

        /// Returns a read-only version of _upstreamClumpEndNodes.
        /// A read-only version of _upstreamClumpEndNodes.
        internal ReadOnlyCollection<ClumpEnd> UpstreamClumpEndNodes
        {
            get
            {
                return _upstreamClumpEndNodes.AsReadOnly();
            }
        }

        /// Connects the clump start and end.
        /// The clump end.
        public void ConnectClumpStartAndEnd(ClumpEnd clumpEnd)
        {
            this.AddUpstreamClumpEnd(clumpEnd);
            clumpEnd.AddDownstreamClumpStart(this);
        }

        /// Adds the clump ends.
        /// The clump end.
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="ClumpEnd", Justification="TODO")]
        internal void AddUpstreamClumpEnd(ClumpEnd clump)
        {
            // Order matters for IsStartOfGlob: ParentGlob of both nodes must already be set when
            // linking.
            LogicException.Assert(!this._upstreamClumpEndNodes.Contains(clump), "Should not add the same ClumpEnd twice.");

            _upstreamClumpEndNodes.Add(clump);

            if (clump.ParentGlob == this.ParentGlob)
            {
                this.IsStartOfGlob = false;
            }
        }

        /// Compiles the node
        /// The IL wrapper generator
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="WaitHandle", Justification="TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            MethodInfo waitForClump = typeof(ExecutionContextManager).GetMethod("WaitForClump");

            // wait for each clump end to finish
            foreach(ClumpEnd clump in _upstreamClumpEndNodes)
            {
                // prevent waiting if the clump end is within the same Glob, or the GlobCall is the sister of the clump end
                if (clump.ParentGlob != this.ParentGlob && this.ParentGlob.CallingClump != clump)
                {
                    LogicException.Assert(clump.WaitHandle != null, "Trying to Wait on a clump that didn't think it needed a WaitHandle.");

                    clump.WaitHandle.LoadOnStack(generator);
                    generator.EmitCall(waitForClump);
                }
            }

            this.Compiled = true;
        }
    }
}
