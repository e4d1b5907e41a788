using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Indicates that a class provides an implementation for <see cref="IProcessServiceBuilder" />.
    /// </summary>
    [StableApi]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ProcessServiceBuilderAttribute : BaseRegistrantAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessServiceBuilderAttribute" /> class.
        /// </summary>
        /// <param name="associatedNamespace">The namespace to use for querying the attribute.</param>
        public ProcessServiceBuilderAttribute(string associatedNamespace)
            : this(new string[] { associatedNamespace })
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessServiceBuilderAttribute" /> class.
        /// </summary>
        /// <param name="associatedNamespace1">The namespace to use for querying the attribute.</param>
        /// <param name="associatedNamespace2">The second namespace to use for querying the attribute.</param>
        public ProcessServiceBuilderAttribute(string associatedNamespace1, string associatedNamespace2)
            : this(new string[] { associatedNamespace1, associatedNamespace2 })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessServiceBuilderAttribute" /> class.
        /// </summary>
        /// <param name="associatedNamespace1">The namespace to use for querying the attribute.</param>
        /// <param name="associatedNamespace2">The second namespace to use for querying the attribute.</param>
        /// <param name="associatedNamespace3">The third namespace to use for querying the attribute.</param>
        public ProcessServiceBuilderAttribute(string associatedNamespace1, string associatedNamespace2, string associatedNamespace3)
            : this(new string[] { associatedNamespace1, associatedNamespace2, associatedNamespace3 })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessServiceBuilderAttribute" /> class.
        /// </summary>
        /// <param name="associatedNamespace1">The namespace to use for querying the attribute.</param>
        /// <param name="associatedNamespace2">The second namespace to use for querying the attribute.</param>
        /// <param name="associatedNamespace3">The third namespace to use for querying the attribute.</param>
        /// <param name="associatedNamespace4">The fourth namespace to use for querying the attribute.</param>
        public ProcessServiceBuilderAttribute(string associatedNamespace1, string associatedNamespace2, string associatedNamespace3, string associatedNamespace4)
            : this(new string[] { associatedNamespace1, associatedNamespace2, associatedNamespace3, associatedNamespace4 })
        {
        }

        /// <summary>
        /// All the public overloads end here, so one to four namespaces register the class under
        /// IProcessServiceBuilder. The false flag is passed unchanged to the base registrant.
        /// </summary>
        private ProcessServiceBuilderAttribute(string[] associatedNamespaces)
            : base(typeof(IProcessServiceBuilder), associatedNamespaces, false)
        {
        }
    }
}
