using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Contains code to outline new <see cref="DfirRoot"/>s into existing ones
    /// </summary>
    public static class DfirRootOutliner
    {
        /// <summary>
        /// The attribute is keyed by this fixed name, so IsOutlinedDfirRoot finds it only on roots
        /// whose token was created under the same descriptor; the false default means a root
        /// without the token reads as not outlined.
        /// </summary>
        private static readonly AttributeDescriptor _isOutlinedAttributeName = new AttributeDescriptor("NationalInstruments.Dfir.DfirRootOutliner.IsOutlined", false);


        /// <summary>
        /// Creates a new empty DFIR root based on the originating
        /// one.
        /// </summary>
        /// <param name="originalRoot">The original Dfir root that the outlined clone was based on</param>
        /// <param name="copiedRootName">The name the clone DFIRRoot should have</param>
        /// <param name="copiedRootBuildSpec">The buildSpec the clone should have</param>
        /// <returns>A new empty DFIR root</returns>
        internal static DfirRoot CreateEmptyDfirRootFrom(DfirRoot originalRoot, CompilableDefinitionName copiedRootName, BuildSpec copiedRootBuildSpec)
        {
            // The copy starts empty: only the name, target, reflector, semantic revision id and
            // resolver carry over, and no nodes are copied here.
            DfirRoot copiedRoot = DfirRoot.Create(copiedRootName);
            // The target is set right after creation so every later step sees the copy with its
            // build spec.
            copiedRoot.SetTarget(copiedRootBuildSpec);
            
            // is the debugger support already enabled on the root being copied?
            if (originalRoot.GetFirstOrDefaultReflector() != null)
            {
                // Debugger support is carried over only when the original already has a reflector,
                // so an outlined root never gains reflection its source lacked.
                DfirReflectionUtilities.SetReflectorOnOutlinedDfirRoot(copiedRoot, originalRoot);
            }
            
            // The copy takes over the original's semantic revision id, so both report the same
            // revision until one of them is changed.
            SemanticRevisionIdHelper.SetSemanticRevisionId(copiedRoot, SemanticRevisionIdHelper.GetSemanticRevisionId(originalRoot));
            // The original's block diagram resolver is copied onto the new diagram so names in
            // merged content resolve as they would in the original.
            originalRoot.BlockDiagram.CopyResolver(copiedRoot.BlockDiagram);
            return copiedRoot;
        }

        /// <summary>
        /// Exports a function into a new DfirRoot so that it can
        /// be merged in to another root that can be merged into a block diagram.  If you're working
        /// at the executable functions level, or below, you probably need
        /// to call this.  In general you pass the same CompilableDefinitionName,
        /// BuildSpec, and TargetCompiler into this function that you would
        /// pass into BlockDiagram.MergeFunction whichever overload you intend to use
        /// the result of this function as an input to.
        /// 
        /// Make sure you pass the DfirRoot returned from this method into
        /// BlockDiagram.MergeFunction not the original DfirRoot for the function
        /// you're trying to merge.  In addition to verifying a semantic revision id
        /// of the node doing calling will also need to be set for the result of this method.
        /// </summary>
        /// <param name="originatingRoot">The dfirRoot the function to be merged into came from</param>
        /// <param name="name">The name for the outlined DfirRoot</param>
        /// <param name="buildSpec">The buildSpec for the outlined DfirRoot</param>
        /// <param name="targetCompiler">The target compiler for the outlined DfirRoot</param>
        /// <returns>A new DfirRoot for the clone to go in respecting the passed in name, buildSpec, and target compiler</returns>
        public static DfirRoot OutlineDfirRoot(DfirRoot originatingRoot, CompilableDefinitionName name, BuildSpec buildSpec, ITargetCompiler targetCompiler)
        {
            // A true flag gives the clone a CodeDependency on the originating root itself.
            DfirRoot outlinedClone = OutlineDfirRoot(originatingRoot, name, buildSpec, true);
            // The clone is always invalidated in the target compiler, whether or not a newer
            // version exists.
            targetCompiler.InvalidateOutlinedDfirRoot(outlinedClone);
            return outlinedClone;
        }

        /// <summary>
        /// Exports a function into a new DfirRoot so that it can
        /// be merged in to another root that can be merged into a block diagram.  If you're working
        /// at the executable functions level, or below, you probably need
        /// to call this.  In general you pass the same CompilableDefinitionName,
        /// BuildSpec, and TargetCompiler into this function that you would
        /// pass into BlockDiagram.MergeFunction whichever overload you intend to use
        /// the result of this function as an input to. This function is the same as OutlineDfirRoot but
        /// uses a RunnableExistenceDependency instead of a CodeDependency.
        /// 
        /// Make sure you pass the DfirRoot returned from this method into
        /// BlockDiagram.MergeFunction not the original DfirRoot for the function
        /// you're trying to merge.  In addition to verifying a semantic revision id
        /// of the node doing calling will also need to be set for the result of this method.
        /// </summary>
        /// <param name="originatingRoot">The dfirRoot the function to be merged into came from</param>
        /// <param name="name">The name for the outlined DfirRoot</param>
        /// <param name="buildSpec">The buildSpec for the outlined DfirRoot</param>
        /// <param name="targetCompiler">The target compiler for the outlined DfirRoot</param>
        /// <returns>A new DfirRoot for the clone to go in respecting the passed in name, buildSpec, and target compiler</returns>
        public static DfirRoot OutlineDfirRootRunnableExistenceDependencyInvalidateIfNewer(DfirRoot originatingRoot, CompilableDefinitionName name, BuildSpec buildSpec, ITargetCompiler targetCompiler)
        {
            // A false flag gives the clone a RunnableExistenceDependency on the original's name
            // only, not a code dependency.
            DfirRoot outlinedClone = OutlineDfirRoot(originatingRoot, name, buildSpec, false);
            // Here the clone is invalidated only if it is newer, which matches the weaker
            // dependency.
            targetCompiler.InvalidateOutlinedDfirRootIfNewer(outlinedClone);
            return outlinedClone;
        }

        /// <summary>
        /// Shared by both public overloads; they differ only in the dependency kind chosen here and
        /// in how the target compiler invalidates the result.
        /// </summary>
        private static DfirRoot OutlineDfirRoot(DfirRoot originatingRoot, CompilableDefinitionName name, BuildSpec buildSpec, bool withCodeDependency)
        {
            DfirRoot outlinedClone = CreateEmptyDfirRootFrom(originatingRoot, name, buildSpec);
            // Marks the clone so IsOutlinedDfirRoot returns true for it; cloning routines do not
            // copy this flag.
            outlinedClone.GetOrCreateNamedSparseAttributeToken<bool>(_isOutlinedAttributeName).SetAttribute(outlinedClone, true);
            if (withCodeDependency)
            {
                // The clone records itself as the dependent and the originating root as the source
                // of its code.
                outlinedClone.AddDependency(outlinedClone, new CodeDependency(originatingRoot, true));
            }
            else
            {
                // Only the dependency name is kept, so the clone depends on a runnable existing
                // under that name rather than on the root's code.
                outlinedClone.AddDependency(outlinedClone, new RunnableExistenceDependency(originatingRoot.NameAsDependencyName));            
            }
            return outlinedClone;
        }

        /// <summary>
        /// Determines whether or not the current DfirRoot was outlined by
        /// the compiler or is original.  Note, this will return false for
        /// a cloned function because cloning routines do not copy this attribute.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to check</param>
        /// <returns>True if the current DfirRoot was outlined, false otherwise</returns>
        public static bool IsOutlinedDfirRoot(this DfirRoot dfirRoot)
        {
            // A root that never had the token created is reported as not outlined instead of
            // throwing.
            SparseAttributeToken<bool> token;
            return dfirRoot.AttributeDictionary.TryGetNamedSparseAttributeToken(_isOutlinedAttributeName.Name, out token) &&
                token.GetAttribute(dfirRoot);
        }
    }
}
