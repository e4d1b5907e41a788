using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Licensing;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094 holds the older generation's): the base of the
    // applications' feature sets, with the members that the usage-data logging reads (it queries the feature set for
    // the application's usage-data client). The application's start (a later
    // issue) creates its feature set and runs the licence checks, which fill the feature set's activation storage.

    /// <summary>
    /// The base of an application's feature set: its identity, its version and the licence activation state that its
    /// start recorded.
    /// </summary>
    public abstract class ApplicationFeatureSet : IApplicationFeatureSet, IQueryService
    {
        /// <inheritdoc />
        public abstract string ApplicationNameIdentifier { get; }

        /// <inheritdoc />
        public virtual bool AllowParsingOfUnknownElementsAndProperties => false;

        /// <summary>Gets the name of the application shown to the user; its identifier unless overridden.</summary>
        public virtual string ApplicationDisplayName => ApplicationNameIdentifier;

        /// <summary>Gets the version of the application; that of the feature set's assembly unless overridden.</summary>
        public virtual string VersionString => GetType().Assembly.GetName().Version.ToString();

        /// <summary>Gets the licence activation state recorded by the application's licence checks.</summary>
        public LicenseActivationStorage LicenseActivationStorage { get; } = new LicenseActivationStorage();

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
}
