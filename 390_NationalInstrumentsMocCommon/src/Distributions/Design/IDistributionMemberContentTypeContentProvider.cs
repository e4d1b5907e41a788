using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Provides content specific to a distribution member content type for populating the add dialog.
    /// </summary>
    public interface IDistributionMemberContentTypeContentProvider
    {
        /// <summary>
        /// Populates the given distribution group add dialog builder with any applicable items found for a member content.
        /// </summary>
        /// <param name="builder">The builder to add items to.</param>
        /// <param name="distributionViewModel">The distribution view model.</param>
        /// <param name="buildTargetName">The build target name.</param>
        void AddDialogItems(IDistributionGroupAddDialogBuilder builder, DistributionViewModel distributionViewModel, QualifiedName buildTargetName);

        /// <summary>
        /// Gets the add dialog search category text based on the member content and hint.
        /// </summary>
        /// <param name="member">The member content.</param>
        /// <param name="hint">The hint used.</param>
        /// <returns>The search category text.</returns>
        string GetAddDialogSearchCategory(IDistributionMemberContent member, object hint);
        
        /// <summary>
        /// Gets an icon for the member instance.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="editSite">The associated edit site.</param>
        /// <param name="hint">The hint used.</param>
        /// <param name="largeIcon">True if the icon drawn is a large icon, false if it is a small icon.</param>
        PlatformImage GetIcon(IDistributionMemberContent member, DocumentEditSite editSite, object hint, bool largeIcon = false);
    }
}
