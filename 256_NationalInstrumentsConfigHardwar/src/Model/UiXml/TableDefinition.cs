using NationalInstruments.Internal.SystemApi;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Defines how to display a table as a nested member under an item in tree view.
    /// </summary>
    public class TableDefinition : ContentDefinition
    {
        /// <summary>
        /// Gets or sets the sysapi attribute that specifies the number of rows in the table.
        /// </summary>
        public AttributeTag Count { get; set; }

        /// <summary>
        /// Gets or sets the list of properties for the table.
        /// </summary>
        public List<PropertyDefinition> Properties { get; set; }

        /// <summary>
        /// Gets the string prepended to the ID to guarantee an ID not used by another type of content.
        /// </summary>
        protected override string PrefixedIDOverride
        {
            get
            {
                // Keeps table IDs apart from property IDs that share the same ID.
                return "table." + ID;
            }
        }

        /// <summary>
        /// Returns a new ContentDefinition that encapsulates the logic of merging two provided ones.
        /// </summary>
        /// <param name="other">Content to merge with.</param>
        /// <param name="bag">Product information used to calculate effective weignts.</param>
        /// <returns>Content from two merged definitions.</returns>
        public override ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag)
        {
            var td = other as TableDefinition;
            if (td == null)
            {
                // Only two table definitions can be merged.
                throw new ArgumentException("Cannot merge a TableDefinition with a " + other.GetType().Name);
            }

            // Assumption is no merging needs to happen: we just return the heaviest weighted one
            if (td.CompareWeightTo(this, bag) > 0)
            {
                // Returns other only when it is strictly heavier; a tie keeps this. Nothing from
                // the lighter table, including its Properties, is carried over, and neither table
                // is copied.
                return other;
            }

            return this;
        }
    }
}
