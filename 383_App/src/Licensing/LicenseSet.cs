/*
 * Holds a match context together with product licenses and bundles, copying both input sequences
 * into lists when constructed. The summary rank is computed once in the constructor from the
 * application-category licenses that AllItems yields, so later changes to the source sequences do
 * not affect it.
 */
using System.Collections.Generic;
using System.Linq;
using App.Activation;
using NationalInstruments.LicenseManagement.Engine;

namespace Licensing
{
    internal class LicenseSet
    {
        private readonly List<LicenseEntry> productLicenses;
        private readonly List<BundleEntry> bundles;
        private LicenseMatch context;
        private LicenseRank summary;

        public LicenseSet(LicenseMatch context, IEnumerable<LicenseEntry> productLicenses, IEnumerable<BundleEntry> bundles)
        {
            this.Context = context;
            this.productLicenses = productLicenses.ToList();
            this.bundles = bundles.ToList();
            // Each application license is expanded with LicenseQueries.Flatten and ranked, and the
            // highest rank is kept; a default LicenseRank is used when Max yields null, as with no
            // application licenses.
            this.Summary = this.AllItems
                .SelectMany(item => LicenseQueries.Flatten(item))
                .Select(item => new LicenseRank(item))
                .Max() ?? new LicenseRank();
        }

        public LicenseMatch Context
        {
            get { return this.context; }
            private set { this.context = value; }
        }

        public IEnumerable<LicenseEntry> ProductLicenses
        {
            get { return this.productLicenses; }
        }

        public IEnumerable<BundleEntry> Bundles
        {
            get { return this.bundles; }
        }

        /// <summary>
        /// Product licenses come first, then each bundle's licenses in order, filtered to the
        /// Application category and re-evaluated on every enumeration.
        /// </summary>
        public IEnumerable<License> AllItems
        {
            get
            {
                return this.productLicenses
                    .Concat<License>(this.bundles.SelectMany(bundle => bundle.Licenses))
                    .Where(item => item.Details.Category == LicenseCategory.Application);
            }
        }

        public LicenseRank Summary
        {
            get { return this.summary; }
            private set { this.summary = value; }
        }

        public override string ToString()
        {
            return this.Context.ToString();
        }
    }
}
