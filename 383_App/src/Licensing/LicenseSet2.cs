/*
 * Models a license set that gathers licenses from its related sets. Licenses is computed lazily by
 * a LicenseQuery, which collects the active and pending lists of every LicenseSet2 returned by l()
 * and passes them to TypeUtils.DistinctOrdered. The result is cached on first access.
 */
namespace Licensing {
    using NationalInstruments.LicenseManagement.Engine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    
    internal class LicenseSet2 : LicenseEntry {
        private bool isDirty;
        /// <summary>
        /// Because Lazy caches its value, items added to active or pending lists after the first
        /// read of Licenses are not reflected.
        /// </summary>
        private readonly Lazy<List<aT>> licenses;
        private readonly List<aT> activeLicenses;
        private readonly List<aT> pendingLicenses;
        
        /// <summary>
        /// A licence set as the native core reports it; its active and pending lists start empty.
        /// </summary>
        public LicenseSet2(string feature, LicensingVersion version, Model model, DateTimeOffset location, int flags, string vendor, string owner, IEnumerable<Component> components, LicenseFileInfo source, IEnumerable<LicenseProperty> properties, ProductFilter filter) :
                base(feature, version, model, location, flags, vendor, owner, components, source, properties) {
            this.activeLicenses = new List<aT>();
            this.pendingLicenses = new List<aT>();
            // Strict is left false here, so Collect passes aT.A.NE to DistinctOrdered and Create
            // would build non-strict entries.
            this.licenses = new Lazy<List<aT>>(new LicenseQuery { Owner = this }.Collect);
        }
        
        public bool IsDirty {
            get {
                return this.isDirty;
            }
            private set {
                this.isDirty = value;
            }
        }
        
        public IEnumerable<aT> Licenses {
            get {
                return this.licenses.Value;
            }
        }
        
        /// <summary>
        /// Defaults to Enabled false and Tags set to an empty sequence, not null.
        /// </summary>
        internal class ProductFilter {
            private bool enabled;
            
            private IEnumerable<string> tags;
            
            public ProductFilter() {
                this.Tags = Enumerable.Empty<string>();
            }
            
            public bool Enabled {
                get {
                    return this.enabled;
                }
                set {
                    this.enabled = value;
                }
            }
            
            public IEnumerable<string> Tags {
                get {
                    return this.tags;
                }
                set {
                    this.tags = value;
                }
            }
        }
        
        /// <summary>
        /// Carries the owner and the Strict flag. Collect serves as the Lazy factory and Create
        /// makes entries with the same strictness.
        /// </summary>
        private sealed class LicenseQuery {
            public LicenseSet2 Owner;
            
            public bool Strict;
            
            internal aT Create(string name) {
                return new aT(name, this.Strict);
            }
            
            internal List<aT> Collect() {
                // Cast fails with InvalidCastException during enumeration if l() yields anything
                // that is not a LicenseSet2.
                IEnumerable<LicenseSet2> sets = ((IEnumerable)((LicenseEntry)this.Owner).l()).Cast<LicenseSet2>();
                // The input lists every set's active licenses first, then every set's pending
                // ones, in set order. The Strict flag picks Nd or NE as the second argument.
                return TypeUtils.DistinctOrdered<aT>(sets.SelectMany<LicenseSet2, aT>(set => set.activeLicenses).Concat<aT>(sets.SelectMany<LicenseSet2, aT>(set => set.pendingLicenses)), this.Strict ? aT.A.Nd : aT.A.NE).ToList<aT>();
            }
        }
    }
}
