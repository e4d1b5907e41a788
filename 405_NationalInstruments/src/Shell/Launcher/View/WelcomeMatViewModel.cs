/*
 * Builds a welcome page view model with no header area from its imports. Once the imports are
 * satisfied, it sets the page information from the host and takes the logo image from a setup
 * service, if one is found. It then orders the imported welcome cards by their metadata weight.
 * AddWelcomeCard can later append page cards to that sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
    internal class WelcomeMatViewModel : LauncherTopLevelPageViewModel
    {
        [ImportMany]
        public IEnumerable<Lazy<ILauncherSetupService, ISetupServiceMetadata>> SetupServices { get; set; }

        [ImportMany]
        public IEnumerable<Lazy<IWelcomeCardViewModel, IWelcomeCardMetadata>> WelcomeCardImports { get; set; }

        public IEnumerable<IWelcomeCardViewModel> WelcomeCards { get; set; }
         
        public override bool HasHeaderArea
        {
            get { return false; }
        }

        public PlatformImage NILogo { get; set; }

        public override void OnImportsSatisfied()
        {
            base.OnImportsSatisfied();
            PageInformation = WelcomePageInformation.Create(Host);

            var setupService = SetupServices.GetSetupService();
            if (setupService != null)
            {
                NILogo = setupService.GetApplicationSpecificImage(LauncherApplicationSpecificImage.NILogo);
            }

            // This is a deferred query: each enumeration sorts again and reads each import's
            // Value, until AddWelcomeCard turns it into a list.
            WelcomeCards = WelcomeCardImports.OrderBy(import => import.Metadata.Weight).Select(import => import.Value);
        }

        /// <summary>
        /// Adds a card that leads to a top-level page (WelcomeMatControl adds one for each page the setup service names).
        /// </summary>
        public void AddWelcomeCard(ILauncherTopLevelPageInformation pageInformation, string pageIdentifier)
        {
            // The null fallback lets a card be added before the imports are satisfied. ToList
            // takes a snapshot, so each call appends exactly one card.
            WelcomeCards = (WelcomeCards ?? Enumerable.Empty<IWelcomeCardViewModel>()).Concat(new[] { new PageWelcomeCardViewModel(pageInformation, pageIdentifier) }).ToList();
        }
    }
}
