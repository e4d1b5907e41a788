using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Properties for a compiled component
    /// </summary>
    /// <seealso cref="System.IEquatable{ComponentProperties}" />
    public readonly struct ComponentProperties : IEquatable<ComponentProperties>
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; }

        /// <summary>
        /// Gets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        public string Company { get;  }

        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <value>
        /// The product.
        /// </value>
        public string Product { get;  }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version { get;  }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get;  }

        /// <summary>
        /// Gets a value indicating whether this instance is plugin.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is plugin; otherwise, <c>false</c>.
        /// </value>
        public bool IsPlugin { get;  }

        /// <summary>
        /// Null when the constructor received null exports; Exports then returns an empty sequence,
        /// so null and empty compare equal.
        /// </summary>
        private readonly IEnumerable<string> _exports;

        /// <summary>
        /// Gets the exports.
        /// </summary>
        /// <value>
        /// The exports.
        /// </value>
        public IEnumerable<string> Exports => _exports ?? Enumerable.Empty<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentProperties"/> struct.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="company">The company.</param>
        /// <param name="product">The product.</param>
        /// <param name="version">The version.</param>
        /// <param name="description">The description.</param>
        /// <param name="isPlugin">if set to <c>true</c> [is plugin].</param>
        /// <param name="exports">The exports.</param>
        public ComponentProperties(string name, string company, string product, string version, string description, bool isPlugin, IEnumerable<string> exports)
        {
            Name = name;
            Company = company;
            Product = product;
            Version = version;
            Description = description;
            IsPlugin = isPlugin;
            // Copied into a list so later changes to the caller's sequence do not alter equality
            // or hash codes.
            _exports = exports?.ToList();
        }

        /// <summary>
        /// A default value where all values are <see cref="string.Empty"/>, all bools are false and all lists are empty.
        /// </summary>
        public static readonly ComponentProperties Default = new ComponentProperties(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false,  Enumerable.Empty<string>());

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ComponentProperties other)
        {
            // Exports are compared as unordered collections, so the same names in a different
            // order count as equal.
            if (String.Equals(Name, other.Name) &&
                String.Equals(Company, other.Company) &&
                String.Equals(Product, other.Product) &&
                String.Equals(Version, other.Version) &&
                String.Equals(Description, other.Description) &&
                IsPlugin.Equals(other.IsPlugin) &&
                EnumerableHelper.UnorderedEquals(Exports, other.Exports))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Exports are hashed order-invariantly to agree with the unordered comparison in
            // Equals; null strings contribute null hashes instead of throwing.
            return HashCodeHelper.CombineHashCodesOrderInvariant(HashCodeHelper.CombineHashCodes(Name?.GetHashCode(), Company?.GetHashCode(), Product?.GetHashCode(), Version?.GetHashCode(), Description?.GetHashCode(), IsPlugin.GetHashCode()), Exports);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is ComponentProperties properties && Equals(properties);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(ComponentProperties x, ComponentProperties y) => x.Equals(y);

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(ComponentProperties x, ComponentProperties y) => !x.Equals(y);
    }
}
