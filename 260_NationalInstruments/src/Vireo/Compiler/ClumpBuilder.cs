using System;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// A clump is a binary compatible with the vireo byte code verifier
    /// If we accept non-compliant binaries then we would need a new type of clump data structure for pushing this data
    /// across process boundaries
    /// </summary>
    [Serializable]
    public class ClumpBuilder
    {
        public VIBuilder OwningVI { get; }

        internal ByteCodeGenerator CodeGenerator { get; }

        public ushort FireCount { get; set; }
        public int Index { get; set; }
        public int ClumpId { get; set; }

        /// <summary>
        /// Each clump owns one ByteCodeGenerator, so labels defined through it can only be marked
        /// within this clump. FireCount, Index and IsOwned start at zero or false.
        /// </summary>
        public ClumpBuilder(VIBuilder owningVI, int clumpId)
        {
            OwningVI = owningVI;
            CodeGenerator = new ByteCodeGenerator(this);
            FireCount = 0;
            Index = 0;
            IsOwned = false;
            ClumpId = clumpId;
        }

        internal bool IsOwned {get; set;}

    }
}
