/*
 * Abstract base for distribution member content types. Subclasses supply the type id, default
 * detection and member initialization, while the base gives do-nothing defaults for build steps
 * and package dependencies. Metadata is looked up afresh on each read, through the imported Host,
 * by the string form of MemberContentTypeId. Host must therefore be set by composition before
 * Metadata is used, and an unregistered id yields null metadata.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Distribution Member Content Type base class
    /// </summary>
    public abstract class DistributionMemberContentType : IDistributionMemberContentType
    {
        /// <inheritdoc />
        public abstract XName MemberContentTypeId { get; }

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public IDistributionMemberContentTypeMetadata Metadata =>
            Host.GetDistributionMemberContentType(MemberContentTypeId.ToString())?.Metadata;

        /// <inheritdoc />
        public abstract Task<bool> IsDefaultForDistributionMemberContentAsync(IDistributionMemberContentTypeInitializationInfo initializationInfo);
        /// <inheritdoc />
        public abstract void InitializeDistributionMemberContent(IDistributionMemberContent distributionMemberContent, IDistributionMemberContentTypeInitializationInfo initializationInfo);

        /// <inheritdoc />
        public virtual IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuilder distributionBuilder, IEnumerable<IDistributionMemberContent> members)
        {
            // The default contributes no steps. EnvoyBackedDistributionMemberContentType calls
            // this and concatenates its per-member steps onto the empty sequence, so an override
            // that returns steps here also adds to theirs.
            return Enumerable.Empty<IDistributionBuildStep>();
        }

        /// <inheritdoc />
        public virtual Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(
            IEnumerable<IDistributionMemberContent> members,
            CancellationToken cancellationToken)
        {
            // Returns an already completed task holding a default-constructed result, without
            // reading members or the token.
            return Task.FromResult(new PackageDependencyCalculationResult());
        }
    }
}
