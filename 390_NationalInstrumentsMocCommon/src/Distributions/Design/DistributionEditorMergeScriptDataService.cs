/*
 * Produces at most one clipboard merge script entry that lets a project item be dropped into the
 * distribution editor. The MergeScriptData getter resolves the associated envoy and moves to a
 * preferred or linked envoy whose owning target can build distributions. It then asks the derived
 * class for a member content type and yields nothing when none applies. The script text is built
 * only when the MergeScriptData callback runs, by wrapping a new distribution member dependency
 * source in a merge script. The filtered async method applies a filter over the same sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Generates merge script data for the distribution editor.
    /// </summary>
    public abstract class DistributionEditorMergeScriptDataService : EnvoyService, IProvideMergeScriptData
    {
        /// <summary>
        /// Gets the merge script data for this service.
        /// </summary>
        public virtual IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // This is an iterator, so the envoy is resolved again each time the sequence is
                // enumerated, not when the property is read.
                var envoy = AssociatedEnvoy.RootEnvoyToAdd();

                // A missing or unrooted envoy gives an empty sequence rather than null.
                if (envoy == null || !envoy.Rooted)
                {
                    yield break;
                }

                //If the envoy is dependent off such as a folder returns the target the folder depends off and account for linked envoys
                if (envoy.IsUnderNullTarget())
                {
                    envoy = envoy.TryGetPreferredEnvoy() ?? envoy;
                }

                if (!IsOwnedByTargetThatSupportsBuildingDistributions(envoy))
                {
                    // The first linked envoy whose owner can build distributions is used; if none
                    // qualifies, the original envoy is kept and processing continues.
                    envoy = envoy.LinkedEnvoys
                                 .FirstOrDefault(l => IsOwnedByTargetThatSupportsBuildingDistributions(l)) ?? envoy;
                }

                var itemInitializationInfo = DistributionMemberContentTypeInitializationInfo.Create(envoy, null);
                // A null id from the derived class means this envoy has no matching member content
                // type, so the check below yields nothing.
                itemInitializationInfo.MemberContentTypeId = GetMemberContentTypeId(itemInitializationInfo, envoy);

                if (itemInitializationInfo.MemberContentTypeId == null)
                {
                    yield break;
                }

                // The lambda captures the envoy and initialization info, so
                // GenerateMergeScriptText runs only if the consumer asks for the text.
                var scriptData = new MergeScriptData(() => GenerateMergeScriptText(envoy, itemInitializationInfo),
                                                     DistributionDocumentEditControl.ClipboardDataFormat,
                                                     "DistributionEditor");
                yield return scriptData;
            }
        }

        /// <summary>
        /// Returns the member content type ID.
        /// </summary>
        protected abstract XName GetMemberContentTypeId(IDistributionMemberContentTypeInitializationInfo initializationInfo, Envoy envoy);

        private static bool IsOwnedByTargetThatSupportsBuildingDistributions(Envoy envoy)
        {
            // An envoy with no owning true target scope counts as unsupported.
            var owningTarget = envoy.GetOwningTrueTargetScope()?.Envoy;

            return owningTarget != null && owningTarget.DoesTargetSupportDistributions();
        }

        private string GenerateMergeScriptText(Envoy envoy, DistributionMemberContentTypeInitializationInfo itemInitInfo)
        {
            var builder = new MergeScriptBuilder(Host);
            var elementCreateInfo = new ElementCreateInfo(Host);
            elementCreateInfo.AttachService(itemInitInfo);
            var e = DistributionMemberDependencySource.Create(envoy.MakeAbsoluteQualifiedName(), elementCreateInfo);
            builder.AddElement(new MergeElementInfo(e));
            return builder.ToString();
        }

        /// <inheritdoc />
        public virtual Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter) =>
            ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
    }
}
