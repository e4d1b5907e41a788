namespace NationalInstruments.SystemModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Helper base class to create high level process.
    /// </summary>
    public abstract class HighLevelHelper : IHighLevelCatalogBuilderHelper
    {
        /// <summary>
        /// Gets the helper.
        /// </summary>
        public ICatalogBuilderHelper Helper
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the kind registry.
        /// </summary>
        protected IKindRegistry KindRegistry { get; private set; }

        /// <summary>
        /// Sets the helper and registry that every other member reads; calling a protected helper
        /// before this runs would hit a null reference.
        /// </summary>
        internal void Initialize(
            ICatalogBuilderHelper helper,
            IKindRegistry kindRegistry)
        {
            this.Helper = helper;
            this.KindRegistry = kindRegistry;
        }

        /// <summary>
        /// Checks the given kind is of the form factor.
        /// </summary>
        /// <param name="kind">The kind to be checked.</param>
        /// <param name="requiredBaseKind">The required base kind.</param>
        /// <param name="exceptionMessage">The exception message.</param>
        /// <exception cref="ArgumentException"><paramref name="kind"/> is not of the type <paramref name="requiredBaseKind"/>.</exception>
        protected void VerifyKind(KindName kind, KindName requiredBaseKind, string exceptionMessage)
        {
            // The check goes by the kind hierarchy, so any kind derived from requiredBaseKind
            // passes, not only the base kind itself.
            if (!this.KindRegistry.GetKind(kind).IsKind(requiredBaseKind))
            {
                throw new ArgumentException(exceptionMessage, "kind");
            }
        }

        /// <summary>
        /// Creates a slot.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="name">The subprocess name.</param>
        /// <param name="connectorNumber">The connector number.</param>
        /// <param name="tags">The slot tags.</param>
        /// <param name="localizedSlotName">The localized slot name.</param>
        protected void CreateAccessorySlot(
            IProcess process,
            string name,
            int connectorNumber,
            IEnumerable<string> tags,
            string localizedSlotName)
        {
            // The slot accepts only accessory kinds, and the tags are copied into an array so
            // later changes to the caller's sequence do not reach the stored value.
            var slot = this.Helper.CreateSubprocess<AccessorySlotKind>(process, name);
            this.Helper.SetValue(slot, Symbols.SlotAcceptableKinds, this.Helper.GetKind<AccessoryKind>().ToEnumerable<KindInfo>());
            this.Helper.SetValue(slot, Symbols.AccessoryTags, tags.ToArray<string>());
            this.Helper.SetValue(slot, Symbols.AliasName, localizedSlotName);
            // A negative connector number means the slot has no number, so the SlotNumber symbol
            // is left unset rather than stored as a negative value.
            if (connectorNumber >= 0)
            {
                this.Helper.SetValue(slot, Symbols.SlotNumber, connectorNumber);
            }
        }

        /// <summary>
        /// Sets the hardware identifier symbol.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="catalogItemName">The catalog item name.</param>
        /// <param name="identifier">The hardware identifier.</param>
        protected void SetHardwareIdentifierSymbol(IProcess process, string catalogItemName, HardwareIdentifier identifier)
        {
            // An explicit identifier wins; the catalog metadata is only consulted when the caller
            // passed null.
            if (identifier == null)
            {
                var metadata = ((ICatalogItemBuilder)this.Helper).GetCatalogMetadata(catalogItemName);
                if (metadata != null)
                {
                    identifier = HardwareIdentifierMetadata.GetFrom(metadata)?.HardwareIdentifier;
                }
            }

            // When neither the argument nor the metadata gives an identifier, the symbol is not
            // written at all rather than set to null.
            if (identifier != null)
            {
                this.Helper.SetValue(process, Symbols.HardwareIdentifier, identifier);
            }
        }
    }
}
