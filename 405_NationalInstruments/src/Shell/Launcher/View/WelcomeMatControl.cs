using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Control for the welcome mat.
    /// </summary>
    internal class WelcomeMatControl : LauncherPageControl
    {
        #region Private Members

        private WelcomeMatViewModel WelcomeMatViewModel => DataContext as WelcomeMatViewModel;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor that just sets the default style key.
        /// </summary>
        public WelcomeMatControl()
        {
			DefaultStyleKey = typeof(WelcomeMatControl);
        }

        #endregion

        /// <summary>
        /// Initializes the WelcomeMat with all the top level pages that are traditionally found in the Lobby.
        /// </summary>
        /// <param name="host">Composition host.</param>
        /// <param name="lobbyTopLevelPageFactories">The list of top level pages that are found in the Lobby.</param>
        public void Init(ICompositionHost host, IEnumerable<Lazy<ILauncherPageFactory, ILauncherTopLevelPageMetadata>> lobbyTopLevelPageFactories)
        {
            DataContext = host.CreateInstance<WelcomeMatViewModel>();

            // Only the first registered setup service is used; with none, the welcome mat stays
            // empty apart from the view model just set.
            var launcherSetupService = host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<ILauncherSetupService>().FirstOrDefault();
            if (launcherSetupService == null) { return; }

            // We can pick and choose which lobby pages should be displayed on the welcome mat (by using their identifier string).  First step is to get the list of ids, if any.
            var wellKnownLobbyPageIdsForWelcomeMat = launcherSetupService.WelcomeMatPageIds;

            // Cards are added in ascending Weight order, so the card order follows the lobby's own
            // page order and not the order of the id list.
            foreach (var topLevelLauncherPageFactory in lobbyTopLevelPageFactories.OrderBy(x => x.Metadata.Weight))
            {
                var topLevelPageIdentifier = topLevelLauncherPageFactory.Metadata.Identifier;

                // if we find it on the list of known welcome mat page ids, then we add it.
                if (wellKnownLobbyPageIdsForWelcomeMat.Contains(topLevelPageIdentifier))
                {
                    WelcomeMatViewModel.AddWelcomeCard(topLevelLauncherPageFactory.Value.PageInformation, topLevelPageIdentifier);
                }
            }
        }
    }
}
