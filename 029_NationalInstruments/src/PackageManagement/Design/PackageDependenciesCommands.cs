using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// Written new (declared in no part): the commands of package dependencies that other editors offer (259's
    /// distribution document offers the details of a dependencies capture on its alert).
    /// </summary>
    public static class PackageDependenciesCommands
    {
        /// <summary>
        /// Shows the details of a dependencies capture, its parameter the <see cref="PackageDependenciesUpdateTag"/>:
        /// each package added or changed, with its version, and the messages of the calculation.
        /// </summary>
        public static readonly ICommandEx ShowCaptureDependenciesDetails = new ShellRelayCommand(OnShowCaptureDependenciesDetails)
        {
            UniqueId = "NI.PackageDependenciesCommands:ShowCaptureDependenciesDetails",
            LabelTitle = LocalizedStrings.UpdatePackageDependenciesAlert_ShowDetailsCommandLabelText
        };

        private static void OnShowCaptureDependenciesDetails(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var updateInfo = parameter?.Parameter as PackageDependenciesUpdateTag;
            if (updateInfo != null)
            {
                NIMessageBox.Show(ConstructDetailsMessage(updateInfo), LocalizedStrings.PackageDependenciesDocument_DisplayName);
            }
        }

        /// <summary>
        /// Gets the text of the details of a dependencies capture.
        /// </summary>
        /// <param name="updateInfo">The capture.</param>
        /// <returns>The summary, a line for each package added or changed, and the messages.</returns>
        internal static string ConstructDetailsMessage(PackageDependenciesUpdateTag updateInfo)
        {
            var details = new StringBuilder(updateInfo.ConstructUpdateSummaryMessage()).AppendLine();
            foreach (var package in updateInfo.AddedPackages)
            {
                details.AppendLine(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UpdatePackageDependenciesAlertSummary_AddedDetail, package.DisplayName, package.PackageVersion));
            }
            foreach (var package in updateInfo.UpdatedPackages)
            {
                details.AppendLine(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UpdatePackageDependenciesAlertSummary_UpdatedDetail, package.DisplayName, package.PackageVersion));
            }
            details.AppendLine(updateInfo.Messages.Any() ? LocalizedStrings.UpdatePackageDependenciesAlertSummary_Errors : LocalizedStrings.UpdatePackageDependenciesAlertSummary_NoErrors);
            foreach (var message in updateInfo.Messages)
            {
                details.AppendLine(message.Message);
            }
            return details.ToString();
        }
    }
}
