// Written new: declared nowhere in the tree; 353's VISA runtime provider derives from the base and carries the export.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Exports a runtime name control provider under the <see cref="INameControlProvider"/> contract, with the
    /// user-defined-refnum namespaces it serves as metadata (<see cref="INameControlProviderMetadata"/>), so the
    /// runtime panel's name controls find it.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportNameControlProviderAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the provider for the given namespaces.
        /// </summary>
        public ExportNameControlProviderAttribute(params string[] udrNamespace)
            : base(typeof(INameControlProvider))
        {
            UdrNamespace = udrNamespace;
        }

        /// <summary>Gets the user-defined-refnum namespaces the provider serves.</summary>
        public string[] UdrNamespace { get; }

        /// <summary>Gets or sets the identifier of the provider (<see cref="INameControlProviderMetadata.Identifier"/>).</summary>
        public string Identifier { get; set; }
    }

    /// <summary>
    /// Derive from this class to implement a name control provider of the runtime; derived classes carry
    /// <see cref="ExportNameControlProviderAttribute"/>. Browsing, creating and glyphs are not offered unless
    /// overridden.
    /// </summary>
    public abstract class RuntimeNameControlProviderBase : INameControlProvider
    {
        /// <inheritdoc/>
        public abstract IEnumerable<string> SupportedUdrNamespaces { get; }

        /// <inheritdoc/>
        public virtual IEnumerable<string> SupportedUdrClasses
        {
            get { return Enumerable.Empty<string>(); }
        }

        /// <inheritdoc/>
        public virtual string Browse(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual string CreateNew(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual void Refresh(InstanceDataDictionary instanceData, INameControlTarget target)
        {
        }

        /// <inheritdoc/>
        public virtual void ValueUpdated(InstanceDataDictionary instanceData, string selectedResource, INameControlTarget target)
        {
        }

        /// <inheritdoc/>
        public abstract bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <inheritdoc/>
        public abstract Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <inheritdoc/>
        public abstract NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target);

        /// <inheritdoc/>
        public virtual NineGridData GetGlyphIcon(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            return null;
        }
    }
}
