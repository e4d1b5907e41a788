using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    public sealed class DisableStructureDecomposition : IAsyncDfirTransform
    {
        readonly Action<Constant> _constantScriptingAction;
        readonly bool _redirectConstantSourceId;

        internal const string TransformCategory = "DisableStructureDecomposition";

        /// <summary>
        /// Constructor for DisableStructureDecomposition
        /// </summary>
        public DisableStructureDecomposition()
            : this(null, false)
        {
        }

        /// <summary>
        /// Constructor for DisableStructureDecomposition, used by Feedback Node transform to configure
        /// Default constants
        /// </summary>
        /// <param name="constantScriptingAction">Scripting action to be applied to constants created by this transform, or null</param>
        /// <param name="redirectConstantSourceId">If true then constant SourceIDs will have PreservedStemName prefix added, supersetting any provided by scripting action</param>
        public DisableStructureDecomposition(Action<Constant> constantScriptingAction, bool redirectConstantSourceId)
        {
            _constantScriptingAction = constantScriptingAction;
            _redirectConstantSourceId = redirectConstantSourceId;
        }

        /// <summary>
        /// Decompose the first frame of all disable structures in a VI.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot containing the DFIR to be decomposed</param>
        /// <param name="cancellationToken">A CompileCancellationToken to terminate the transform execution early.</param>
        /// <remarks>
        /// Do not support SESE disable structures.
        /// </remarks>
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The error category is marked before the argument check, so it is marked even if
            // verification then throws.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);
            List<Tunnel> unwiredTunnels = new List<Tunnel>();

            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));

            if (cancellationToken.IsCancellationRequested)
                CompileCanceledException.ThrowIt();

            // The list is reversed so that nested structures are processed before the structures
            // that contain them.
            var disableStructures = dfirRoot.BlockDiagram.GetAllNodes().OfType<DisableStructure>().Reverse().ToList();
            disableStructures.ForEach(Decompose);

            // recompute list of all disable structs after decomposition
            disableStructures = dfirRoot.BlockDiagram.GetAllNodes().OfType<DisableStructure>().ToList();

            foreach (var ds in disableStructures)
            {
                // Every tunnel on a remaining disable structure is collected, and the helper below
                // is given the job of default-constant creation for the ones left unwired.
                unwiredTunnels.AddRange(ds.BorderNodes.OfType<Tunnel>());
            }

            // Constants are created only when at least one disable structure remains; otherwise a
            // completed task is returned.
            if (disableStructures.Any())
                return CreateConstantsForUnwiredTunnelsAsync(cancellationToken, unwiredTunnels);
            else return System.Threading.Tasks.Task.CompletedTask;
        }


        private Task CreateConstantsForUnwiredTunnelsAsync(CompileCancellationToken cancellationToken, List<Tunnel> tunnels)
        {
            var tunnelDefaultConstantDecomposition = new UnwiredStackedStructureTunnelDecomposition(_constantScriptingAction, _redirectConstantSourceId, TransformCategory);
            return tunnelDefaultConstantDecomposition.CreateDefaultConstantsAsync(tunnels, cancellationToken);
        }

        // "decompose" a structure by removing all non-active (i.e. unreachable) frames
        // while the description of this transform says only to remove the first frame, the real intent is to remove everything
        // that isn't enabled; thus the code looks more like it removes everything non-enabled.
        private static void Decompose(DisableStructure disableStructure)
        {
            // constrained execution regions have null disabledFrame, but we should not decompose them.
            if (disableStructure.ActiveFrame == null)
            {
                //  If the disabled structure is the disabled code of a parent disabled structure, and not the clicked on frame.
                //    then it should not be outlined at any point.
                Node ancestorStructure;
                // The walk goes up through the ancestors until it reaches a node with no parent
                // diagram, which is the top-level diagram.
                for (ancestorStructure = disableStructure; ancestorStructure.ParentDiagram != null; ancestorStructure = ancestorStructure.ParentDiagram.ParentStructure)
                {
                    Diagram parentDiagram = ancestorStructure.ParentDiagram;
                    if (parentDiagram.ParentStructure is DisableStructure)
                    {
                        DisableStructure parentDisableStructure = parentDiagram.ParentStructure as DisableStructure;
                        // A structure lying in an inactive frame of an enclosing disable structure
                        // is left alone, because that frame is removed when its ancestor is
                        // decomposed.
                        if (parentDisableStructure.ActiveFrame == null || parentDisableStructure.ActiveFrame.FrameIndex != parentDiagram.Index)
                        {
                            return;
                        }
                    }
                }

                // the expectation is that any disable structure that gets here will have an active frame.  Either that or
                // it is an SESE structure, and we shouldn't get any of them here anymore.
                throw new InvalidOperationException("Expected disable structure to have active frame set.");
            }

            // sanity check
            if (disableStructure.Frames.Count < 1)
            {
                // Frame count and the active frame's index are used below, so a structure with no
                // frames cannot be reduced.
                throw new InvalidOperationException("Insane disable structure with fewer than 1 frames.");
            }

            // common case, just bail; this keeps us from retagging the disable structure from e.g. a while loop
            // to a for loop even if the structure only has one frame
            if (disableStructure.Frames.Count == 1)
            {
                return;
            }

            // remove all non-enabled frames and their corresponding diagrams (which are the default
            // diagram(s) in SESE structures)
            for (int frameIndex = disableStructure.Frames.Count - 1; frameIndex >= 0; frameIndex--)
            {
                // Frames are removed from the highest index downward so that removing one does not
                // shift the indices of frames not yet checked; for example, with 3 frames and
                // active index 1, frames 2 and then 0 are removed.
                if (frameIndex != disableStructure.ActiveFrame!.FrameIndex)
                {
                    disableStructure.RemoveFrame(frameIndex);
                }
            }

            // sanity check
            Verifier.Verify(disableStructure, disableStructure.Frames.Count == 1, ExceptionGenerator.Argument, "There should only be 1 frame left");

            // need to say that this is no longer a conditional disable structure
            disableStructure.IsConditionalDisableStructure = false;

            // For the structure borden node resynchronization to happen, the diagrams need the "Enabled" disabled condition.
            // Currently this is used by BD->FP to extract the structures. We need to make sure that the structures can be
            // extracted in the typical BD->FP flow like it was before refactors, adding the "Enabled" condition is an easy way
            // for out-of-placing disable structures to continue to work.
            disableStructure.ActiveFrame.DisableCondition = new DisableCondition("Enabled");
        }
    }
}
