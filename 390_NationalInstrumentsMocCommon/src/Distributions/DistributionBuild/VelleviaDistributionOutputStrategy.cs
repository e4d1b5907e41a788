/*
 * Sets up and checks a distribution build whose output is staged as a package. SetupBuildState
 * registers a staging directory, package instructions rooted at its payload directory, and a EULA
 * path list in the build state. GenerateBuildSteps adds a manifest step after the base steps.
 * OnVerifyBuildIsValid checks the package name, name clashes with referenced packages, and
 * maintainer details. Payload and addons paths come from a nested strategy picked in the
 * constructor from the agent type, and every such path reads the staging directory registered in
 * SetupBuildState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal class VelleviaDistributionOutputStrategy : DistributionOutputStrategy
    {
        private const string AddonsDirectoryName = "Addons";
        internal const string ManifestFileName = "package";
        
        private VelleviaPluginTypeOutputStrategy PluginTypeStrategy { get; }

        protected internal VelleviaDistributionOutputStrategy(VelleviaPackageAgentType agentType)
        {
            // Only RelativeFileAgent gets the relative strategy; every other agent type gets the
            // file strategy.
            PluginTypeStrategy = agentType == VelleviaPackageAgentType.RelativeFileAgent
                ? (VelleviaPluginTypeOutputStrategy)new RelativePluginTypeVelleviaOutputStrategy()
                : new FilePluginTypeVelleviaOutputStrategy();
        }

        public override void SetupBuildState(DistributionBuildState state)
        {
            base.SetupBuildState(state);

            var distDef = state.GetDistributionBuilder().DistributionDefinition;

            // The staging directory is built from the definition's output directory and
            // distribution name, and the instructions take its payload directory, so both share
            // one payload root.
            var packageStagingDirectory = new VelleviaPackageStagingDirectory(distDef.OutputDirectory, distDef.DistributionName, state.GetFileIOService());
            var velleviaPackageInstructions = new VelleviaPackageInstructions(packageStagingDirectory.PayloadDirectory);

            state.SetService<VelleviaPackageInstructions>(velleviaPackageInstructions);
            // The directory methods below look this service up with First(), so SetupBuildState
            // must run before any payload or addons path is asked for.
            state.SetService<IVelleviaPackageStagingDirectory>(packageStagingDirectory);
            state.SetService<EulaPathListService>(new EulaPathListService());
        }

        public override IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuildState state)
        {
            // Base steps are yielded lazily, in their own order, before the manifest step, so the
            // manifest step always comes last.
            foreach (var step in base.GenerateBuildSteps(state))
                yield return step;

            // vellevia package distributions need to generate the 'nipkg' manifest file
            yield return new GenerateManifestDistributionBuildStep();
        }

        /// <summary>
        /// The name checks only record errors, while the maintainer check records an error and
        /// aborts; running it last lets the earlier errors be recorded first.
        /// </summary>
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            CheckForInvalidPackageName(distributionDefinition, distributionBuilder);
            CheckForDuplicatePackageNames(distributionDefinition, distributionBuilder);
            CheckForInvalidMaintainerSettings(distributionDefinition, distributionBuilder);
        }

        private static void CheckForInvalidMaintainerSettings(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            var distributionOutput = distributionDefinition.DistributionOutput;

            // Both the maintainer email and the maintainer name must be non-empty; if either is
            // null or empty, the build gets the author error.
            if (!string.IsNullOrEmpty(VelleviaDistributionOutputTypeHelpers.GetMaintainerEmail(distributionOutput)) && !string.IsNullOrEmpty(VelleviaDistributionOutputTypeHelpers.GetMaintainerName(distributionOutput)))
                return;

            distributionBuilder.ErrorsProvider.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_VelleviaAuthorError);
        }

        private static void CheckForInvalidPackageName(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (!VelleviaDistributionOutputTypeHelpers.HasValidVelleviaPackageName(distributionDefinition.DistributionOutput))
                distributionBuilder.ErrorsProvider.AddError(LocalizedStrings.DistributionDocument_InvalidPackageNameFormat_Custom);
        }

        private static void CheckForDuplicatePackageNames(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Each referenced package is matched against this distribution's package name,
            // ignoring case, so "Pkg" and "pkg" clash. Every match adds its own error, so two
            // clashing references give two errors.
            foreach (var ar in distributionDefinition.ReferencingEnvoy.Project.GetAbstractedPackageReferences())
            {
                if (string.Equals(ar.VelleviaPackageName, VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(distributionDefinition.DistributionOutput), StringComparison.OrdinalIgnoreCase))
                    distributionBuilder.ErrorsProvider.AddError(LocalizedStrings.DistributionDocument_NameConflict);
            }
        }

        /// <summary>
        /// The end-user target gets an ApplicationFiles_64-based addons path; any other target uses
        /// the GWebDirectory64 pseudo path, each ending in the Addons folder.
        /// </summary>
        internal static string GetAddonsDirectoryForProduct(DistributionBuildProductTarget product)
        {
            // if targeting end-user, use the hard-coded ApplicationFiles_64 pseudo path (since we don't know the path we'll install to)
            // otherwise, use the good old platform pseudo path (since we know we'll install to the GWeb directory)
            return product == DistributionBuildProductTarget.EndUser
                ? LongPath.Combine("ApplicationFiles_64", "National Instruments", AddonsDirectoryName)
                : LongPath.Combine(VelleviaRootLocation.GWebDirectory64.GetPseudoPathString(), AddonsDirectoryName);
        }

        internal static string GetAddonsDirectoryForFilePackage(DistributionDefinition definition)
        {
            // Appends company, product, distribution name with "-src", and the version string to
            // the product's addons path, so company C, product P and name D give
            // Addons/C/P/D-src/<version>.
            return LongPath.Combine
            (
                GetAddonsDirectoryForProduct(definition.TargetedProduct),
                definition.Company,
                definition.Product,
                definition.DistributionName + "-src",
                definition.Version.ToString()
            );
        }

        public override string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember)
        {
            // The choice between file and relative layout is made once in the constructor, not per
            // call.
            return PluginTypeStrategy.GetBasePayloadDirectory(state, distributionMember);
        }

        public override string GetBaseAddonsDirectory(DistributionBuildState state)
        {
            return PluginTypeStrategy.GetBaseAddonsDirectory(state);
        }

        /// <summary>
        /// Implements the full output strategy interface with empty hooks, but the outer class only
        /// calls the two directory methods on it.
        /// </summary>
        private abstract class VelleviaPluginTypeOutputStrategy : IDistributionOutputStrategy
        {
            public abstract string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember);

            public abstract string GetBaseAddonsDirectory(DistributionBuildState state);

            public virtual void SetupBuildState(DistributionBuildState state)
            {
            }

            public virtual IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuildState state)
            {
                return Enumerable.Empty<IDistributionBuildStep>();
            }

            public virtual void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
            {
            }
        }

        private class FilePluginTypeVelleviaOutputStrategy : VelleviaPluginTypeOutputStrategy
        {
            public override string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember)
            {
                var pseudoPath = distributionMember.RootLocation.GetPseudoPathString();
                // Only members rooted at ApplicationDataDirectory32 that have an installable
                // location are moved into the per-package addons hierarchy; all others keep their
                // own root pseudo path.
                var useFileHierarchy =
                    distributionMember.RootLocation == VelleviaRootLocation.ApplicationDataDirectory32 &&
                    distributionMember.HasInstallableLocation();

                var basedPseudoPath = useFileHierarchy
                    ? GetAddonsDirectoryForFilePackage(state.GetDistributionBuilder().DistributionDefinition)
                    : pseudoPath;

                // Builds the path as payload, then the root or addons path, then the member's
                // relative location, so an app-data member at "x/y.vi" lands at
                // payload/Addons/C/P/D-src/<version>/x/y.vi.
                return LongPath.Combine
                (
                    state.QueryService<IVelleviaPackageStagingDirectory>().First().PayloadDirectory,
                    basedPseudoPath,
                    distributionMember.RelativeLocation
                );
            }

            public override string GetBaseAddonsDirectory(DistributionBuildState state)
            {
                // Returns the same addons hierarchy that redirected app-data members use, placed
                // under the payload directory.
                return LongPath.Combine(state.QueryService<IVelleviaPackageStagingDirectory>().First().PayloadDirectory, GetAddonsDirectoryForFilePackage(state.GetDistributionBuilder().DistributionDefinition));
            }
        }

        // RelativeFileAgent
        private class RelativePluginTypeVelleviaOutputStrategy : VelleviaPluginTypeOutputStrategy
        {
            public override string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember)
            {
                // The member's root location is ignored; only its relative location under the
                // payload directory counts.
                return LongPath.Combine(state.QueryService<IVelleviaPackageStagingDirectory>().First().PayloadDirectory, distributionMember.RelativeLocation);
            }

            public override string GetBaseAddonsDirectory(DistributionBuildState state)
            {
                // In the relative layout the addons base is the payload root itself, with no
                // Addons subfolder.
                return state.QueryService<IVelleviaPackageStagingDirectory>().First().PayloadDirectory;
            }
        }
    }
}
