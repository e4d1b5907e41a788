using System;
using System.Collections.Generic;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Divides the clumps into separate globs in a manner that allows sharing
    /// </summary>
    internal class Globber
    {
        /// <summary>
        /// AttributeDescriptor of the attribute that stores the list of Globs onto the root clump of a diagram.
        /// </summary>
        public static readonly AttributeDescriptor ListOfGlobsAttributeName =
            new AttributeDescriptor("Globber:ListOfGlobs", false);

        /// <summary>
        /// Basic Glob Assigner
        /// </summary>
        private class BasicAssignClumpsToGlobs : IAssignClumpsToGlobs
        {
            /// <summary>
            /// Method that allows the clump assigner to dictate how clumps are assigned to globs. In this case,
            /// secondary clumps are put into the same glob as their parent, while clumps that share instead go into separate
            /// globs.
            /// </summary>
            /// <param name="diagramClumps"></param>
            public void AssignClumpsToGlobs(IList<Clump> diagramClumps)
            {
                Verifier.VerifyArgumentIsNotNull(diagramClumps, "diagramClumps");

                // After this pass:
                //
                // 1) Primary clumps will have only primary clumps after them (if any),
                //      unless the clump is the only clump of the diagram (i.e. no sharing).
                // 2) Given a set of primary clumps, clumps that share the longest will appear after clumps that
                //      share less. This will prevent the case where a clump shares for loop 2 and is immediatelly
                //      after the primary clump for loop 1. It will instead ensure it is placed after the primary
                //      clump of loop 2.
                foreach (Clump className in diagramClumps)
                {
                    List<Clump> diagramList = className.ClumpsOfDiagram;
                    if (diagramList.Count != 1)
                    {
                        foreach (Clump diagramClump in diagramList)
                        {
                            List<Clump> downstreamClumps = diagramClump.DownstreamClumps;
                            // Index of the last element; with an empty downstream list this is -1,
                            // and FindBestClumpForGlob then reports -1 so no swap happens below.
                            var numClumps = downstreamClumps.Count - 1;

                            int clumpToMoveToEndIndex;
                            // True only when a primary clump with positive MaxShareableDepth
                            // exists; otherwise the out index is the last non-best clump or -1,
                            // and no ownership is changed.
                            if (FindBestClumpForGlob(downstreamClumps, out clumpToMoveToEndIndex))
                            {
                                Verifier.Verify(
                                    clumpToMoveToEndIndex, clumpToMoveToEndIndex >= 0 && clumpToMoveToEndIndex < downstreamClumps.Count,
                                    ExceptionGenerator.InvalidOperation, "clumpToMoveToEndIndex");
                                Clump clump = downstreamClumps[clumpToMoveToEndIndex];

                                // Only a clump that is the diagram clump itself or currently holds
                                // the last-diagram-share flag passes that flag on, so at most one
                                // clump in this chain keeps IsLastDiagramShare set.
                                if (diagramClump.IsDiagramClump || diagramClump.IsLastDiagramShare)
                                {
                                    clump.SharesWithDiagram = true;
                                    clump.IsLastDiagramShare = true;
                                    diagramClump.IsLastDiagramShare = false;
                                }

                                // The new owner is taken from the parent's owner when the parent
                                // is secondary, so secondary clumps point one level up to the
                                // primary clump rather than forming a chain of owners.
                                Clump diagramClumpOwner = diagramClump;
                                if (!diagramClumpOwner.IsDiagramClump && (diagramClumpOwner.Owner != null))
                                {
                                    diagramClumpOwner = diagramClumpOwner.Owner;
                                }

                                clump.Owner = diagramClumpOwner;
                            }

                            // FindBestClump should give us a positive value in all other cases.
                            if (clumpToMoveToEndIndex >= 0)
                            {
                                Verifier.Verify(
                                    clumpToMoveToEndIndex, (clumpToMoveToEndIndex < downstreamClumps.Count),
                                    ExceptionGenerator.InvalidOperation, "clumpToMoveToEndIndex");
                                Clump clump = downstreamClumps[clumpToMoveToEndIndex];
                                // The chosen clump is swapped with the last element rather than
                                // shifted, so the relative order of the other clumps is not kept;
                                // the diagram clump itself is never moved.
                                if (!clump.IsDiagramClump && !ReferenceEquals(downstreamClumps[numClumps], clump))
                                {
                                    downstreamClumps[clumpToMoveToEndIndex] = downstreamClumps[numClumps];
                                    downstreamClumps[numClumps] = clump;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Picks the clump from the dowstreamclumps list that should be moved to the end of the list
            /// if it were combined with its parent into the same glob.
            /// </summary>
            /// <param name="downstreamClumps"></param>
            /// <param name="clumpToMoveToEndIndex"></param>
            private static bool FindBestClumpForGlob(IList<Clump> downstreamClumps, out int clumpToMoveToEndIndex)
            {
                // Starting at 0 means a primary clump must have a MaxShareableDepth of at least 1
                // to be chosen; ties keep the earliest index because the comparison is strict.
                int bestMaxShareableDepth = 0;
                int bestClumpIndex = -1;
                int secondaryClumpIndex = -1;

                // We want a clump that will share deep inside primary clumps. This way
                // if it doesn't share with the diagram, no primary clumps will remain after
                // it.
                for (int i = 0; i < downstreamClumps.Count; i++)
                {
                    Clump clump = (Clump)downstreamClumps[i];
                    // A clump with no Owner is primary; any clump that loses the comparison,
                    // primary or not, overwrites secondaryClumpIndex, so it ends as the last such
                    // index.
                    bool isPrimaryClump = (clump.Owner == null);
                    int maxShareableDepth = clump.MaxShareableDepth; 
                    if (isPrimaryClump && maxShareableDepth > bestMaxShareableDepth)
                    {
                        bestClumpIndex = i;
                        bestMaxShareableDepth = maxShareableDepth;
                    }
                    else
                    {
                        secondaryClumpIndex = i;
                    }
                }

                // If we have a clump that would potentially share inside a primary clump.
                bool foundSuitableClump = false;
                if (bestMaxShareableDepth > 0)
                {
                    foundSuitableClump = true;
                    clumpToMoveToEndIndex = bestClumpIndex;
                }
                else
                {
                    clumpToMoveToEndIndex = secondaryClumpIndex;
                }

                return foundSuitableClump;
            }
        }

        private readonly List<Glob> _globs;

        /// <summary>
        /// Construct a globber object based on the clumpsForThisDiagram collection.
        /// </summary>
        /// <param name="clumper"></param>
        public Globber(Clumper clumper)
        {
            Verifier.VerifyArgumentIsNotNull(clumper, "clumper");

            Clumper = clumper;
            _globs = new List<Glob>();
        }

        /// <summary>
        /// A default clump assigner
        /// </summary>
        public static IAssignClumpsToGlobs DefaultAssignClumpsToGlobs => new BasicAssignClumpsToGlobs();

        /// <summary>
        /// Gets and sets the Clumper.
        /// </summary>
        private Clumper Clumper { get; set; }

        /// <summary>
        /// Returns a list of the Globs that were being worked with.
        /// </summary>
        public List<Glob> Globs => _globs;

        /// <summary>
        /// Method globs using the clump assigner provided.
        /// </summary>
        /// <param name="clumpAssigner"></param>
        public void Glob(IAssignClumpsToGlobs clumpAssigner)
        {
            Verifier.VerifyArgumentIsNotNull(clumpAssigner, "clumpAssigner");

            // First we order the clumps on diagram so that clumps that share with other clumps
            // appear after clumps that they share with.
            clumpAssigner.AssignClumpsToGlobs(Clumper.DiagramClumps);

            // Renumber the clumps so that clumps on other diagrams clumps share towards the end
            // of the list. This allows us to know that we can consider indices that don't
            // belong to a subset of clumps when determining the partition of space.
            Clumper.SetClumpIds();

            // Set the parallel bit on the clump if we spawn it in parallel with another clump.
            Clumper.SetClumpParallelBits();

            // Create a glob for the root clump and add it to the globs list. Also register that glob with the root clump.
            Clump rootClump = Clumper.RootClump;
            // The root glob is created first so it is always the first entry in Globs.
            rootClump.Glob = new Glob();
            _globs.Add(rootClump.Glob);
            rootClump.Glob.AddClump(rootClump);

            // Iterate over all the other diagrams.
            // NOTE: We don't iterate over the root diagram twice because it contains only one clump and all the clumps
            //       contain a reference to their parent.
            foreach (Clump subroutineClump in Clumper.DiagramClumps)
            {
                // Iterate over all the clumps on this diagram.
                foreach (Clump clump in subroutineClump.ClumpsOfDiagram)
                {
                    // If this is a secondary clump then add it to its parents glob.
                    if (clump.Owner != null)
                    {
                        // Relies on the owner's Glob already being set, so an owner must be
                        // visited before its secondary clumps in this iteration order; otherwise
                        // Glob is null here.
                        clump.Glob = clump.Owner.Glob;
                        clump.Glob.AddClump(clump);
                    }
                    else // Must be a primary clump, so add it to its own glob.
                    {
                        clump.Glob = new Glob();
                        _globs.Add(clump.Glob);
                        clump.Glob.AddClump(clump);
                    }
                }
            }
        }
    }
}
