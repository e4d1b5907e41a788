using System;using System.ComponentModel.Composition;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Metadata for the Desired Namespace for a UDR property: a namespace array (351's IRcxProviderInfo reads it as one; a
    /// single-valued attribute's string matched no rcx provider).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class UdrNamespaceAttribute : Attribute
    {
        /// <summary>
        /// Name of the desired namespace
        /// </summary>
        public string UdrNamespace
        {
            get;
            // The private setter keeps the value fixed after construction, as MEF metadata
            // requires.
            private set;
        }

        /// <summary>
        /// Constructor that takes the namespace of the property to create.
        /// </summary>
        public UdrNamespaceAttribute(string udrNamespace)
        {
            this.UdrNamespace = udrNamespace;
        }
    }

    /// <summary>
    /// Metadata telling whether a UDR item is the primary one
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class IsPrimaryAttribute: Attribute
    {
        /// <summary>
        /// Determines whether this instance applies to the primary node.
        /// </summary>
        public bool IsPrimary
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructor that takes whether this instance applies to the primary node.
        /// </summary>
        public IsPrimaryAttribute(bool isPrimary)
        {
            this.IsPrimary = isPrimary;
        }
    }
}
