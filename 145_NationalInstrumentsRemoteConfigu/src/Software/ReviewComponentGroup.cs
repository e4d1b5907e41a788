/*
 * Defines the five fixed groups used to sort and label entries in the install review list; the
 * private constructor means no other instances can exist. Each group pairs a localized header with
 * an ordering weight, from 0 for user removals to 4 for broken dependencies, and a flag for
 * showing its entries as warnings, which only AutoRemove and BrokenDependency set.
 */
using NationalInstruments.RemoteConfiguration.Wpf.Resources;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Represents a group within the list we display to the user, containing
    /// warning values names and whether or not the items under it should be displayed as warnings.
    /// </summary>
    public class ReviewComponentGroup
    {
        /// <summary>
        /// These static fields use the weight constants declared below; being const, the values are
        /// fixed at compile time, so the declaration order has no effect on initialization.
        /// </summary>
        public static readonly ReviewComponentGroup UserRemove = new ReviewComponentGroup(
            title: LocalizedResources.InstallDialog_GroupHeader_UserRemove,
            weight: UserRemoveWeight,
            showAsWarning: false);

        public static readonly ReviewComponentGroup AutoRemove = new ReviewComponentGroup(
            title: LocalizedResources.InstallDialog_GroupHeader_AutoRemove,
            weight: AutoRemoveWeight,
            showAsWarning: true);

        public static readonly ReviewComponentGroup UserInstall = new ReviewComponentGroup(
            title: LocalizedResources.InstallDialog_GroupHeader_UserInstall,
            weight: UserInstallWeight,
            showAsWarning: false);

        public static readonly ReviewComponentGroup AutoInstall = new ReviewComponentGroup(
            title: LocalizedResources.InstallDialog_GroupHeader_AutoInstall,
            weight: AutoInstallWeight,
            showAsWarning: false);

        public static readonly ReviewComponentGroup BrokenDependency = new ReviewComponentGroup(
            title: LocalizedResources.InstallDialog_GroupHeader_Dependencies,
            weight: BrokenDependencyWeight,
            showAsWarning: true);

        /// <summary>
        /// Lower weight places a group earlier: removals, then installs, then broken dependencies.
        /// </summary>
        private const int UserRemoveWeight = 0;
        private const int AutoRemoveWeight = 1;
        private const int UserInstallWeight = 2;
        private const int AutoInstallWeight = 3;
        private const int BrokenDependencyWeight = 4;

        /// <summary>
        /// Private, so the five static instances above are the only groups.
        /// </summary>
        private ReviewComponentGroup(string title, int weight, bool showAsWarning)
        {
            Header = title;
            Weight = weight;
            ShowAsWarning = showAsWarning;
        }
        public string Header { get; }

        public int Weight { get; }

        public bool ShowAsWarning { get; }
    }
}
