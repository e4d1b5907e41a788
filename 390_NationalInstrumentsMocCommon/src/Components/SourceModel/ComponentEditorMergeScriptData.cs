/*
 * Supplies merge script data for envoys that refer to files, so the Component Editor can open the
 * matching context. The factory binds the service only to referenced-file envoys. The service then
 * yields one MergeScriptData entry and passes GenerateMergeScript as a delegate, so the script
 * text is built only when that delegate is invoked. The script is a set of key/value entries whose
 * keys are the envoy's Identifier plus a fixed suffix. GetEnvoyIdentifiersFromMergeScript undoes
 * that prefixing.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Envoy service factory for <see cref="ComponentEditorMergeScriptDataService"/>
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    internal class ComponentEditorMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new ComponentEditorMergeScriptDataService();
        }

        /// <inheritdoc/>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Binding needs both the referenced-file check and every check the base factory makes.
            return envoy.IsReferencedFileEnvoy() && base.VerifyBinding(envoy);
        }
    }

    /// <summary>
    /// Service that provides a merge script which contains the information needed for the Component Editor to open the appropriate context.
    /// </summary>
    internal class ComponentEditorMergeScriptDataService : EnvoyService, IProvideMergeScriptData
    {
        /// <see cref="IProvideMergeScriptData.MergeScriptData"/>
        public IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // With no associated envoy the sequence is empty, so no merge script is offered.
                if (AssociatedEnvoy != null)
                {
                    yield return new MergeScriptData(GenerateMergeScript, ComponentDocumentEditControl.ClipboardDataFormat, "ComponentEditor");
                }
            }
        }

        /// <summary>
        /// Generates a <see cref="MergeScript"/> string for this <see cref="AssociatedEnvoy"/>'s <see cref="Content"/>.
        /// </summary>
        private string GenerateMergeScript()
        {
            MergeScriptBuilder mergeScriptBuilder = new MergeScriptBuilder(Host);

            // Both read locks stay held for the whole build. When ReferenceElement is null, the
            // using statement gets a null resource, which C# allows and does not dispose.
            using (AssociatedEnvoy.AcquireModelReadLock())
            using (AssociatedEnvoy.ReferenceElement?.AcquireModelReadLock())
            {
                // Each key is the Identifier followed by a suffix: an Identifier of "X" gives
                // "XStoragePath".
                mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "StoragePath", AssociatedEnvoy.GetFilePath());
                bool envoyIsDirty = false;

                // Under a null target, the dirty state and qualified name come from the first
                // linked envoy, which is locked on its own. With no linked envoy, the name comes
                // from the envoy itself and the dirty flag stays false.
                if (AssociatedEnvoy.IsUnderNullTarget())
                {
                    var rootingEnvoy = AssociatedEnvoy.LinkedEnvoys.FirstOrDefault();

                    if (rootingEnvoy != null)
                    {
                        using (rootingEnvoy.AcquireModelReadLock())
                        {
                            envoyIsDirty = rootingEnvoy.GetIfEnvoyNeedsSaving();
                            AddAbsoluteQualifiedNameToMergeScriptData(mergeScriptBuilder, rootingEnvoy);
                        }
                    }
                    else
                    {
                        AddAbsoluteQualifiedNameToMergeScriptData(mergeScriptBuilder, AssociatedEnvoy);
                    }
                }
                else
                {
                    envoyIsDirty = AssociatedEnvoy.GetIfEnvoyNeedsSaving();
                    AddAbsoluteQualifiedNameToMergeScriptData(mergeScriptBuilder, AssociatedEnvoy);
                }

                // The flag is inverted: a dirty envoy gives "False" and a clean one gives "True".
                string savedAndNotDirty = envoyIsDirty ? bool.FalseString : bool.TrueString;

                // If the envoy manager has no referencing envoy, the value passed is null rather
                // than a type name.
                mergeScriptBuilder.AddData(
                    AssociatedEnvoy.Identifier + "OwningEnvoyManagerOverridingType", AssociatedEnvoy.GetEnvoyManager().ReferencingEnvoy?.OverridingModelDefinitionType.ToString());
                mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "SavedAndNotDirty", savedAndNotDirty);
                mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "ModelDefinitionType", AssociatedEnvoy.ModelDefinitionType.ToString());
                mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "OverridingModelDefinitionType", AssociatedEnvoy.OverridingModelDefinitionType.ToString());

                return mergeScriptBuilder.ToString();
            }
        }

        /// <see cref="IProvideMergeScriptData.GetFilteredMergeScriptsAsync(IMergeScriptFilter)"/>
        public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            // Filtering is handed to the shared helper over the same sequence that MergeScriptData
            // yields.
            return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
        }

        /// <summary>
        /// Adds the <paramref name="envoy"/>'s <see cref="AbsoluteQualifiedName"/> to the specified <paramref name="builder"/> data.
        /// </summary>
        private void AddAbsoluteQualifiedNameToMergeScriptData(MergeScriptBuilder builder, Envoy envoy)
        {
            var qualifiedName = envoy.MakeAbsoluteQualifiedName().ToSerializedString();
            // The key always carries AssociatedEnvoy's Identifier, even when the name comes from
            // the rooting envoy, so readers find it under the same prefix as the storage path.
            builder.AddData(AssociatedEnvoy.Identifier + "AbsoluteQualifiedName", qualifiedName);
        }

        internal static IEnumerable<string> GetEnvoyIdentifiersFromMergeScript(MergeScript mergeScript)
        {
            // Any key ending in "StoragePath" counts as one envoy, and the suffix is cut off:
            // "XStoragePath" gives "X".
            return mergeScript.MergeData.Keys.Where(key => key.EndsWith("StoragePath")).Select(key => key.Substring(0, key.Length - "StoragePath".Length));
        }
    }
}
