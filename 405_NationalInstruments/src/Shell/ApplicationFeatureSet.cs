using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Licensing;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094 holds the older generation's): the base of the
    // applications' feature sets, with the members that the usage-data logging reads (it queries the feature set for
    // the application's usage-data client) and those the command-line host's start calls (245: its components, its
    // preferences, the composition filter that admits licensed parts only when their licence is activated). The application's start (a later
    // issue) creates its feature set and runs the licence checks, which fill the feature set's activation storage.

    /// <summary>
    /// The base of an application's feature set: its identity, its version and the licence activation state that its
    /// start recorded.
    /// </summary>
    public abstract class ApplicationFeatureSet : IApplicationFeatureSet, IQueryService, ICompositionFilter
    {
        /// <inheritdoc />
        public abstract string ApplicationNameIdentifier { get; }

        /// <inheritdoc />
        public virtual bool AllowParsingOfUnknownElementsAndProperties => false;

        /// <summary>Gets the name of the application shown to the user; its identifier unless overridden.</summary>
        public virtual string ApplicationDisplayName => ApplicationNameIdentifier;

        /// <summary>Gets the version of the application; that of the feature set's assembly unless overridden.</summary>
        public virtual string VersionString => GetType().Assembly.GetName().Version.ToString();

        /// <summary>Gets or sets the licence activation state recorded by the application's licence checks.</summary>
        public LicenseActivationStorage LicenseActivationStorage { get; set; } = new LicenseActivationStorage();

        /// <summary>Gets the folders the application's components are composed from: the application's own folder.</summary>
        public virtual IEnumerable<ComponentLocation> ComponentPaths => new[] { new ComponentLocation(AppDomain.CurrentDomain.BaseDirectory) };

        /// <summary>Sets the application's own preferences in the preferences manager (the base sets none).</summary>
        public virtual void InitializePreferences(IPreferencesManager preferences)
        {
        }

        /// <inheritdoc />
        public virtual ICompositionFilter Clone() => (ICompositionFilter)MemberwiseClone();

        /// <summary>Includes a catalog that needs no licence, or whose licence is activated.</summary>
        public virtual FilterResult FilterCatalog(string licenseIdentifier) =>
            string.IsNullOrEmpty(licenseIdentifier) || LicenseActivationStorage.IsIdentifierActivated(licenseIdentifier) ? FilterResult.Include : FilterResult.Exclude;

        /// <inheritdoc />
        public virtual FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier) => FilterResult.Include;

        /// <summary>Includes a licensed export when one of its licences is activated.</summary>
        public virtual FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers) =>
            licenseIdentifiers.Any(LicenseActivationStorage.IsIdentifierActivated) ? FilterResult.Include : FilterResult.Exclude;

        /// <inheritdoc />
        public virtual void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata)
        {
        }

        /// <inheritdoc />
        public virtual void FilterFeatureToggleMetadata(FilterableFeatureToggleMetadata metadata)
        {
        }

        /// <summary>
        /// Gets the services of the application of a type: the feature set itself when it is one (an application's
        /// feature set implements the clients of the services it uses, such as the usage-data logging's).
        /// </summary>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            var service = this as T;
            return service != null ? new QueryResult<T>(service) : new QueryResult<T>();
        }

        /// <inheritdoc />
        public virtual IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy)
        {
            // The envoy asked for is the one edited unless the application chooses others.
            yield return envoy;
        }
    }

    /// <summary>The preferences of an application's feature set, as the application's start hands them in.</summary>
    public static class ApplicationFeatureSetExtensions
    {
        /// <summary>Lets the feature set, where it is an <see cref="ApplicationFeatureSet"/>, set its preferences.</summary>
        public static void InitializePreferences(this IApplicationFeatureSet featureSet, IPreferencesManager preferences)
        {
            (featureSet as ApplicationFeatureSet)?.InitializePreferences(preferences);
        }
    }
}
