namespace NationalInstruments.Internal.Uixml
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.Internal.SystemApi;

    /// <summary>
    /// Represents a MAX IvlData table element.
    /// </summary>
    public class TableDefinition : ContentDefinition
    {
        /// <summary>Gets or sets a Bag element that represents the number of
        /// objects stored in the table at a level (a placeholder).</summary>
        public AttributeTag Count { get; set; }

        /// <summary>Gets or sets a Bag element that represents a set of properties that
        /// correspond to each of the columns in the table.</summary>
        public List<PropertyDefinition> Properties { get; set; }

        /// <summary>
        /// Gets the prefixed ID.
        /// </summary>
        protected override string PrefixedIDOverride
        {
            get
            {
                // An ID of "cpu", for example, becomes "table.cpu".
                return "table." + ID;
            }
        }

        /// <summary>
        ///  Creates a merged copy of the given definition and the current definition. The
        ///  condition definition will take precedence over the other definition.
        /// </summary>
        /// <param name="other">The other ContentDefinition.</param>
        /// <param name="bag">Instance of Bag.</param>
        /// <returns>Merged ContentDefinition.</returns>
        public override ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag)
        {
            TableDefinition otherTableDef = other as TableDefinition;
            // Only another TableDefinition can be merged. Any other type throws ArgumentException
            // naming that type.
            if (!(other is TableDefinition))
            {
                throw new ArgumentException(
                    "Cannot merge a TableDefinition with a " + other.GetType().Name);
            }

            // No fields are combined. The heavier definition is returned whole, and on equal
            // weight this instance wins.
            if (otherTableDef.CompareWeightTo(this, bag) > 0)
            {
                return other;
            }
            else
            {
                return this;
            }
        }
    }
}
