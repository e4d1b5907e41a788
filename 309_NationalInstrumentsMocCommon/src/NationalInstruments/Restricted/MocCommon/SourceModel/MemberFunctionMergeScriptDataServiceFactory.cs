/*
 * Supplies merge script data for an envoy. The factory creates a private service whose
 * MergeScriptData getter builds a script, adding a TypeDefinitionMemberFunction element that
 * targets the envoy only when the envoy's file type metadata allows it as a type member. The
 * getter yields exactly one MergeScriptData, tagged with the member edit control's clipboard
 * format and palette identifier. The filtered async method hands that same sequence to a shared
 * helper.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    /// <summary>
    /// The MemberFunctionMergeScriptData service factory.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [Weight(0.25)]
    public class MemberFunctionMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        protected override EnvoyService CreateService()
        {
            return new MemberFunctionMergeScriptDataService();
        }

        private class MemberFunctionMergeScriptDataService : EnvoyService, IProvideMergeScriptData
        {
            #region IProvideMergeScriptData Members
            public System.Collections.Generic.IEnumerable<MergeScriptData> MergeScriptData
            {
                // This getter is an iterator, so the builder and lookups run on each enumeration
                // rather than when the property is read.
                get
                {
                    var builder = new MergeScriptBuilder(Host);
                    IFileTypeInfo fileTypeInfo = Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(AssociatedEnvoy);
                    // If the file type info is null, metadata is null too, and the yielded script
                    // then holds no member element.
                    var metadata = fileTypeInfo?.QueryService<IAllowableAsTypeMemberMetadata>().FirstOrDefault();
                    if (metadata != null && metadata.AllowableAsTypeMember)
                    {
                        var elementInfo = TypeDefinitionMemberFunction.Create(ElementCreateInfo.ForNew);
                        // The target is stored as the envoy's relative dependency name, not as the
                        // envoy itself.
                        elementInfo.Target = AssociatedEnvoy.MakeRelativeDependencyName();
                        builder.AddElement(new MergeElementInfo(elementInfo));
                    }
                    yield return new MergeScriptData(builder.ToString(),
                        TypeDefinitionMemberEditControl.ClipboardDataFormat,
                        TypeDefinitionMemberEditControl.PaletteIdentifier);
                }
            }

            public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
            }
            #endregion
        }
    }
}
