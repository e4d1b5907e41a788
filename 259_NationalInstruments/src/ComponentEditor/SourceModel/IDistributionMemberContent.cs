using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Used to declare <see cref="DistributionMemberContent"/> of a certain type.
    /// </summary>
    public interface IDistributionMemberContent
    {
        /// <summary>
        /// Gets the distribution content type identifier.
        /// </summary>
        string MemberContentTypeId { get; }

        /// <summary>
        /// Gets a value indicating whether this distribution member has a build error.
        /// </summary>
        bool HasError { get; }

        /// <summary>
        /// Gets the root location for STC item 993968   [Components] Enable Distribution of Support Files to Custom Locations.
        /// </summary>
        /// <remarks>This and relative path must be made visable via the API for IPackageDistributionContent.</remarks>
        VelleviaRootLocation RootLocation { get; }

        /// <summary>
        /// Gets the relative location for STC item 993968   [Components] Enable Distribution of Support Files to Custom Locations.
        /// </summary>
        /// <remarks>This and root location must be made visable via the API for IPackageDistributionContent.</remarks>
        string RelativeLocation { get; }

        /// <summary>
        /// Notification method when the build target stored on a distribution output item changes.
        /// Call <see cref="DistributionOutput.SendOnBuildTargetChangedNotification"/> to send the change.
        /// </summary>
        /// <param name="oldBuildTarget">The original build target, i.e. &workroot; Distribution.</param>
        /// <param name="newBuildTarget">The new build target, i.e. &update; Distribution.</param>
        void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget);
    }
}
