using System.ComponentModel.Composition;
using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Base export attribute for types that are capable of registering XNames.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public abstract class BaseRegistrantAttribute : ExportAttribute, IRegistrantCapabilities
    {
        /// <summary>
        /// Stored as given, so a null array makes AssociatedNamespaces null.
        /// </summary>
        private readonly string[] _associatedNamespaces;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRegistrantAttribute"/> class.
        /// </summary>
        protected BaseRegistrantAttribute(Type type, string[] associatedNamespaces, bool isRestrictedToInternalNamespaces) : base(type)
        {
            _associatedNamespaces = associatedNamespaces;
            IsRestrictedToInternalNamespaces = isRestrictedToInternalNamespaces;
        }

        /// <summary>
        /// Gets the namespaces that have been associated with this registrant.
        /// </summary>      
        public IEnumerable<string> AssociatedNamespaces
        {
            get { return _associatedNamespaces; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this registrant is restricted to only registering
        /// names in the internal namespaces it registers for.
        /// </summary>
        public bool IsRestrictedToInternalNamespaces { get; private set; }
    }
}
