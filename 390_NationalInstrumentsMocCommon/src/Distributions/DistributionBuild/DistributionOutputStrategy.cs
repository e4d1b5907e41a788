/*
 * Defines the common base for distribution output strategies: derived types supply the payload
 * directory, the build steps and format-specific validation, while this class supplies the shared
 * validation. VerifyBuildIsValid takes the definition's model read lock once and runs the
 * format-agnostic checks, then the OnVerifyBuildIsValid hook, all under that lock. No check
 * throws; each one reports through the builder's ErrorsProvider, so every check still runs and a
 * single verification can collect several errors. By default no build steps are produced and
 * add-ons go directly into the build state's output directory.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Serves as a base class for different distribution output strategies.
    /// </summary>
    public abstract class DistributionOutputStrategy : IDistributionOutputStrategy
    {
        /// <summary>
        /// Returns the base payload directory for the given distribution member.
        /// </summary>
        public abstract string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember);

        /// <summary>
        /// Allows the concrete output strategies to perform any output-strategy-specific build state setup.
        /// </summary>
        public virtual void SetupBuildState(DistributionBuildState state)
        {
        }

        /// <summary>
        /// Fills a <paramref name="state"/> with build steps required for constructing the output format of a given type.
        /// Each derived type must guarantee that the state will end up with at least one expose output item once this method exits.
        /// </summary>
        public virtual IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuildState state)
        {
            // The base contributes no steps; meeting the expose-output-item guarantee is entirely
            // up to the override.
            yield break;
        }

        /// <summary>
        /// Returns the base add-ons directory for a given DistributionBuildState.
        /// </summary>
        public virtual string GetBaseAddonsDirectory(DistributionBuildState state)
        {
            return state.GetOutputDirectory();
        }

        /// <summary>
        /// Called to perform output strategy specific build verification.
        /// </summary>
        protected abstract void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder);

        /// <summary>
        /// Verifies output-format-agnostic build errors (e.g. output directory containing invalid characters), defers to
        /// output-strategy-specific checks via a call to OnVerifyBuildIsValid <see cref="OnVerifyBuildIsValid"/> and
        /// adds errors to the passed-in <paramref name="distributionBuilder"/> if it determines the build to be invalid.
        /// </summary>
        public void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // The lock is held across every check, including the derived hook, so all of them read
            // one consistent state of the definition.
            using (distributionDefinition.AcquireModelReadLock())
            {
                CheckUnsavedProject(distributionDefinition, distributionBuilder);
                CheckForInvalidPathCharacters(distributionDefinition, distributionBuilder);
                CheckForInvalidOutputDirectory(distributionDefinition, distributionBuilder);
                CheckForInvalidPackageName(distributionDefinition, distributionBuilder);
                CheckForInvalidBuildTarget(distributionDefinition, distributionBuilder);
                CheckForInvalidRelativePath(distributionDefinition, distributionBuilder);
                OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);
            }
        }

        /// <summary>
        /// Reports a project that is new and has never been saved.
        /// </summary>
        private static void CheckUnsavedProject(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (distributionDefinition.ReferencingEnvoy.Project.IsNewAndUnsaved)
            {
                distributionBuilder.ErrorsProvider.AddError(LocalizedStrings.DistributionDocument_BuildProjectMustBeSavedWarning);
            }
        }

        private static void CheckForInvalidPathCharacters(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (HasInvalidPathCharacters(distributionDefinition.OutputDirectory))
            {
                distributionBuilder.ErrorsProvider.AddError(
                    string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.DistributionDocument_InvalidPathCharactersInOutputDirectory));
            }
        }

        /// <summary>
        /// True when the string has at least one character from LongPath's invalid path set.
        /// </summary>
        private static bool HasInvalidPathCharacters(string s)
        {
            return s.IndexOfAny(NationalInstruments.Core.IO.LongPath.GetInvalidPathChars()) >= 0;
        }

        private static void CheckForInvalidOutputDirectory(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // An empty directory returns early, so it yields only this error and not a second
            // "relative directory" error too.
            if (string.IsNullOrEmpty(distributionDefinition.OutputDirectory))
            {
                distributionBuilder.ErrorsProvider.AddError(LocalizedStrings.DistributionDocument_BuildError_OutputDirectoryEmpty);
                return;
            }

            // A directory such as "bin\out" is not rooted and is rejected; "C:\out" passes.
            if (!LongPath.IsPathRooted(distributionDefinition.OutputDirectory))
            {
                distributionBuilder.ErrorsProvider.AddError(
                    string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.DistributionDocument_InvalidRelativeOutputDirectory));
            }
        }

        private static void CheckForInvalidPackageName(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // A name such as "-MyDist" is rejected; a dash later in the name, as in "My-Dist", is
            // accepted.
            if (distributionDefinition.DistributionName.StartsWith("-"))
            {
                distributionBuilder.ErrorsProvider.AddError(LocalizedStrings.DistributionDocument_DistributionNameCannotStartWithDash);
            }
        }

        private static void CheckForInvalidBuildTarget(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // An unresolved target is an error only when at least one member must resolve under
            // it; with no such member it is tolerated.
            if (!distributionDefinition.BuildTargetResolved &&
                distributionDefinition.MemberItems.Any(m => m.MustResolveUnderBuildTarget()))
            {
                distributionBuilder.ErrorsProvider.AddError(
                    string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.DistributionDocument_UnableToResolveBuildTarget,
                        distributionDefinition.BuildTarget));
            }

            // The two branches exclude each other by BuildTargetResolved, so at most one
            // build-target error is added. Support is checked only when the builder does not
            // ignore target restrictions.
            if (distributionDefinition.BuildTargetResolved && !distributionBuilder.IgnoreTargetRestrictions)
            {
                var buildTargetEnvoy = distributionDefinition.BuildTargetEnvoy;

                if (!PackageBuildHelpers.DoesTargetSupportDistributions(buildTargetEnvoy))
                {
                    // Uses the first name-scoping service's display name and falls back to the
                    // last segment of the envoy's name when there is no such service or its
                    // display name is null.
                    var displayName = buildTargetEnvoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault()?.TargetScopeDisplayName
                        ?? buildTargetEnvoy.Name.Last;
                    distributionBuilder.ErrorsProvider.AddError(
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.DistributionDocument_BuildTargetNotSupported,
                            displayName));
                }
            }
        }

        private static void CheckForInvalidRelativePath(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Each offending member adds its own error, so two bad members produce two errors.
            foreach (var item in distributionDefinition.MemberItems)
            {
                // Only members with an installable location and a non-empty relative location are
                // checked; an empty location means no subfolder and is skipped.
                if (item.HasInstallableLocation() && !string.IsNullOrEmpty(item.RelativeLocation))
                {
                    if (LongPath.IsPathRooted(item.RelativeLocation) || item.RelativeLocation.Contains(".."))
                    {
                        distributionBuilder.ErrorsProvider.AddError(
                            string.Format(
                                CultureInfo.CurrentCulture,
                                LocalizedStrings.DistributionDocument_InvalidRelativeLocation,
                                item.RelativeLocation));
                    }
                }
            }
        }
    }
}
