using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// A clump of a VI: a run of code with its own generator that starts once it has been fired
    /// FireCount times, and the clumps it fires when it ends.
    /// </summary>
    public class ClumpBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClumpBuilder"/> class.
        /// </summary>
        /// <param name="owningVI">The VI the clump belongs to.</param>
        public ClumpBuilder(ViBuilder owningVI)
        {
            OwningVI = owningVI;
            CodeGenerator = new ByteCodeGenerator(this);
            _DependentList = new List<ClumpBuilder>();
        }

        /// <summary>Gets the VI the clump belongs to.</summary>
        public ViBuilder OwningVI { get; private set; }

        /// <summary>Gets the generator of the clump's code.</summary>
        public ByteCodeGenerator CodeGenerator { get; private set; }

        /// <summary>Gets or sets how many times the clump must be fired before it runs.</summary>
        public ushort FireCount { get; set; }

        /// <summary>Gets or sets the clump's index in the target's clump table.</summary>
        public int Index { get; set; }

        /// <summary>Gets or sets the data that holds where a called clump returns to.</summary>
        public DataBuilder CallingClumpStore { get; set; }

        /// <summary>Gets the clumps fired when this clump ends.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "TODO")]
        public List<ClumpBuilder> _DependentList { get; private set; }
    }
}
