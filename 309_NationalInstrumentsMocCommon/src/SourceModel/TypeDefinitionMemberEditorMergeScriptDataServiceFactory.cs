using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Service factory that provides merge script data for the Type Definition Member Editor (SCT)
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [Weight(0.25)]
    internal sealed class TypeDefinitionMemberEditorMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new TypeDefinitionMemberEditorMergeScriptDataService(Host);
        }

        /// <summary>
        /// Service for the factory that provides merge script data
        /// </summary>
        private sealed class TypeDefinitionMemberEditorMergeScriptDataService : EnvoyService, IProvideMergeScriptData
        {
            private readonly ICompositionHost _host;

            // The below values have to match with Controls/MocControls/MocControlsPluginImplementation/TypeDefinitionMemberEditorPaletteResources.Palette
            // PaletteIdentifier and ElementClipboardDataFormat.
            private static readonly string _sctPaletteIdentifier = "TypeDefinitionMemberEditor";
            /// <summary>
            /// The clipboard format is built from the palette identifier, so changing the
            /// identifier changes both values.
            /// </summary>
            private static readonly string _sctClipboardDataFormat = DragDrop.NIDataFormatPrefix + _sctPaletteIdentifier;

            public TypeDefinitionMemberEditorMergeScriptDataService(ICompositionHost host)
            {
                _host = host;
            }

            public IEnumerable<MergeScriptData> MergeScriptData
            {
                get
                {
                    // The merge script data is required by the SCT to write the files it creates.
                    var mergeScriptBuilder = new MergeScriptBuilder(_host);

                    // Type Definition Members only have info to report when they are not null.
                    if (AssociatedEnvoy is not null && TypeDefinitionMemberFunction.EnvoyIsMemberFunction(AssociatedEnvoy))
                    {
                        // The member and its reference element stay read-locked for every read
                        // below; the second using tolerates a null reference element.
                        using (AssociatedEnvoy.AcquireModelReadLock())
                        using (AssociatedEnvoy.ReferenceElement?.AcquireModelReadLock())
                        {
                            // If we have a Type Definition Member then we can add the Storage path of the Member.
                            mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "StoragePath", AssociatedEnvoy.GetFilePath());

                            var saved = false;
                            if (AssociatedEnvoy.IsUnderNullTarget())
                            {
                                // If the Type Definition Member exists under a Null Target then we need to check if the reference version has been saved
                                var referenceEnvoy = AssociatedEnvoy.LinkedEnvoys.FirstOrDefault();
                                if (referenceEnvoy is not null)
                                {
                                    using (referenceEnvoy.AcquireModelReadLock())
                                    {
                                        // When a reference envoy is found, the saving state and
                                        // qualified name both come from it rather than from the
                                        // member under the Null Target.
                                        saved = TypeDefinitionMergeScriptHelpers.GetIfEnvoyNeedsSaving(referenceEnvoy);
                                        AddAbsoluteQualifiedNameToMergeScriptData(mergeScriptBuilder, referenceEnvoy);
                                    }
                                }
                                else
                                {
                                    // With no linked envoy, the qualified name falls back to the
                                    // member itself and saved stays false, so "SavedAndNotDirty"
                                    // reports "True".
                                    AddAbsoluteQualifiedNameToMergeScriptData(mergeScriptBuilder, AssociatedEnvoy);
                                }
                            }
                            else
                            {
                                // Not under Null Target.
                                saved = AssociatedEnvoy.GetIfEnvoyNeedsSaving();
                                AddAbsoluteQualifiedNameToMergeScriptData(mergeScriptBuilder, AssociatedEnvoy);
                            }

                            // The name is inverted from the value it holds: saved is true when the
                            // envoy needs saving, so "SavedAndNotDirty" is "False" for new or
                            // dirty envoys and "True" otherwise.
                            var savedAndNotDirty = saved ? bool.FalseString : bool.TrueString;

                            // Yields null data when the owning envoy manager has no referencing
                            // envoy.
                            mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "OwningEnvoyManagerOverridingType", AssociatedEnvoy.GetEnvoyManager().ReferencingEnvoy?.OverridingModelDefinitionType.ToString());
                            mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "SavedAndNotDirty", savedAndNotDirty);
                            mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + "ModelDefinitionType", AssociatedEnvoy.ModelDefinitionType.ToString());
                            mergeScriptBuilder.AddData(AssociatedEnvoy.Identifier + nameof(Envoy.OverridingModelDefinitionType), AssociatedEnvoy.OverridingModelDefinitionType.ToString());
                        }
                    }

                    // One item is always yielded, even when the envoy is null or not a member
                    // function; in that case the script holds no data but still carries the
                    // palette identifier and clipboard format.
                    yield return new MergeScriptData(mergeScriptBuilder.ToString(), _sctClipboardDataFormat, _sctPaletteIdentifier);
                }
            }

            public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                // Filtering re-enumerates MergeScriptData, so the data is gathered again under
                // fresh locks on each call.
                return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
            }

            /// <summary>
            /// Adds the AbsoluteQualifiedName to the MergeScriptData.
            /// </summary>
            /// <param name="builder">The MergeScriptBuilder</param>
            /// <param name="envoy">The Envoy associated with this SCT MergeScriptBuilder</param>
            private void AddAbsoluteQualifiedNameToMergeScriptData(MergeScriptBuilder builder, Envoy envoy)
            {
                var qualifiedName = envoy.MakeAbsoluteQualifiedName().ToSerializedString();
                // The key is prefixed with the associated envoy's identifier even when the name
                // comes from a reference envoy, so every key in one script shares the same prefix.
                builder.AddData(AssociatedEnvoy.Identifier + "AbsoluteQualifiedName", qualifiedName);
            }
        }
    }

    /// <summary>
    /// Helpers relevant to specifically message contracts creation/manipulation.
    /// </summary>
    internal static class TypeDefinitionMergeScriptHelpers
    {
        public static bool GetIfEnvoyNeedsSaving(this Envoy envoy)
        {
            // A new, unsaved envoy needs saving regardless of its dirty state.
            if (envoy.IsNewAndUnsaved)
            {
                return true;
            }

            // Only the first dirty-state service is consulted; with no such service the envoy
            // counts as not needing saving.
            var service = envoy.QueryService<IDirtyStateNotificationService>().FirstOrDefault();
            return service is not null && service.IsDirty;
        }
    }
}
