/*
 * Transaction rule that runs when a referenced-file envoy loses its owner. It removes the build
 * specification that owns the referencing envoy and then removes the file's rooted system model
 * content. A change is skipped when the old owner is missing or detaching, lacks a target scope,
 * or sits in a mirrored target scope. It is also skipped when the build spec scope is absent,
 * detaching, or the default one. Temporary build specs are removed outright; others are removed
 * only when no top-level reference other than the removed file remains.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    /// <summary>
    /// Performs clean up when referenced and definition files are deleted.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BuildSpecificationCleanupRule : FilteredRule
    {
        /// <summary>
        /// The execution phase.
        /// </summary>
        /// <param name="provider">The filtered transaction cache provider.</param>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Each change pairs a target with its old and new owner; only removals, where the new
            // owner is null, of referenced-file envoys are acted on.
            foreach (var ownerChange in provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes)
            {
                var referencedFile = ownerChange.Target as Envoy;

                // Trying to remove the build specification when a referenced file is removed from its owner.
                if (referencedFile != null && referencedFile.IsReferencedFileEnvoy()
                    && ownerChange.NewOwner == null)
                {
                    var referencingEnvoy = ownerChange.OldOwner as Envoy;
                    if (referencingEnvoy == null || referencingEnvoy.IsDetachedOrDetaching() ||
                        referencingEnvoy.GetOwningTargetScope() == null ||
                        referencingEnvoy.GetOwningTargetScope().MirroredScope != null)
                    {
                        continue;
                    }
                    // The build spec scope is looked up from the referencing envoy, the old owner,
                    // because the referenced file no longer has an owner.
                    var buildSpecificationScope = referencingEnvoy.GetOwningBuildSpecificationScope();

                    if (buildSpecificationScope == null ||
                        buildSpecificationScope.Envoy.IsDetachedOrDetaching() ||
                        buildSpecificationScope.IsDefaultBuildSpecScope())
                    {
                        continue;
                    }
                    // A temporary build spec is always removed; any other one only when its last top level reference is removed.
                    bool hasRemoved = false;
                    if (buildSpecificationScope.IsTemporaryBuildSpecScope())
                    {
                        buildSpecificationScope.Envoy.RemoveFromProject();
                        hasRemoved = true;
                    }
                    else
                    {
                        // Example: if the top-level list holds only the removed file, Count is 1
                        // and First equals referencedFile, so the spec is removed. With a second
                        // entry it stays, and so does the file's content.
                        var references = ((BuildSpecificationDefinition)buildSpecificationScope.Envoy.ReferenceDefinition).TopLevelComponentConfigurationReference.GetAllTopLevelEnvoys().ToList();
                        if (references.Count == 0 || (references.Count == 1 && references.First() == referencedFile))
                        {
                            LooseSoftwareEnvoyService.RemoveBuildSpecFromProject(buildSpecificationScope);
                            hasRemoved = true;
                        }
                    }

                    // System content is touched only after a build spec was removed, and content
                    // that is no longer rooted is left alone.
                    if (hasRemoved)
                    {
                        var systemModelFacade = referencedFile.FindSystemModelFacade();
                        if (systemModelFacade != null)
                        {
                            var systemContent = referencedFile.GetAssociatedContent();
                            if (systemContent.IsRooted())
                            {
                                systemModelFacade.RemoveContent(systemContent);
                            }
                        }
                    }
                }
            }
        }
    }
}
