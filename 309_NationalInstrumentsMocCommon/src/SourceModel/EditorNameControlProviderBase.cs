namespace NationalInstruments.MocCommon.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.SourceModel.Envoys;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Derive from this class to implement an editor name control provider. Derived classes also need to
    /// add an <see cref="ExportManyAttribute"/> with a contract of type <see cref="INameControlProvider"/>.
    /// </summary>
    public abstract class EditorNameControlProviderBase : EnvoyService, INameControlProvider
    {
        #region Service properties

        /// <summary>
        /// If this provider supports querying for resource names for UDRs, this property should return the UDR
        /// namespaces to be used when searching the library catalog for UDRs.
        /// </summary>
        public abstract IEnumerable<string> SupportedUdrNamespaces { get; }

        /// <summary>
        /// If this provider supports querying for resource names for UDRs, this property should return the UDR
        /// classes to be used when searching the library catalog for UDRs.
        /// </summary>
        public virtual IEnumerable<string> SupportedUdrClasses
        {
            // Empty by default, so providers without UDR support need not override this.
            get { return Enumerable.Empty<string>(); }
        }

        #endregion

        #region Service methods

        /// <inheritdoc/>
        public virtual string Browse(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // Null means no browse result; CreateNew and GetGlyphIcon use the same convention for
            // "nothing produced".
            return null;
        }

        /// <inheritdoc/>
        public abstract NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target);

        /// <inheritdoc/>
        public virtual NineGridData GetGlyphIcon(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual string CreateNew(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            return null;
        }

        /// <inheritdoc/>
        public abstract Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <inheritdoc/>
        public virtual void Refresh(InstanceDataDictionary instanceData, INameControlTarget target)
        {
        }

        /// <inheritdoc/>
        public abstract bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <inheritdoc/>
        public virtual void ValueUpdated(InstanceDataDictionary instanceData, string selectedResource, INameControlTarget target)
        {
        }

        #endregion
    }
}
