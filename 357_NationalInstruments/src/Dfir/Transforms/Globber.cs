using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Provides the globbing primitive for globbing clumps of a Clumper object.
    /// </summary>
    internal sealed class Globber
    {
        /// <summary>
        /// The Attribute name used for finding the globber list.
        /// </summary>
        public static readonly AttributeDescriptor ListOfGlobsAttributeName = new AttributeDescriptor("Globber:ListOfGlobs", false);

        /// <summary>Collection of Glob that are relevant to this globber.</summary>
        private readonly List<Glob> _globs;

        /// <summary><see cref="Clumper"/> used to build the glob list.</summary>
        private Clumper Clumper { get; set; }

        /// <summary>Gets the list of globs.</summary>
        public IList<Glob> Globs
        {
            get { return _globs; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Globber"/> class with given clumper.
        /// </summary>
        /// <param name="clumper">The Clumper which the globber works on.</param>
        public Globber(Clumper clumper)
        {
            // The constructor does not build any globs itself; the list stays empty until the Glob
            // method is called.
            Verifier.VerifyArgumentIsNotNull(clumper, "clumper");

            Clumper = clumper;
            _globs = new List<Glob>();
        }

        /// <summary>
        /// This method globs the clumps that contribute to the compilation of Clumper.
        /// </summary>
        /// <param name="clumpAssigner"><see cref="IClumpToGlobAssigner"/> that creates globs from clumps.</param>
        public void Glob(IClumpToGlobAssigner clumpAssigner)
        {
            Verifier.VerifyArgumentIsNotNull(clumpAssigner, "clumpAssigner");

            // Create globs from clumps
            clumpAssigner.AssignClumpsToGlobs(Clumper.DiagramClumps);
            // Enumerate clumps
            Clumper.SetClumpIds();
            // Generate parallel bits
            Clumper.SetClumpParallelBits();
            // Always separate the root clump
            Clump rootClump = Clumper.RootClump;
            // The root clump always gets a glob of its own, which is added first and is never
            // shared with any other clump.
            rootClump.Glob = new Glob();
            _globs.Add(rootClump.Glob);
            rootClump.Glob.AddClump(rootClump);

            // Add the clumps in the clumper to the globs created
            foreach (Clump dclump in Clumper.DiagramClumps)
                foreach (Clump clump in dclump.ClumpsOfDiagram)
                {
                    // Add to owner's glob or own glob
                    if (clump.Owner != null)
                    {
                        //an expanded group cannot be in a glob by itself. merge it with the ones it depends on
                        clump.Glob = clump.Owner.Glob;
                        clump.Glob.AddClump(clump);
                    }
                    else
                    {
                        // A clump without an owner starts a new glob, so every glob in the list
                        // has exactly one clump without an owner.
                        clump.Glob = new Glob();
                        _globs.Add(clump.Glob);
                        clump.Glob.AddClump(clump);
                    }
                }
        }
    }
}
