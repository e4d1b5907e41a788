using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Service that supports merging of component editor envoys.
    /// </summary>
    internal class ComponentEditorMergeScriptDataService : EnvoyService, IProvideMergeScriptData
    {
        /// <summary>
        /// Gets an enumeration of merge script data objects.
        /// </summary>
        public IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // With no associated envoy the sequence is empty rather than null.
                if(AssociatedEnvoy != null)
                {
                    //  <Item Identifier>StoragePath = <Item StoragePath>
                    //  <Item Identifier>OwningEnvoyManagerOverridingType = <Item EnvoyManager.ReferencingEnvoy.OverridingModelDefinitionType.ToString()>
                    //  <Item Identifier>SavedAndNotDirty = <bool>
                    //  <Item Identifier>ModelDefinitionType = <base.AssociatedEnvoy.ModelDefinitionType.ToString()>
                    //  <Item Identifier>OverridingModelDefinitionType = <base.AssociatedEnvoy.OverridingModelDefinitionType.ToString()>

                    var builder = new MergeScriptBuilder(Host);
                    // Both the envoy and its reference element are read-locked for the whole build
                    // so the recorded path, state and types stay consistent; the second lock is
                    // skipped when there is no reference element.
                    using (AssociatedEnvoy.AcquireModelReadLock())
                    using (AssociatedEnvoy.ReferenceElement?.AcquireModelReadLock())
                    {
                        // Every key is prefixed with the envoy identifier; the StoragePath key is
                        // the one later used to recover identifiers from the script.
                        builder.AddData(AssociatedEnvoy.Identifier + "StoragePath", AssociatedEnvoy.GetFilePath());

                        // if not a top level interface item check if linked envoy has been excluded due to current swap provider
                        // if not under null then check the controls envoy
                        bool isExcluded = false;
                        // Under the null target the saved state and qualified name come from the
                        // first linked envoy; with no linked envoy the name falls back to this
                        // envoy and the state stays false.
                        if (AssociatedEnvoy.IsUnderNullTarget())
                        {
                            var linkedEnvoy = AssociatedEnvoy.LinkedEnvoys.FirstOrDefault();
                            if (linkedEnvoy != null)
                            {
                                // The linked envoy is a separate model, so it takes its own read
                                // lock before it is queried.
                                using (linkedEnvoy.AcquireModelReadLock())
                                {
                                    isExcluded = linkedEnvoy.GetIfEnvoyNeedsSaving();
                                    AddAbsoluteQualifiedNameToMergeScriptData(builder, linkedEnvoy);
                                }
                            }
                            else
                            {
                                AddAbsoluteQualifiedNameToMergeScriptData(builder, AssociatedEnvoy);
                            }
                        }
                        else
                        {
                            isExcluded = AssociatedEnvoy.GetIfEnvoyNeedsSaving();
                            AddAbsoluteQualifiedNameToMergeScriptData(builder, AssociatedEnvoy);
                        }

                        // The flag holds "needs saving", so it is inverted: the string is True
                        // when the envoy is saved and not dirty.
                        var isExcludedString = isExcluded ? bool.FalseString : bool.TrueString;
                        // When the owning manager has no referencing envoy the value recorded is
                        // null.
                        builder.AddData(AssociatedEnvoy.Identifier + "OwningEnvoyManagerOverridingType", AssociatedEnvoy.GetEnvoyManager().ReferencingEnvoy?.OverridingModelDefinitionType.ToString());
                        builder.AddData(AssociatedEnvoy.Identifier + "SavedAndNotDirty", isExcludedString);
                        builder.AddData(AssociatedEnvoy.Identifier + "ModelDefinitionType", AssociatedEnvoy.ModelDefinitionType.ToString());
                        builder.AddData(AssociatedEnvoy.Identifier + "OverridingModelDefinitionType", AssociatedEnvoy.OverridingModelDefinitionType.ToString());
                    }
                    // Exactly one entry is yielded, using the component editor clipboard format.
                    yield return new MergeScriptData(builder.ToString(), ComponentDocumentEditControl.ClipboardDataFormat, "ComponentEditor");
                }
            }
        }

        /// <summary>
        /// Generate merge script for envoy restored from clipboard taking into linking into account.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// A task representing asynchronous operation discovering a merge scripts.
        /// </returns>
        public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            return MergeScriptData.GetFilteredMergeScriptsAsync(filter);
        }

        /// <summary>
        /// The key always uses the associated envoy's identifier, even when the name comes from a
        /// linked envoy, so the data stays grouped under one item.
        /// </summary>
        private void AddAbsoluteQualifiedNameToMergeScriptData(MergeScriptBuilder builder, Envoy envoy)
        {
            var absoluteQualifiedName = QualifiedNameHelpers.MakeAbsoluteQualifiedName(envoy).ToEncodedString();
            builder.AddData(AssociatedEnvoy.Identifier + "AbsoluteQualifiedName", absoluteQualifiedName);
        }

        // Fragments key is idenityYYYYXXXX which will produce something like "componentEditor.ce.StoragePath"
        // The first part of the identity is the container ID, the remaining is the item identifier
        // So... this method takes a key to the merge script, strips off container ID and strips off first part of ID, and yields
        // all the envoy identifiers.
        internal static IEnumerable<string> GetEnvoyIdentifiersFromMergeScript(MergeScript mergeScript)
        {
            // Any key ending in StoragePath yields one identifier, the key with that suffix
            // removed; for example "componentEditor.ce.StoragePath" gives "componentEditor.ce.".
            return from key in mergeScript.MergeData.Keys
                   where key.EndsWith("StoragePath")
                   select key.Substring(0, key.Length - "StoragePath".Length);
        }
    }
}
