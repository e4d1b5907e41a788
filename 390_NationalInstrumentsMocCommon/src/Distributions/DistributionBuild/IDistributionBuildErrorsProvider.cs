using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Defines the contract for DistributionBuildErrorsProvider.
    /// The intent is to use DistributionBuildErrorsProvider to track
    /// all errors encountered during a distriubtion build.
    /// </summary>
    public interface IDistributionBuildErrorsProvider
    {
        /// <summary>
        /// A read-only list of all errors encountered during a distribution build, excluding errors specific to distribution members.
        /// </summary>
        IReadOnlyList<string> Errors { get; }

        /// <summary>
        /// A read-only list of all errors due to one or more distribution members.
        /// </summary>
        IReadOnlyList<string> MemberErrors { get; }

        /// <summary>
        /// Specifies whether one or more errors were encountered during the distribution build process,
        /// irrespective of the type of error.
        /// </summary>
        bool HasErrors { get; }

        /// <summary>
        /// Specifies whether one or more member errors were encountered during the distribution build process.
        /// None of the specific-member errors might have resulted in an overall distribution build error.
        /// </summary>
        bool HasMemberErrors { get; }

        /// <summary>
        /// Add a new distribution build error to be tracked.
        /// </summary>
        /// <param name="errorMessage">The error message encountered during a build.</param>
        void AddError(string errorMessage);

        /// <summary>
        /// Add a new distribution "member-specific" build error to be tracked.
        /// </summary>
        /// <param name="errorMessage">The error message encountered during a build.</param>
        void AddMemberError(string errorMessage);
    }
}
