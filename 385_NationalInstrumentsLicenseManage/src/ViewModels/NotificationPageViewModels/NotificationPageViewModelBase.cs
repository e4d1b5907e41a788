/*
 * Sets the contract for notification pages: each page supplies a title, a body message and a
 * warning, and may supply license entries. When the page navigates to the core activation page, it
 * passes its own title along.
 */
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;
using NationalInstruments.LicenseManagement.UI.Models;
using System;
using System.Collections.Generic;

namespace NationalInstruments.LicenseManagement.UI.ViewModels.NotificationPageViewModels
{
    internal abstract class NotificationPageViewModelBase : LandingPageViewModelBase
    {
        protected NotificationPageViewModelBase(IWizardModel model, IUserAccountService userAccountService) : base(model, userAccountService)
        {

        }

        public abstract string PageTitle { get; }
        public abstract string PageBodyMessage { get; }
        public abstract string PageBodyWarning { get; }
        /// <summary>
        /// Null unless a derived page overrides it, so callers must handle having no list.
        /// </summary>
        public virtual IList<WizardLicenseInfoNotificationEntry> WizardLicenseInfoNotificationEntries => null;

        protected override void NavigateToCoreActivationPage()
        {
            // The navigation parameter pairs this page's title with a null Type.
            Navigator.NavigateTo(NavigationTarget.CoreActivationPage, new Tuple<string, Type>(this.PageTitle, null));
        }
    }
}
