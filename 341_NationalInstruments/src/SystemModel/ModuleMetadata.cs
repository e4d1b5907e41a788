namespace NationalInstruments.SystemModel
{
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Defines metadata associated with modules.
    /// </summary>
    public sealed class ModuleMetadata
    {
        /// <summary>
        /// Gets the module connector kind.
        /// </summary>
        public KindInfo ModuleConnectorKind { get; }

        /// <summary>
        /// Gets the module connector name.
        /// </summary>
        public XName ModuleConnectorName { get; }
    
        /// <summary>
        /// Gets the module slot span.
        /// </summary>
        public int ModuleSlotSpan { get; }
    
        /// <summary>
        /// Gets the module connector offset.
        /// </summary>
        public int ModuleConnectorOffset { get; }

        /// <summary>
        /// Searches the specified metadata for <see cref="ModuleMetadata"/> information and, if found, returns it.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <returns>If found, the <see cref="ModuleMetadata"/> from the specified metadata; otherwise, <see langword="null"/>.</returns>
        public static ModuleMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary gives null, the same as a dictionary with none of the module keys.
            if (metadata == null)
            {
                return null;
            }

            bool anyFound = false;

            // The |= operator keeps anyFound true once any key matches, while still attempting
            // every lookup.
            anyFound |= metadata.TryGetKind(ModuleMetadataKeys.ModuleConnectorKind, out KindInfo connectorKind);

            anyFound |= metadata.TryGetValue<string>(ModuleMetadataKeys.ModuleConnectorName, out var connectorName);
            
            // A missing slot span defaults to 1 but does not count as found, so the default alone
            // never produces metadata.
            if (metadata.TryGetValue<int>(ModuleMetadataKeys.ModuleSlotSpan, out var slotSpan))
            {
                anyFound = true;
            }
            else
            {
                slotSpan = 1;
            }

            // A missing offset leaves connectorOffset at 0.
            anyFound |= metadata.TryGetValue<int>(ModuleMetadataKeys.ModuleConnectorOffset, out int connectorOffset);

            // An object is returned when at least one key is present; the fields for missing keys
            // stay null or zero.
            if (!anyFound)
            {
                return null;
            }

            // The stored name string is turned back into an XName, with namespaced names in the
            // "{ns}local" form that ToString writes; a missing name stays null.
            return new ModuleMetadata(connectorKind, connectorName != null ? XName.Get(connectorName) : null, slotSpan, connectorOffset);
        }

        /// <summary>
        /// Instances are only built by GetFrom.
        /// </summary>
        private ModuleMetadata(KindInfo connectorKind, XName connectorName, int slotSpan, int connectorOffset)
        {
            this.ModuleConnectorKind = connectorKind;
            this.ModuleConnectorName = connectorName;
            this.ModuleSlotSpan = slotSpan;
            this.ModuleConnectorOffset = connectorOffset;
        }
    }
}
