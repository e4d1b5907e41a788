using System;
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// The definition of a table of properties which are displayed in the user interface.
    /// </summary>
    public class TableDefinition : ContentDefinition
    {
        /// <summary>
        /// Gets or sets the attribute that holds the number of rows in the table.
        /// </summary>
        public AttributeTag Count { get; set; }

        /// <summary>
        /// Gets or sets the properties shown in each row of the table.
        /// </summary>
        public List<PropertyDefinition> Properties { get; set; }

        /// <summary>
        /// Gets the Prefixed ID Override.
        /// </summary>
        protected override string PrefixedIDOverride
        {
            get
            {
                // Table IDs get a "table." prefix, so ID "ports" becomes "table.ports". PrefixedID
                // bypasses this and returns null when ID is empty.
                return "table." + ID;
            }
        }

        /// <summary>
        /// Keeps whichever of the two table definitions has the greater weight.
        /// </summary>
        /// <param name="other">The other definition that is merged with "this".</param>
        /// <param name="bag">The SysApi property bag for the current device.</param>
        /// <returns>The definition with the greater weight.</returns>
        public override ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag)
        {
            TableDefinition otherTable = other as TableDefinition;
            // Only another TableDefinition can be merged. Any other content kind throws instead of
            // being compared.
            if (otherTable == null)
            {
                throw new ArgumentException("Cannot merge a TableDefinition with a " + other.GetType().Name);
            }

            // The comparison is made from the other's side, so on a full tie this is kept. For
            // example, with both weights 5 and neither expert found, the result is this.
            return otherTable.CompareWeightTo(this, bag) <= 0 ? (ContentDefinition)this : other;
        }
    }
}
