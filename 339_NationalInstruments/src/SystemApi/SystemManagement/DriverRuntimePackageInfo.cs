/*
 * Pairs a required runtime package with an optional matching store package and round-trips them
 * through XML. ToXElement writes a Runtime element carrying Package and Version attributes, adds
 * DisplayVersion and a DisplayName child only when they differ from the version and package name,
 * and nests a StoreProduct element that can also carry Architecture. FromXElement reverses this
 * through the package builder, reading the same names. Equality and hashing cover both packages,
 * and a null store item is allowed.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;

using Linq = System.Xml.Linq;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Driver runtime package and, optionally, specific match from store.
    /// </summary>
    public class DriverRuntimePackageInfo : IEquatable<DriverRuntimePackageInfo>
    {
        /// <summary>
        /// These names are shared by the writer and the parser, so a name must stay the same in
        /// both for a round trip to work.
        /// </summary>
        private const string RuntimeElement = "Runtime";
        private const string DisplayNameElement = "DisplayName";
        private const string StoreProductElement = "StoreProduct";
        private const string PackageNameAttribute = "Package";
        private const string PackageVersionAttribute = "Version";
        private const string DisplayVersionAttribute = "DisplayVersion";
        private const string ArchitectureAttribute = "Architecture";

        /// <summary>
        /// Driver runtime package.
        /// </summary>
        /// <param name="runtime">Runtime package.</param>
        /// <param name="storeItem">Item from store to use.</param>
        public DriverRuntimePackageInfo(Package runtime, Package storeItem)
        {
            // The runtime is required; a null storeItem means there is no store match and no
            // StoreProduct element is written.
            Verifier.VerifyArgumentIsNotNull(runtime, nameof(runtime));
            Runtime = runtime;
            StoreItem = storeItem;
        }

        /// <summary>
        /// Runtime package.
        /// </summary>
        public Package Runtime { get; }

        /// <summary>
        /// Package from store.
        /// </summary>
        public Package StoreItem { get; }

        /// <summary>
        /// Converts the package into an XML element.
        /// </summary>
        /// <returns>XML representation of the package(s).</returns>
        public Linq.XElement ToXElement()
        {
            var element = CreatePackageElement(Runtime, RuntimeElement);
            if (StoreItem != null)
            {
                var storeProduct = CreatePackageElement(StoreItem, StoreProductElement);
                // Architecture is written only for the store item, and a null or empty value is
                // left out.
                if (!string.IsNullOrEmpty(StoreItem.Architecture))
                {
                    storeProduct.SetAttributeValue(ArchitectureAttribute, StoreItem.Architecture);
                }
                element.Add(storeProduct);
            }
            return element;
        }

        private Linq.XElement CreatePackageElement(Package package, string elementName)
        {
            Linq.XElement element = new Linq.XElement(elementName);
            element.SetAttributeValue(PackageNameAttribute, package.PackageName);
            // DisplayVersion is written only when it differs from the version string: version
            // "1.2.0" with display "1.2" writes DisplayVersion="1.2", while equal values write
            // nothing and the parser leaves the display version unset.
            string version = package.PackageVersion.ToString();
            element.SetAttributeValue(PackageVersionAttribute, version);
            if (package.DisplayVersion != version)
            {
                element.SetAttributeValue(DisplayVersionAttribute, package.DisplayVersion);
            }

            // The display name goes into a child element rather than an attribute, and only when
            // it differs from the package name.
            if (package.DisplayName != package.PackageName)
            {
                element.SetElementValue(DisplayNameElement, package.DisplayName);
            }
            return element;
        }

        /// <summary>
        /// Creates a driver runtime package from an existing XML element.
        /// </summary>
        /// <param name="element">XML element to parse.</param>
        /// <returns>Driver runtime package.</returns>
        public static DriverRuntimePackageInfo FromXElement(Linq.XElement element)
        {
            // The element's own name is not checked, so any element with Package and Version
            // attributes is parsed as the runtime.
            var runtimePackage = ParsePackageElement(element);
            var storeProductElement = element.Element(StoreProductElement);
            Package storeProduct = storeProductElement != null ? ParsePackageElement(storeProductElement) : null;
            return new DriverRuntimePackageInfo(runtimePackage, storeProduct);
        }

        private static Package ParsePackageElement(Linq.XElement element)
        {
            // Both attributes are required: if either is missing, Attribute returns null and
            // reading Value throws NullReferenceException.
            var builder = Package.CreateBuilder(element.Attribute(PackageNameAttribute).Value).WithPackageVersion(element.Attribute(PackageVersionAttribute).Value);
            var displayNameElement = element.Element(DisplayNameElement);
            if (displayNameElement != null)
            {
                builder.WithDisplayName(displayNameElement.Value);
            }
            var displayVersionAttribute = element.Attribute(DisplayVersionAttribute);
            if (displayVersionAttribute != null)
            {
                builder.WithDisplayVersion(displayVersionAttribute.Value);
            }
            // Architecture is read on any element, including Runtime, even though ToXElement emits
            // it only on StoreProduct.
            var archAttribute = element.Attribute(ArchitectureAttribute);
            if (archAttribute != null)
            {
                builder.WithArchitecture(archAttribute.Value);
            }
            return builder.Build();
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // An object of another type casts to null and so compares unequal.
            return Equals((obj as DriverRuntimePackageInfo));
        }

        /// <inheritdoc/>
        public bool Equals(DriverRuntimePackageInfo other)
        {
            if (other == null) { return false; }
            // object.Equals treats two null store items as equal and delegates to Package equality
            // otherwise.
            return object.Equals(Runtime, other.Runtime) &&
                   object.Equals(StoreItem, other.StoreItem);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Runtime is never null because the constructor checks it, while StoreItem may be null
            // and is passed as a nullable hash.
            return HashCodeHelper.CombineHashCodes(Runtime.GetHashCode(), StoreItem?.GetHashCode());
        }
    }
}
