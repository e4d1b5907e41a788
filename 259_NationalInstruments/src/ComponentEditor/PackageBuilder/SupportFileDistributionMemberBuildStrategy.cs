/*
 * Copies one external support file into the build's payload for a single distribution member.
 * BuildAsync needs the member's dependency to resolve to exactly one qualified target envoy;
 * otherwise it records an error and copies nothing. CopyExternalFile builds the destination path
 * from the builder's base payload directory for the member plus the last segment of the envoy's
 * name. It copies only when the builder's directory creation succeeds. All work runs
 * synchronously, and a completed task is returned.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Strategy for copying external files into payloads.
    /// </summary>
    public class SupportFileDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        private readonly DistributionMemberDependencySource _member;

        /// <summary>
        /// Initializes a new instance of SupportFileDistributionMemberBuildStrategy.
        /// </summary>
        /// <param name="member">The Distribution Member to build.</param>
        public SupportFileDistributionMemberBuildStrategy(DistributionMemberDependencySource member)
        {
            _member = member;
        }

        /// <summary>
        /// Builds distribution output.
        /// </summary>
        /// <param name="distributionBuilder">Object containing context of current build.</param>
        /// <returns>Async task.</returns>
        public Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            // Both zero and several qualified targets fail here, so an ambiguous reference is
            // treated like a missing one.
            if (!_member.Dependencies.First(_member).QualifiedTargets.TryGetSingleElement(out var envoyForMember))
            {
                distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorResolvingExternalFile, _member.Target.Last));
                // The error is only recorded, not thrown; BuildMembersAsync calls
                // ThrowIfErrorsOrCanceled after every member task has finished.
                return AsyncHelpers.CompletedTask;
            }

            CopyExternalFile(_member, distributionBuilder, envoyForMember);
            return AsyncHelpers.CompletedTask;
        }

        internal static void CopyExternalFile(DistributionMemberDependencySource member, DistributionBuilder distributionBuilder, Envoy envoyForMember)
        {
            // The destination keeps the source envoy's own name, so two members with the same name
            // in one payload directory would target the same path.
            var fileName = NationalInstruments.Core.IO.LongPath.Combine(distributionBuilder.GetBasePayloadDirectory(member), envoyForMember.Name.Last);

            // When CreateDirectory returns false, the copy is skipped without adding another error
            // here.
            if (distributionBuilder.CreateDirectory(NationalInstruments.Core.IO.LongPath.GetDirectoryName(fileName), member.RelativeLocation))
            {
                string currentLocation = envoyForMember.GetFilePath();
                distributionBuilder.CopyFile(currentLocation, fileName, true);
            }
        }
    }
}
