/*
 * Describes one package as read from or written to JSON with System.Text.Json, each property
 * mapped to a camelCase key by its attribute. Equals compares every property in declaration order:
 * scalars with ==, and list properties element by element through ListsEqual. GetHashCode adds the
 * same properties in the same order to a HashCode, passing each list with an
 * EnumerableEqualityComparer<string>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class PackageEntry : ICloneable, IEquatable<PackageEntry>
    {
        /// <summary>
        /// The public parameterless constructor lets System.Text.Json create the object first and
        /// then fill each property from its JSON key.
        /// </summary>
        public PackageEntry()
        {
        }

        [JsonPropertyName("arch")]
        public string Arch { get; set; }

        /// <summary>
        /// Relationship lists such as this one are kept as IEnumerable&lt;string&gt;; for equality
        /// their order matters, and a null list differs from an empty one.
        /// </summary>
        [JsonPropertyName("breaks")]
        public IEnumerable<string> Breaks { get; set; }

        [JsonPropertyName("conflicts")]
        public IEnumerable<string> Conflicts { get; set; }

        [JsonPropertyName("depends")]
        public IEnumerable<string> Depends { get; set; }

        [JsonPropertyName("description")]
        public string Description { get; set; }

        [JsonPropertyName("displayName")]
        public string DisplayName { get; set; }

        [JsonPropertyName("displayVersion")]
        public string DisplayVersion { get; set; }

        [JsonPropertyName("enhances")]
        public IEnumerable<string> Enhances { get; set; }

        /// <summary>
        /// Nullable so that a missing JSON key stays null instead of becoming false; Equals treats
        /// null and false as different values.
        /// </summary>
        [JsonPropertyName("essential")]
        public bool? Essential { get; set; }

        [JsonPropertyName("fileName")]
        public string FileName { get; set; }

        [JsonPropertyName("hardwareSupport")]
        public IEnumerable<string> HardwareSupport { get; set; }

        [JsonPropertyName("homepage")]
        public string Homepage { get; set; }

        /// <summary>
        /// long? keeps an absent size as null, and in Equals null matches only null, never 0.
        /// </summary>
        [JsonPropertyName("installedSize")]
        public long? InstalledSize { get; set; }

        [JsonPropertyName("maintainer")]
        public string Maintainer { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("plugin")]
        public string Plugin { get; set; }

        [JsonPropertyName("predepends")]
        public IEnumerable<string> PreDepends { get; set; }
        
        [JsonPropertyName("priority")]
        public string Priority { get; set; }

        [JsonPropertyName("provides")]
        public IEnumerable<string> Provides { get; set; }
        
        [JsonPropertyName("recommends")]
        public IEnumerable<string> Recommends { get; set; }

        [JsonPropertyName("releaseNotes")]
        public string ReleaseNotes { get; set; }

        [JsonPropertyName("replaces")]
        public IEnumerable<string> Replaces { get; set; }

        [JsonPropertyName("section")]
        public string Section { get; set; }

        [JsonPropertyName("size")]
        public long? Size { get; set; }

        [JsonPropertyName("source")]
        public string Source { get; set; }

        [JsonPropertyName("storeProduct")]
        public bool? StoreProduct { get; set; }

        [JsonPropertyName("suggests")]
        public IEnumerable<string> Suggests { get; set; }

        [JsonPropertyName("tags")]
        public IEnumerable<string> Tags { get; set; }

        [JsonPropertyName("userVisible")]
        public bool? UserVisible { get; set; }

        /// <summary>
        /// Compared as plain text, so "1.0" and "1.0.0" make two different entries.
        /// </summary>
        [JsonPropertyName("version")]
        public string Version { get; set; }

        public object Clone() => new PackageEntry();
        
        public override bool Equals(object obj)
        {
            return Equals(obj as PackageEntry);
        }

        /// <summary>
        /// Stops at the first property that differs. String == is ordinal and case-sensitive, so an
        /// Arch of "x64" against "X64" gives false. For the bool? and long? properties null equals
        /// only null: Essential null against false gives false, null against null gives true.
        /// </summary>
        public bool Equals(PackageEntry other)
        {
            return other != null &&
                    Arch == other.Arch &&
                    ListsEqual(Breaks, other.Breaks) &&
                    ListsEqual(Conflicts, other.Conflicts) &&
                    ListsEqual(Depends, other.Depends) &&
                    Description == other.Description &&
                    DisplayName == other.DisplayName &&
                    DisplayVersion == other.DisplayVersion &&
                    ListsEqual(Enhances, other.Enhances) &&
                    Essential == other.Essential &&
                    FileName == other.FileName &&
                    ListsEqual(HardwareSupport, other.HardwareSupport) &&
                    Homepage == other.Homepage &&
                    InstalledSize == other.InstalledSize &&
                    Maintainer == other.Maintainer &&
                    Name == other.Name &&
                    Plugin == other.Plugin &&
                    ListsEqual(PreDepends, other.PreDepends) &&
                    Priority == other.Priority &&
                    ListsEqual(Provides, other.Provides) &&
                    ListsEqual(Recommends, other.Recommends) &&
                    ReleaseNotes == other.ReleaseNotes &&
                    ListsEqual(Replaces, other.Replaces) &&
                    Section == other.Section &&
                    Size == other.Size &&
                    Source == other.Source &&
                    StoreProduct == other.StoreProduct &&
                    ListsEqual(Suggests, other.Suggests) &&
                    ListsEqual(Tags, other.Tags) &&
                    UserVisible == other.UserVisible &&
                    Version == other.Version;
        }

        /// <summary>
        /// Two nulls count as equal, while one null against anything, including an empty list,
        /// counts as unequal. Otherwise SequenceEqual checks the length, the order and each string
        /// with the default comparer, so ["a","b"] and ["b","a"] are unequal and ["a"] against
        /// ["a","a"] fails on length.
        /// </summary>
        private static bool ListsEqual(IEnumerable<string> first, IEnumerable<string> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }

            return first.SequenceEqual(second);
        }

        /// <summary>
        /// Adds the properties in the same order Equals compares them; HashCode mixes each value
        /// into a running state and ToHashCode finalizes it. Each list is hashed through the given
        /// comparer's GetHashCode rather than the list's own. System.HashCode uses a per-process
        /// random seed, so these values differ between runs and must not be stored or sent
        /// elsewhere.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = new HashCode();
            hashCode.Add(Arch);
            hashCode.Add(Breaks, new EnumerableEqualityComparer<string>());
            hashCode.Add(Conflicts, new EnumerableEqualityComparer<string>());
            hashCode.Add(Depends, new EnumerableEqualityComparer<string>());
            hashCode.Add(Description);
            hashCode.Add(DisplayName);
            hashCode.Add(DisplayVersion);
            hashCode.Add(Enhances, new EnumerableEqualityComparer<string>());
            hashCode.Add(Essential);
            hashCode.Add(FileName);
            hashCode.Add(HardwareSupport, new EnumerableEqualityComparer<string>());
            hashCode.Add(Homepage);
            hashCode.Add(InstalledSize);
            hashCode.Add(Maintainer);
            hashCode.Add(Name);
            hashCode.Add(Plugin);
            hashCode.Add(PreDepends, new EnumerableEqualityComparer<string>());
            hashCode.Add(Priority);
            hashCode.Add(Provides, new EnumerableEqualityComparer<string>());
            hashCode.Add(Recommends, new EnumerableEqualityComparer<string>());
            hashCode.Add(ReleaseNotes);
            hashCode.Add(Replaces, new EnumerableEqualityComparer<string>());
            hashCode.Add(Section);
            hashCode.Add(Size);
            hashCode.Add(Source);
            hashCode.Add(StoreProduct);
            hashCode.Add(Suggests, new EnumerableEqualityComparer<string>());
            hashCode.Add(Tags, new EnumerableEqualityComparer<string>());
            hashCode.Add(UserVisible);
            hashCode.Add(Version);
            return hashCode.ToHashCode();
        }
    }
}
