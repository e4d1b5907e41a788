using System;
using System.Collections.Generic;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// An abstract class for building <see cref="PackageMetadata"/> objects.
    /// </summary>
    public abstract class PackageMetadataBuilder
    {
        #region - Public Members -
        /// <summary>
        /// Return a <see cref="Package"/> Method with the specified <see cref="Package.Version"/>.
        /// </summary>
        /// <param name="packageVersion">Version of new <see cref="Package"/>.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="packageVersion"/>is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="packageVersion"/> is an empty string (&quot;&quot;).
        /// </exception>
        /// <remarks>
        /// If the version is specified to be an empty string (&quot;&quot;), the version will be set to 0.0.0.0.
        /// </remarks>
        public abstract PackageMetadataBuilder WithPackageVersion(PackageVersion packageVersion);
        /// <summary>
        /// Return a <see cref="Package"/> Method with the specified <see cref="Package.Version"/>.
        /// </summary>
        /// <param name="packageVersion">Version of new <see cref="Package"/>.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="packageVersion" /> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="packageVersion" /> is not parseable into a valid <see cref="Package"/>.
        /// </exception>
        /// <remarks>
        /// If the version is specified to be an empty string (&quot;&quot;), the version will be set to 0.0.0.0.
        /// </remarks>
        public abstract PackageMetadataBuilder WithPackageVersion(string packageVersion);
        /// <summary>
        /// Return a <see cref="Package"/> with the specified <see cref="Package.ShortDescription"/>.
        /// </summary>
        /// <param name="shortDescription">Short description of the <see cref="Package"/>.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithShortDescription(string shortDescription);
        /// <summary>
        /// Return a <see cref="Package"/> with the specified <see cref="Package.LongDescription"/>.
        /// </summary>
        /// <param name="longDescription">Long description of the <see cref="Package"/>.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithLongDescription(string longDescription);
        /// <summary>
        /// Return a <see cref="Package"/> with the specified <see cref="Package.DisplayName"/>.
        /// </summary>
        /// <param name="displayName">Display or full name of the <see cref="Package"/>.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithDisplayName(string displayName);
        /// <summary>
        /// Return a <see cref="Package"/> Method with the specified <see cref="Package.DisplayVersion"/>.
        /// </summary>
        /// <param name="displayVersion">Display version of the package.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithDisplayVersion(string displayVersion);
        /// <summary>
        /// Return a <see cref="Package"/> Method with the specified attribute.
        /// </summary>
        /// <param name="key">Key of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithAttribute(string key, string value);
        /// <summary>
        /// Return a <see cref="Package"/> Method with the specified attribute.
        /// </summary>
        /// <param name="key">Key of the attribute.</param>
        /// <param name="values">An IEnumerable of attribute strings.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithAttribute(string key, IEnumerable<string> values);
        /// <summary>
        /// Return a <see cref="Package"/> Method with the specified collection of attributes.
        /// </summary>
        /// <param name="attributes">A dictionary of attributes (can also be a <see cref="PackageAttributeCollection"/>).</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithAttributes(
            IDictionary<string, IEnumerable<string>> attributes);
        /// <summary>
        /// Return a <see cref="Package"/> with the specified <see cref="Package.IsUserVisible"/>.
        /// </summary>
        /// <param name="isUserVisible">
        /// A value indicating whether a user is intended to view the package in the UI.
        /// </param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithUserVisibility(bool isUserVisible);
        /// <summary>
        /// Return a <see cref="Package"/> with the specified <see cref="Package.HardwareSupport"/>.
        /// </summary>
        /// <param name="hardwareSupport">Hardware supported by the <see cref="Package"/>.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithHardwareSupport(IEnumerable<string> hardwareSupport);
        /// <summary>
        /// Return a <see cref="Package"/> with the maintainer name.
        /// </summary>
        /// <param name="maintainerName">
        /// Name of the entity that maintains this <see cref="Package"/> for your product.
        /// </param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithMaintainerName(string maintainerName);
        /// <summary>
        /// Return a <see cref="Package"/> object with the category.
        /// </summary>
        /// <param name="category">Feed this <see cref="Package"/> will be published to.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithCategory(string category);
        /// <summary>
        /// Return a <see cref="Package"/> object with the architecture.
        /// </summary>
        /// <param name="architecture">operating system family architecture (i.e. x86, x64).</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithArchitecture(string architecture);
        /// <summary>
        /// Return a <see cref="Package"/> object with the <paramref name="plugin"/> added to the required plugins.
        /// </summary>
        /// <param name="plugin">A plugin that the build pipeline requires to create the package.</param>
        /// <returns>The class to which this extension method is applied.</returns>
        public abstract PackageMetadataBuilder WithPackagePlugin(string plugin);
        /// <summary>
        /// Builds the <see cref="Package"/> from the given values if they have been set.
        /// </summary>
        /// <exception cref="PackageNotCompleteException">
        /// Incorrect or missing data was used while building the package.
        /// </exception>
        /// <returns>class instance of <see cref="Package"/>.</returns>
        public abstract Package Build();
        #endregion
    }
}
