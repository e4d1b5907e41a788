using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// The Globber.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Globber", Justification = "TODO")]
    public class Globber
    {
        /// <summary>
        /// Name of the Attribute stored on the VI to denote the list of globs found.
        /// </summary>
        public const string ListOfGlobsAttributeName = "Globber:ListOfGlobs";

        /// <summary>
        /// Construct a Globber instance.
        /// </summary>
        /// <param name="clumper">An instance of a Clumper.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "clumper", Justification = "TODO")]
        public Globber(Clumper clumper)
        {
            Verifier.VerifyArgumentIsNotNull(clumper, "clumper");
            Clumper = clumper;
            // Globs accumulate across calls to Glob; calling it twice on one instance appends a
            // second set.
            _globs = new List<Glob>();
            
        }

        /// <summary>
        /// Default implementation of IAssignClumpsToGlobs you can pass to Glob().
        /// </summary>
        public static IAssignClumpsToGlobs DefaultAssignClumpsToGlobs
        {
            // Each access returns a new instance.
            get { return new BasicAssignClumpsToGlobs(); }
        }

        /// <summary>
        /// Access to the Clumper associated with this Globber.
        /// </summary>
        private Clumper Clumper {get;set;}

        /// <summary>
        /// Collection of Globs found by this globber.
        /// </summary>
        private List<Glob> _globs;

        /// <summary>
        /// Collection of Globs found by this globber.
        /// READ-ONLY property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Glob> Globs
        {
            get
            {
                // The live list is returned, so this is the same object GlobberTransform stores on
                // the VI.
                return _globs;
            }
        }

        /// <summary>
        /// Run the Globber to find Globs.
        /// This involves stealing snippets of code (in Clumps) from blocks of control flow
        /// (illegal from a ownership/hierarchical point of view) and grouping it so that it can be
        /// generated in situ of the control flow "downstream", to resolve the problem
        /// caused by clumps having upstream and downstream relationships.
        /// </summary>
        public void Glob(IAssignClumpsToGlobs clumpAssigner)
        {
            // The assigner runs first because the loop below reads Owner, which the assigner sets.
            Verifier.VerifyArgumentIsNotNull(clumpAssigner, "clumpAssigner");
            // At this point, the Clumps have been identified,
            // and we are ready to perform the first part of our Glob decomposition.
            clumpAssigner.AssignClumpsToGlobs(Clumper.DiagramClumps);

            // Set clump IDs for debugging view / purposes.
            Clumper.SetClumpIds();

            // Set the "ParallelBit" of each clump.
            Clumper.SetClumpParallelBits();

            // Instantiate now-legal glob object for the root clump, and add it.
            Clump rootClump = Clumper.RootClump;
            // The root clump always gets its own glob first, so owned clumps reached later can
            // find their owner's glob.
            rootClump.Glob = new Glob();

            // Add this new glob to the list of globs generated.
            _globs.Add(rootClump.Glob);

            // Add the clump to the glob.
            rootClump.Glob.AddClump(rootClump);
            
            // For all diagram-level clumps...
            foreach (var diagramClump in Clumper.DiagramClumps)
            {
                // For all clumps of the diagram.
                foreach(var eachClump in diagramClump.ClumpsOfDiagram)
                {
                    // An owned clump joins its owner's glob, which requires the owner to have been
                    // given a glob earlier in this loop or as the root; otherwise Owner.Glob is
                    // null here.
                    if (eachClump.Owner != null)
                    {

                        // If the clump is owned, add it to the glob of its owner.
                        eachClump.Glob = eachClump.Owner.Glob;
                        eachClump.Glob.AddClump(eachClump);
                    }
                    else
                    {
                        // If the clump is not owned - make a glob for it.
                        eachClump.Glob = new Glob();
                        // Add this new glob to the list of globs generated.
                        _globs.Add(eachClump.Glob);
                        // Add this clump to the new glob's list of clumps.
                        eachClump.Glob.AddClump(eachClump);
                    }
                }
            }
        }

        /// <summary>
        /// Basic implemenation of how to assign clumps to globs.
        /// This depends on the direction in which terminals are laid out in the structures
        /// in the native DFIR diagram, hence it is exposed as an IAssignClumpsToGlobs "modular"
        /// piece of code.  It can be replaced customly.
        /// </summary>
        private class BasicAssignClumpsToGlobs : IAssignClumpsToGlobs
        {
            /// <summary>
            /// Assign SIL Clumps to Globs that will contain them. 
            /// This is used to shuffle downstream SIL Clumps around 
            /// into one GLob so that they can depend on the CG"d result
            /// of an upstream SIL Clump that would otherwise be illegal.
            /// </summary>
            /// <param name="diagramClumps">
            /// The list of Clumps on the DFIR diagram until now, from the Clumper transform.
            /// </param>
            public void AssignClumpsToGlobs(IList<Clump> diagramClumps)
            {
                // For every clump of a diagram, picks at most one downstream clump to share, marks
                // its Owner, and moves it to the end of the downstream list.
                Verifier.VerifyArgumentIsNotNull(diagramClumps, "diagramClumps");

                foreach (var diagramClump in diagramClumps)
                {
                    var clumpsOfDiagram = diagramClump.ClumpsOfDiagram;

                    // If the diagram holds no clumps besides its own, there is nothing to share.
                    if (clumpsOfDiagram.Count == 1)
                    {
                        // A diagram whose only clump is itself has no downstream clumps on it to
                        // share.
                        continue;
                    }

                    foreach (var clump in clumpsOfDiagram)
                    {
                        var downstreamClumps = clump.DownstreamClumps;
                        // Index of the last downstream clump, or -1 when the list is empty; it is
                        // only used when an index was found, which implies a non-empty list.
                        var downstreamClumpBoundIndex = downstreamClumps.Count - 1;

                        int clumpToMoveToEndIndex;
                        // The out index is set even when false is returned: then it is the last
                        // candidate rejected, or -1 if none.
                        bool hasBestClumpForGlob = FindBestClumpForGlob(clump,downstreamClumps,out clumpToMoveToEndIndex);

                        if (hasBestClumpForGlob)
                        {
                            // clumpToMoveToEndIndex now refers to the index of the downstream
                            // clumps that should be changed to having our "ShareWithDiagram" property set.

                            // Make sure it's within bounds.
                            Verifier.Verify(clumpToMoveToEndIndex, 
                                            clumpToMoveToEndIndex >= 0 && clumpToMoveToEndIndex < downstreamClumps.Count,
                                            ExceptionGenerator.InvalidOperation,
                                            "clumpToMoveToEndIndex");

                            // Use this shared reference to the clump that will be shared
                            // so that we only need to grab it once.
                            var sharedClump = downstreamClumps[clumpToMoveToEndIndex];

                            // Only the diagram clump or the clump currently holding the last-share
                            // mark passes that mark on, so it moves down one chain of shared
                            // clumps.
                            if (clump.IsDiagramClump || clump.IsLastDiagramShare)
                            {
                                sharedClump.SharesWithDiagram = true;
                                sharedClump.IsLastDiagramShare = true;
                                clump.IsLastDiagramShare = false;
                            }

                            var ownerClump = clump;
                            // Since only the parent node clump or code that is owned by the
                            // diagram clump can own code in the diagram clump, we make sure
                            // that we only mark the parent node clump as Owner and not just
                            // code that can be shared within an execution bubble.
                            if (!ownerClump.IsDiagramClump && ownerClump.Owner != null)
                            {
                                // Ownership climbs one level, so code shared inside an execution
                                // flow is owned by the parent node clump rather than by the
                                // intermediate clump.
                                ownerClump = ownerClump.Owner;
                            }

                            sharedClump.Owner = ownerClump;
                        }

                        // clumpToMoveToEndIndex is set by FindBestClumpForGlob, and if it found a "best clump",
                        // it has the same value as the index that was populated to sharedClump
                        // in the code block above.
                        if (clumpToMoveToEndIndex >= 0)
                        {
                            // Reached also when no best clump was found but the fallback index is
                            // non-negative; that clump is still moved to the end without being
                            // given an owner.
                            Verifier.Verify(clumpToMoveToEndIndex, (clumpToMoveToEndIndex < downstreamClumps.Count), ExceptionGenerator.InvalidOperation, "clumpToMoveToEndIndex");

                            var clumpToMoveToEnd = downstreamClumps[clumpToMoveToEndIndex];
                            // Diagram clumps are never reordered.
                            if (!clumpToMoveToEnd.IsDiagramClump)
                            {
                                // Swap the chosen clump with the last clump of the downstream clump list (the bound),
                                // unless it already is the last clump.
                                if (downstreamClumps[downstreamClumpBoundIndex] != clumpToMoveToEnd)
                                {
                                    // Swap, not remove and append, so the count and the other
                                    // indices stay as they were.
                                    downstreamClumps[clumpToMoveToEndIndex] = downstreamClumps[downstreamClumpBoundIndex];
                                    downstreamClumps[downstreamClumpBoundIndex] = clumpToMoveToEnd;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns true if there is a downstream clump that can be shared with the current clump.
            /// Otherwise returns false.
            /// </summary>
            [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "clump", Justification = "TODO")]
            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
            private bool FindBestClumpForGlob(Clump clump, 
                                              IList<Clump> downstreamClumps,
                                              out int clumpToMoveToEndIndex)
            {
                // Find which unowned clump has the highest value of MaxShareableDepth.

                var globberMustHaveAtLeastOneGlob = false;

                // Start at zero.
                var currentMaximumShareableNodes = 0;
                // -1 means no unowned clump with positive depth has been seen.
                var currentMaximumShareableNodesIndex = -1;
                // Records the last index that did not become a new maximum; that includes owned
                // clumps and ties with the current maximum.
                var lastIndexIfNoMaximumFound = -1;

                for (var index = 0; index < downstreamClumps.Count; index++)
                {
                    // The variable named downstreamClumpHasOwner is true when the clump has no
                    // owner.
                    var downstreamClump = downstreamClumps[index];

                    // Only a clump without an owner can be assigned to an owner.
                    var downstreamClumpHasOwner = downstreamClump.Owner == null;

                    // How deep is the node count?  That's its value for comparison.
                    var downstreamClumpMaxShareableNodes = downstreamClump.MaxShareableDepth;

                    // A strict greater-than keeps the first of equal depths. Example: depths 2, 5,
                    // 5 give index 1.
                    if (downstreamClumpHasOwner
                        && downstreamClumpMaxShareableNodes > currentMaximumShareableNodes)
                    {
                        // The value to swap the index to is the maximum one found in the list.
                        currentMaximumShareableNodesIndex = index;

                        // Set it to the MaxShareableDepth calculated.
                        currentMaximumShareableNodes = downstreamClumpMaxShareableNodes;
                    }
                    else
                    {
                        // If we don't find a maximum downstream clump with at least one node inside of it,
                        // the clump to move to the end should be the last such clump in the list.
                        // However, if we do find at least one maximum downstream clump, that should be the clumpToMoveToEndIndex.
                        lastIndexIfNoMaximumFound = index;
                    }
                }

                // A maximum of zero means no unowned clump had positive depth, so nothing is
                // shared and the fallback index is returned.
                if (currentMaximumShareableNodes == 0)
                {
                    globberMustHaveAtLeastOneGlob = false;
                    clumpToMoveToEndIndex = lastIndexIfNoMaximumFound;
                }
                else
                {
                    globberMustHaveAtLeastOneGlob = true;
                    clumpToMoveToEndIndex = currentMaximumShareableNodesIndex;
                }

                return globberMustHaveAtLeastOneGlob;
            }
        }
    }
}
