/*
 * Copies an external support file named by a distribution member into the build payload.
 * BuildAsync takes the member's qualified target and hands it to CopyExternalFile. That method
 * places the file under the member's base payload directory, named by the envoy's last name
 * segment. When no single target envoy is obtained, an error is recorded instead and nothing is
 * copied.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Used to build distribution-wide support files.
    /// </summary>
    public class SupportFileDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        private readonly NationalInstruments.ComponentEditor.SourceModel.DistributionMemberDependencySource _member;

        public SupportFileDistributionMemberBuildStrategy(NationalInstruments.ComponentEditor.SourceModel.DistributionMemberDependencySource member)
        {
            _member = member;
        }

        public Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            // Only the qualified targets of the first dependency matching the member are used.
            // When TryGetSingleElement does not yield one envoy, the error branch runs.
            if (_member.Dependencies.First(_member).QualifiedTargets.TryGetSingleElement(out var envoyForMember))
            {
                CopyExternalFile(_member, distributionBuilder, envoyForMember);
            }
            else
            {
                distributionBuilder.AddError(
                    String.Format(global::System.Globalization.CultureInfo.CurrentCulture, Resources.LocalizedStrings.DistributionDocument_ErrorResolvingExternalFile, _member.Target.Last));
            }

            return Task.CompletedTask;
        }

        internal static void CopyExternalFile(
            DistributionMemberDependencySource member,
            DistributionBuilder distributionBuilder,
            NationalInstruments.SourceModel.Envoys.Envoy envoyForMember)
        {
            // A member whose base payload directory is D and whose envoy's last name is a.txt is
            // copied to D\a.txt.
            string computedPath = LongPath.Combine(distributionBuilder.GetBasePayloadDirectory(member), envoyForMember.Name.Last);
            // The copy happens only when CreateDirectory returns true. A false result leaves the
            // file uncopied, and this method adds no error of its own.
            if (distributionBuilder.CreateDirectory(LongPath.GetDirectoryName(computedPath), member.RelativeLocation))
            {
                string filePath = envoyForMember.GetFilePath();
                distributionBuilder.CopyFile(filePath, computedPath, true);
            }
        }
    }
}
