using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{

    /// <summary>
    /// This mutation mutates VeriStand c-systems which may have missing default component or
    /// may have duplicate envoys in DefaultComponent, to correct their structure.
    /// 1. VeriStand c-systems which had Models under System migrated to VSTM 14.0.
    /// dev-system creation sequence failed to recognize them as VeriStand c-systems and missed
    /// the creation of DefaultComponent, thus causing the problems with the resulting c-system.
    /// 2. VeriStand c-systems which had Models under System expected to create Default component.
    /// A mutation code path missed to check if Component already exists and so had created another
    /// DefaultComponent thus was throwing new instances of VeriStand Models to it rather than
    /// existing component causing all model instances to be duplicated thus resulting into corrupt
    /// Default component with duplicated instances. This mutation removes such duplicate instances along
    /// with associated file-references making system to load correctly. This mutation also handles the 
    /// case if Two instances are sharing the same file-reference as they were corrupted in the same manner,
    /// removing one instance of such kind the resulting system is corrected.
    /// </summary>
    internal sealed class MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutation
        : ForwardMutation
    {
        /// <summary>
        /// Creates a new instance of <see cref="MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutation"/> class.
        /// </summary>
        /// <param name="version">Version for the mutation.</param>
        /// <param name="dateAdded">The date time mutation was added.</param>
        public MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutation(
            string version,
            System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Mutates forward c-systems which posses missing default component or has duplicate
        /// envoys in default component, to correct their structure.
        /// </summary>
        /// <param name="rootElement">Root element of system.</param>
        /// <param name="addedNamespaces">Output dictionary contaning the list of namespaces added during mutation if any.</param>
        /// <returns>A boolean indicating whether or not the mutation is applied successfully.</returns>
        public override bool MutateForward(
            ref XElement rootElement,
            out IDictionary<string, Version> addedNamespaces)
        {
            // Stays null unless a change is made, so callers see no namespaces on the non-project
            // path.
            addedNamespaces = null;
            // Only project files carry the null target and default component this mutation
            // repairs; other roots are left untouched.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var helper = new MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutationHelper(rootElement);
            var mutated = helper.Mutate();
            
            if (GlobalTestingState.IsDebugOrTestCode)
            {
                if (mutated)
                {
                    helper.ValidateMutation();
                }
            }
            return mutated;
        }

        /// <summary>
        /// Mutation helper for <see cref="MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutation"/>.
        /// </summary>
        private sealed class MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutationHelper
        {
            readonly MutationHelper mutationHelper;

            bool mutated;

            public MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutationHelper(XElement root)
            {
                mutationHelper = new MutationHelper(root);
            }

            /// <summary>
            /// Mutate supplied root element to correct Default Component
            /// and Dup envoys in default component
            /// </summary>
            public bool Mutate()
            {
                // Without a null target there is nowhere to find or create the default component,
                // so nothing is done.
                XElement nullTarget = mutationHelper.NullTarget;
                if (nullTarget == null)
                {
                    return false;
                }

                HashSet<XElement> instanceToDelete = null;
                HashSet<XElement> dupInstances = null;

                // The map is built once, before any element moves, so instance lookups use the
                // layout as loaded.
                IReadOnlyDictionary<string, XElement> fileReferenceToIdMap = mutationHelper.GenerateFileReferenceIdToInstanceMap();
                // The name is matched with its escaped space exactly as stored; an unescaped
                // "Default Component" would not be found.
                XElement defaultComponent = nullTarget.Descendants(MutationHelper.EmbeddedDefinitionReferenceXName)
                    .Where(c => c.Attribute("ModelDefinitionType").Value == "ComponentDefinition")
                    .FirstOrDefault(c => c.Attribute("Name") != null && c.Attribute("Name").Value == "Default\\ Component");
                if (defaultComponent == null)
                {
                    // Envoys already aimed at the null target mean the file is in a state this
                    // mutation does not repair, so it bails out rather than guess.
                    if (mutationHelper.TargetEnvoys.Any())
                    {
                        return false;
                    }
                    //Create Default Component
                    XElement[] models = nullTarget.Elements().Where(MutationHelper.ShouldMoveToDefaultComponentAndBuildSpec).ToArray();
                    if (models.Any())
                    {
                        // The default component is created even if every model later turns out to
                        // be a duplicate.
                        var component = new MutationHelper.XDefaultComponent(mutationHelper.GetNextId_DoNotCallInNewMutations, "Default\\ Component", nullTarget);
                        //Mark mutated as we are creating default component
                        mutated = true;
                        // Duplicates are found before the move so they stay behind and are removed
                        // below, not carried into the new component.
                        dupInstances = GetDuplicates(models, fileReferenceToIdMap, out instanceToDelete);
                        foreach (var model in models)
                        {
                            if (dupInstances.Contains(model))
                            {
                                continue;
                            }
                            // Detach first so the model ends up under the component alone rather
                            // than under both parents.
                            model.Remove();
                            component.Add(model);
                        }
                    }
                }
                else
                {
                    // With an existing component only duplicates are cleaned; models outside it
                    // are not gathered in.
                    XElement[] models = defaultComponent.Elements().Where(MutationHelper.ShouldMoveToDefaultComponentAndBuildSpec).ToArray();
                    if (models.Any())
                    {
                        dupInstances = GetDuplicates(models, fileReferenceToIdMap, out instanceToDelete);
                    }
                }
                //Remove dubplicate Instances from Default Component
                if (dupInstances != null && dupInstances.Any())
                {
                    foreach (var duplicate in dupInstances)
                    {
                        duplicate.Remove();
                    }
                    mutated = true;
                }
                //Remove dup instances from root-level
                if (instanceToDelete != null && instanceToDelete.Any())
                {
                    mutationHelper.RemoveInstances(instanceToDelete);
                    //Mark mutated as we are correcting duplicate instances
                    mutated = true;
                }

                return mutated;
            }

            /// <summary>
            /// Get duplicate instances path
            /// <param name="fileReferences">Array of file references to find duplicates in</param>
            /// <param name="envoyIdToInstanceMap">Map to get Instance for a given Envoy id</param>
            /// <param name="instances">Instances which has been associated with the duplicates</param>
            /// </summary>
            private HashSet<XElement> GetDuplicates(XElement[] fileReferences, IReadOnlyDictionary<string, XElement> envoyIdToInstanceMap, out HashSet<XElement> instances)
            {
                instances = new HashSet<XElement>();
                HashSet<XElement> dupFileReference = new HashSet<XElement>();
                HashSet<string> fileReferenceStoragePath = new HashSet<string>();
                foreach (var fileReference in fileReferences)
                {
                    // Throws if a reference has no Id attribute; every candidate is assumed to
                    // carry one.
                    string envoyId = fileReference.Attribute("Id").Value;
                    if (envoyIdToInstanceMap.TryGetValue(envoyId, out XElement instance))
                    {
                        instances.Add(instance);
                        if (GlobalTestingState.IsDebugOrTestCode)
                        {
                            //We should find instance here otherwise it is corrupt system which should have instance along with their file reference
                            if (!mutationHelper.IsInstanceDroppedOnRoot(instance))
                            {
                                throw new ModelParserException();
                            }
                        }
                    }
                    //Get Storage Path for given file reference
                    string storagePath = MutationHelper.GetStoragePath(fileReference);
                    if (string.IsNullOrEmpty(storagePath))
                    {
                        continue;
                    }
                    if (!fileReferenceStoragePath.Add(storagePath))
                    {
                        dupFileReference.Add(fileReference);
                    }
                }
                return dupFileReference;
            }

            /// <summary>
            /// Validates that the mutation is applied correctly.
            /// </summary>
            internal void ValidateMutation()
            {
                // A second pass over the result must find nothing to change; a further change
                // means the first pass left the tree half repaired.
                mutationHelper.VerifySoftwareInstanceDoesNotReferToEnvoysUnderNullTarget();
                var helper = new MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutationHelper(mutationHelper.Root);
                if(helper.Mutate())
                {
                    throw new ModelParserException("Mutates again !");
                }
            }
        }
    }
}
