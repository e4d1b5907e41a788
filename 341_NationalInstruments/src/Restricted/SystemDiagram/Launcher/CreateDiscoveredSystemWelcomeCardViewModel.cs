/*
 * Supplies a launcher welcome card whose command shows the hardware from a discovery scan in a new
 * project. Title, icon, color and command are fixed values. The long title and description start
 * as localized defaults, and the constructor may replace them with strings from the setup service
 * that GetSetupService picks from the imported ones. The card is exported to the launcher with its
 * weight and a fixed export identifier.
 */
#region Using Directives

using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.Launcher;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Input;
using JetBrains.Annotations;

#endregion

namespace NationalInstruments.Restricted.SystemDiagram.Launcher
{
    /// <summary>
    /// ViewModel for an <see cref="IWelcomeCardViewModel"/> that allows the user to open the "Hardware" tab on the
    /// "New Project from Existing" window. This window displays the results of a discovery scan.
    /// </summary>
    [ExportWelcomeCard(Weight)]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    internal class CreateDiscoveredSystemWelcomeCardViewModel : IWelcomeCardViewModel
    {
        /// <summary>
        /// Passed to ExportWelcomeCard as the card's weight in the launcher.
        /// </summary>
        public const double Weight = 0.2;

        /// <summary>
        /// UsedImplicitly marks the constructor as called by MEF composition rather than by code.
        /// </summary>
        [UsedImplicitly]
        [ImportingConstructor]
        public CreateDiscoveredSystemWelcomeCardViewModel([ImportMany] IEnumerable<Lazy<ILauncherSetupService, ISetupServiceMetadata>> setupServices)
        {
            var launcherSetupService = setupServices.GetSetupService();
            if (launcherSetupService == null)
            {
                // With no setup service, the localized default title and description stay in
                // place.
                return;
            }

            string description = launcherSetupService.GetLauncherString(WelcomeCardIdentifiers.CreateDiscoveredSystemWelcomeCardId, LauncherStringType.Description);
            if (!string.IsNullOrEmpty(description))
            {
                // Only update the description if a non empty string was returned
                this.Description = description;
            }

            // The long title follows the same rule as the description: a null or empty string
            // keeps the default.
            string longTitle = launcherSetupService.GetLauncherString(WelcomeCardIdentifiers.CreateDiscoveredSystemWelcomeCardId, LauncherStringType.Title);
            if (!string.IsNullOrEmpty(longTitle))
            {
                this.LongTitle = longTitle;
            }
        }

        /// <inheritdoc/>
        public string LongTitle { get; private set; } = LocalizedStrings.LauncherCreateDiscoveredSystemLongTitle;

        /// <inheritdoc/>
        public string Title => LocalizedStrings.LauncherCreateDiscoveredSystemShortTitle;

        /// <inheritdoc/>
        public Uri IconUri => ResourceHelpers.MakeResourceUri(typeof(CreateDiscoveredSystemWelcomeCardViewModel).Assembly, "SystemDiagram/Launcher/Images/CreateDiscoveredSystem.xml");

        /// <inheritdoc/>
        public PlatformBrush Color => LauncherColors.DiscoveredSystemBrush;

        /// <inheritdoc/>
        public string Description { get; private set; } = LocalizedStrings.LauncherCreateDiscoveredSystemDescription;

        /// <inheritdoc/>
        public ICommand Command => SystemDiagramCommands.ShowHardwareInNewProject;
    }
}
