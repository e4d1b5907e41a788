using System;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Licensing
{
    // Written new (declared in no part): the base of FreeVersionBannerContentProvider, with the members it uses (the
    // constructor and ShowWhenUnlicensed) and what the banner tells. It reads the licence status that the application's
    // start recorded in its feature set and sets none: a run with no licence stays unlicensed. No part shows the banner.

    /// <summary>
    /// Tells whether the evaluation banner shows and what it says: it shows while the product runs for evaluation (with
    /// the days left and where to purchase), and, where <see cref="ShowWhenUnlicensed"/>, while it runs with no licence.
    /// </summary>
    public class EvaluationBannerContentProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EvaluationBannerContentProvider"/> class.
        /// </summary>
        /// <param name="host">Composition host of the application whose licence the banner tells.</param>
        /// <param name="purchaseInformationLink">Link to the purchase information.</param>
        public EvaluationBannerContentProvider(ICompositionHost host, Uri purchaseInformationLink)
        {
            Host = host;
            PurchaseInformationLink = purchaseInformationLink;
        }

        /// <summary>Gets the composition host of the application.</summary>
        protected ICompositionHost Host { get; }

        /// <summary>Gets the link to the purchase information.</summary>
        public Uri PurchaseInformationLink { get; }

        /// <summary>Gets whether the banner also shows while the product runs with no licence.</summary>
        protected virtual bool ShowWhenUnlicensed => false;

        /// <summary>Gets the licence status of the application, as its start recorded it.</summary>
        public LicenseStatus LicenseStatus => Host.GetSharedExportedValue<IApplicationFeatureSet>().CheckApplicationLicenseStatus();

        /// <summary>Gets whether the banner shows.</summary>
        public bool IsBannerShown
        {
            get
            {
                var status = LicenseStatus;
                return status == LicenseStatus.Evaluation || (status == LicenseStatus.NotLicensed && ShowWhenUnlicensed);
            }
        }

        /// <summary>Gets the whole days left of the evaluation (none once it has ended), or null when the product runs
        /// for no evaluation or its evaluation licence has no expiration date.</summary>
        public int? EvaluationDaysLeft
        {
            get
            {
                if (LicenseStatus != LicenseStatus.Evaluation)
                {
                    return null;
                }
                var expiration = (Host.GetSharedExportedValue<IApplicationFeatureSet>() as ApplicationFeatureSet)?.LicenseActivationStorage?.ProductLicenseExpirationDate;
                return expiration.HasValue ? Math.Max(0, (int)Math.Ceiling((expiration.Value - DateTime.Now).TotalDays)) : (int?)null;
            }
        }
    }
}
