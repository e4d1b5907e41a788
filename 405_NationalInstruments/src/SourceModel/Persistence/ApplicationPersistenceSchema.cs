using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Base class describing the persistence schema of an application.
    /// </summary>
    public abstract class ApplicationPersistenceSchema : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected ApplicationPersistenceSchema()
        {
            // Derived schemas start at version zero and raise these in their own constructors.
            Version = NamespaceSchema.VersionZero;
            OldestCompatibleVersion = NamespaceSchema.VersionZero;
            OldestParsableVersion = NamespaceSchema.VersionZero;
        }

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        public string ApplicationName { get; protected set; }

        /// <summary>
        /// Gets the current version of the schema.
        /// </summary>
        public Version Version { get; protected set; }

        /// <summary>
        /// Gets the oldest compatible version of the schema.
        /// </summary>
        public Version OldestCompatibleVersion { get; protected set; }

        /// <summary>
        /// Gets the oldest parsable version of the schema.
        /// </summary>
        public Version OldestParsableVersion { get; protected set; }

        /// <summary>
        /// Gets the mutations of the schema; none by default.
        /// </summary>
        public virtual IEnumerable<IXmlMutation> Mutations
        {
            get { return Enumerable.Empty<IXmlMutation>(); }
        }

        /// <summary>
        /// Takes the application name from the application feature set.
        /// </summary>
        public virtual void OnImportsSatisfied()
        {
            // Depends on Host being imported first, which MEF guarantees before calling
            // OnImportsSatisfied.
            var features = Host.GetSharedExportedValue<IApplicationFeatureSet>();
            // Overrides should call the base so ApplicationName is set.
            ApplicationName = features.ApplicationNameIdentifier;
        }
    }
}
