using System;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Defines a piece of content (a group, table, etc.), with enough information
    /// to decide whether or not it should be displayed in the UI.
    /// </summary>
    public abstract class ContentDefinition : DefinitionBase
    {
        /// <summary>
        /// Creates a "merged" definition based on interpretations of two
        /// ContentDefinitions with the same ID.
        /// </summary>
        /// <param name="other">The other definition that is merged with "this".</param>
        /// <param name="bag">The SysApi property bag for the current device.</param>
        /// <returns>The unified ContentDefinition.</returns>
        public abstract ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag);

        /// <summary>
        /// Gets a unique ID for the resource & ModelFactory to use
        /// </summary>
        public string PrefixedID
        {
            get
            {
                // ID is null until first assigned, since the setter's null-to-empty mapping only
                // runs on assignment. A null or empty ID yields a null PrefixedID rather than an
                // override built from an empty ID.
                return String.IsNullOrEmpty(ID) ? null : PrefixedIDOverride;
            }
        }

        /// <summary>
        /// Gets the Prefixed ID Override.
        /// </summary>
        protected abstract string PrefixedIDOverride { get; }
    }
}
