/*
 * Presents one family of licenses from a BundleEntry and a LicenseMatch, and adapts a GroupInfo to
 * IGroup. The constructor picks one license with LicenseComparer.bI to get the category, version
 * label and display name. It wraps every bundle license as a LicenseAssociation and sets up lazy
 * work for related licenses and a combined rank. Status and Expiration read that combined rank,
 * while the family-only and initial properties read bundle values directly. Activate sends a
 * single Family checkout request to the handler from UserInteractionHandlerProvider, and
 * Deactivate calls each deactivatable wrapped license.
 */
using App.Activation;
using NationalInstruments.LicenseManagement.Engine;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.ClientInteraction;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;
namespace Licensing
{
    internal class FamilyLicense: IFamily, ILicensingEntity, ILicensingName, IActivatable
    {
        private readonly BundleEntry bundle;
        private readonly LicensingName licensingName;
        private readonly Lazy<List<LicenseAssociation>> associatedMainLicenses;
        private readonly Lazy<LicenseRank> combinedRank;
        private LicenseCategory category;
        private IEnumerable<IMainLicense> licenses;
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "To be evaluated")]
        public FamilyLicense(BundleEntry bundleEntry, LicenseMatch match)
        {
            bundle = bundleEntry;
            // First throws InvalidOperationException when bundle.a() yields nothing, so a bundle
            // needs at least one license; this ordered first license, not bundle order, supplies
            // version, label flag and category.
            License first = bundle.a().OrderBy(license => license, LicenseComparer.bI).First();
            VersionLabel version = first.C();
            bool hasVersionLabel = first.J().PY;
            Category = first.J().Pv;
            // The version is shown only when a label exists and the match's string differs from it
            // under the engine comparer; if both sides compare equal, showVersion is false even
            // with a label.
            bool showVersion = hasVersionLabel && LicensingEngine.GetStringComparer().Compare((string)match.C(), (string)version) != 0;
            // The null-conditional gives null when bundle.A().B() is null, so a null, empty or
            // whitespace bundle name all fall back to the match's name in the engine culture.
            string text = bundle.A().B()?.A(LicensingEngine.GetCulture());
            if (string.IsNullOrWhiteSpace(text))
            {
                text = match.B().A(LicensingEngine.GetCulture());
            }
            licensingName = new LicensingName(text, version, showVersion);
            // ToList builds the wrappers once, so Licenses, IsActivatable, IsDeactivatable and
            // Deactivate all see the same LicenseAssociation objects.
            Licenses = bundle.a().Select(license => new LicenseAssociation(license, match, match)).ToList();
            // Both Lazy values run their local function at most once, on the first read of
            // AssociatedMainLicenses or of Status/Expiration, then cache the result.
            associatedMainLicenses = new Lazy<List<LicenseAssociation>>(CollectAssociatedLicenses);
            combinedRank = new Lazy<LicenseRank>(CombineRanks);
            List<LicenseAssociation> CollectAssociatedLicenses()
            {
                // Pairs whose a() is one of the bundle's own licenses are dropped, and Distinct
                // with the PM comparer keeps a related license once even when several bundle
                // licenses lead to it.
                HashSet<License> seenLicenses = new HashSet<License>(bundle.a());
                return bundle.a()
                    .SelectMany(license => LicenseQueries.B(license), (license, entry) => new LicenseFeaturePair<License, LicenseEntry>(license, entry))
                    .Where(pair => !seenLicenses.Contains((License)pair.a()))
                    .SelectMany(pair => LicenseQueries.A(pair.a()), (pair, related) => new LicenseAssociation(pair.a(), related, match))
                    .Distinct(LicenseAssociation.LicenseEqualityComparers.PM)
                    .ToList();
            }
            LicenseRank CombineRanks()
            {
                // When bundle.B().b() is true, that rank is returned and network servers are never
                // queried.
                if (bundle.B().b())
                {
                    return bundle.B();
                }
                // The bundle's own rank is appended, so Max always has one element and does not
                // throw when there are no network servers or no server results.
                return LicensingEngine.NetworkServers
                    .SelectMany(server => bundle.a().SelectMany(license => server.A(license)))
                    .Select(set => new LicenseRank((License)set))
                    .Concat(new LicenseRank[] { bundle.B() })
                    .Max();
            }
        }
        public string DisplayString
        {
            get
            {
                return licensingName.DisplayString;
            }
        }
        public LicenseCategory Category
        {
            get
            {
                return category;
            }
            private set
            {
                category = value;
            }
        }
        /// <summary>
        /// Null unless UsesLocalStatus holds, because only then does the bundle's own rank match
        /// what Status reports.
        /// </summary>
        public LicensingStatus? StatusInitial
        {
            get
            {
                if (!UsesLocalStatus())
                {
                    return null;
                }
                return bundle.B().A();
            }
        }
        public DateTimeOffset? ExpirationInitial
        {
            get
            {
                if (!UsesLocalStatus())
                {
                    return null;
                }
                return bundle.B().B();
            }
        }
        public LicensingStatus Status
        {
            get
            {
                return combinedRank.Value.A();
            }
        }
        public DateTimeOffset? Expiration
        {
            get
            {
                return combinedRank.Value.B();
            }
        }
        public CheckoutResult LocalCheckoutResult
        {
            get
            {
                return bundle.B().a();
            }
        }
        public LicensingStatus StatusFamilyOnly
        {
            get
            {
                return bundle.b().A();
            }
        }
        public DateTimeOffset? ExpirationFamilyOnly
        {
            get
            {
                return bundle.b().B();
            }
        }
        public IEnumerable<IMainLicense> Licenses
        {
            get
            {
                return licenses;
            }
            private set
            {
                licenses = value;
            }
        }
        public IEnumerable<IMainLicense> AssociatedMainLicenses
        {
            get
            {
                return associatedMainLicenses.Value;
            }
        }
        public string SortableName
        {
            get
            {
                return licensingName.SortableName;
            }
        }
        public long SortableVersion
        {
            get
            {
                return licensingName.SortableVersion;
            }
        }
        public MetaDataOrigin Origin
        {
            get
            {
                return bundle.A().A();
            }
        }
        public bool IsActivated
        {
            get
            {
                // Checks the family-only status, not the combined rank, so a license served only
                // over the network does not count as activated here.
                return bundle.b().A() == LicensingStatus.Licensed;
            }
        }
        public bool IsActivatable
        {
            get
            {
                bool result;
                // An unlicensed family is always activatable; a licensed one is activatable only
                // if at least one wrapped license reports IsActivatable, and with no such license
                // the result is false.
                if (bundle.b().A() == LicensingStatus.Licensed)
                {
                    result = bundle.b().A() == LicensingStatus.Licensed && Licenses.Any(license => (license as IActivatable)?.IsActivatable ?? false);
                }
                else
                {
                    result = true;
                }
                return result;
            }
        }
        public bool IsDeactivatable
        {
            get
            {
                // False whenever the family-only status is not Licensed, even if a wrapped license
                // could be deactivated.
                if (bundle.b().A() == LicensingStatus.Licensed)
                {
                    return Licenses.Any(license => (license as IActivatable)?.IsDeactivatable ?? false);
                }
                return false;
            }
        }
        public bool CanExtendEvaluation
        {
            get
            {
                return false;
            }
        }
        public string SerialNumber
        {
            get
            {
                if (bundle.b().A() == LicensingStatus.Licensed)
                {
                    // This takes the bundle's first license in bundle order, not the
                    // comparer-ordered one used by the constructor; null is returned when not
                    // licensed or when the bundle is empty.
                    License license = bundle.a().FirstOrDefault();
                    if (license != null)
                    {
                        return LicensingEngine.GetMainDatastore().A(license.D().b(), license.D().B());
                    }
                }
                return null;
            }
        }
        public IEnumerable<string> DeactivatableLicensesDisplayName
        {
            get
            {
                // Ordered by name ascending, then by version descending, so for one name the
                // newest version is listed first.
                return from license in Licenses
                       where (license as IActivatable)?.IsDeactivatable ?? false
                       orderby license.SortableName, license.SortableVersion descending
                       select license.DisplayString;
            }
        }
        public DateTimeOffset? ExpirationDisplayDate
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// This matches the shortcut in CombineRanks: with no network servers, Max runs over the
        /// bundle rank alone and returns it, so the initial values equal Status and Expiration.
        /// </summary>
        private bool UsesLocalStatus()
        {
            if (!bundle.B().b())
            {
                return !LicensingEngine.NetworkServers.Any();
            }
            return true;
        }
        public void Activate()
        {
            if (IsActivatable)
            {
                // Nothing happens unless IsActivatable; the request holds exactly one Family
                // checkout built from bundle.A().a(), with the formatted version reused for the
                // wizard info.
                Version version = new Version(FormatExtensions.FormatVersion(bundle.A().a().B()));
                CheckoutRequest[] checkoutRequests = new CheckoutRequest[1]
                {
                    new CheckoutRequest(bundle.A().a().b(), version, RequestType.Family)
                };
                CustomWizardInfo customWizardInfo = new CustomWizardInfo(WizardMode.ActivateRequest, bundle.A().a().A(), version, DemoStartMode.DoNotBeginDemo);
                UserInteractionHandlerProvider.CreateUserInteractionHandler().Activate(CultureInfo.CurrentUICulture, SourceOfActivation.LicenseManagerGraphicalInterface, checkoutRequests, customWizardInfo, null);
            }
        }
        public void Deactivate()
        {
            if (IsDeactivatable)
            {
                // The cast to LicenseAssociation holds because the constructor fills Licenses only
                // with LicenseAssociation objects.
                foreach (IMainLicense license in from d in Licenses
                                                 where (d as IActivatable)?.IsDeactivatable ?? false
                                                 select d)
                {
                    (license as LicenseAssociation).Deactivate();
                }
            }
        }
    }

    /// <summary>
    /// Each property calls a GroupInfo getter on every read with no caching; GroupName returns
    /// GetDescription and Description returns GetOwner.
    /// </summary>
    internal class LicenseGroup : IGroup
    {
        private readonly GroupInfo group;
        public LicenseGroup(GroupInfo groupInfo)
        {
            group = groupInfo;
        }
        public string GroupId
        {
            get
            {
                return group.GetName();
            }
        }
        public string GroupName
        {
            get
            {
                return group.GetDescription();
            }
        }
        public string Description
        {
            get
            {
                return group.GetOwner();
            }
        }
        public GroupMembershipStatus MembershipStatus
        {
            get
            {
                return group.GetMembershipStatus();
            }
        }
        public GroupType GroupType
        {
            get
            {
                return group.GetGroupType();
            }
        }
    }
}
