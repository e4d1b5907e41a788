using NationalInstruments.Internal.SystemApi;
using System;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Defines how to display a single property, whether that is a product attribute or a
    /// computed property.
    /// </summary>
    public class PropertyDefinition : ContentDefinition
    {
        /// <summary>
        /// False for definitions built through the public constructor and true for copies.
        /// CreateMerged uses it to update a copy in place instead of copying again.
        /// </summary>
        private bool _isCopied; // The constructor gives us the right initial value, which we use in CreateMerged

        /// <summary>
        /// Initializes a new instance of the PropertyDefinition class.
        /// </summary>
        public PropertyDefinition()
        {
        }

        /// <summary>
        /// Copies field by field. RangeInfo and FormatInfo are references, so the copy shares those
        /// objects with the source.
        /// </summary>
        private PropertyDefinition(PropertyDefinition other)
        {
            _isCopied = true;

            this.ID = other.ID;
            this.ItemID = other.ItemID;
            this.SysExpert = other.SysExpert;
            this.Weight = other.Weight;
            this.Order = other.Order;
            this.Caption = other.Caption;
            this.SysAttr = other.SysAttr;
            this.Index = other.Index;
            this.PropertySysExpert = other.PropertySysExpert;
            this.IsWritable = other.IsWritable;
            this.Visibility = other.Visibility;
            this.IsDelayed = other.IsDelayed;
            this.UndefinedIf = other.UndefinedIf;
            this.PlaceholderText = other.PlaceholderText;
            this.ExpectedType = other.ExpectedType;
            this.RangeInfo = other.RangeInfo;
            this.FormatInfo = other.FormatInfo;
        }

        /// <summary>
        /// Gets or sets the caption, if specified.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the system attribute that stores the value of this item.
        /// </summary>
        public AttributeTag SysAttr { get; set; }

        /// <summary>
        /// Gets or sets the index to add to the system attribute when it is accessed.
        /// </summary>
        /// <remarks>
        /// Used for entries without a matching PropertySysExpert.
        /// </remarks>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the driver program for this item.
        /// </summary>
        /// <remarks>
        /// If specified, a specific system attribute (SysAttribute) is accessed instead of one based on the calculated index.
        /// </remarks>
        public string PropertySysExpert { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of this item is writable.
        /// </summary>
        public bool IsWritable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is visible, shown only before create, or hidden.
        /// </summary>
        public PropertyVisibility Visibility { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of this item should be loaded during another load
        /// after the editor has initially loaded.
        /// </summary>
        public bool IsDelayed { get; set; }

        /// <summary>
        /// Gets or sets the value to treat as null.
        /// </summary>
        public string UndefinedIf { get; set; }

        /// <summary>
        /// Gets or sets the text to show when no property value is available.
        /// </summary>
        public string PlaceholderText { get; set; }

        /// <summary>
        /// Gets or sets the expected type of the system attribute.
        /// </summary>
        public PropertyType ExpectedType { get; set; }
        
        /// <summary>
        /// Gets or sets the RangeInfo used to configure what the property editor's selections and range should be.
        /// </summary>
        public RangeInfo RangeInfo { get; set; }

        /// <summary>
        /// Gets or sets the FormatInfo used to configure how the property is formatted for display.
        /// </summary>
        public FormatInfo FormatInfo { get; set; }

        /// <summary>
        /// Gets the attribute type from the node or the expected type if not specified.
        /// </summary>
        /// <param name="bag">Containing Attributes.</param>
        /// <returns>Attribute type.</returns>
        public PropertyType GetAttributeType(PropertyBag bag)
        {
            // Type may not be known... just use expected type.
            if (bag.ContainsProperty(SysAttr))
            {
                // The actual type in the bag wins over ExpectedType.
                return bag[SysAttr].Type;
            }

            // Won't be able to get the value, but at least things will display.
            return ExpectedType;
        }

        /// <summary>
        /// Gets the system attribute to access with this name calculated from the index and possibly the PropertySysExpert.
        /// </summary>
        /// <param name="bag">Container with properties.</param>
        /// <returns>The system attribute based on PropertySysExpert and SysAttr and Indexx.</returns>
        public AttributeTag GetSysAttrWithIndex(PropertyBag bag)
        {
            if (!string.IsNullOrEmpty(PropertySysExpert))
            {
                // Finds the driver slot whose program name matches PropertySysExpert, ignoring
                // case, and offsets SysAttr by that slot. The first match wins. Example: a match
                // in DriverProgName2 gives SysAttr + 2. With no match, or no PropertySysExpert,
                // Index is used.
                int numDrivers = (int)bag[AttributeTag.NumberOfDrivers];
                for (int i = 0; i < numDrivers; i++)
                {
                    if (PropertySysExpert.Equals((string)bag[AttributeTag.DriverProgName0 + i], StringComparison.OrdinalIgnoreCase))
                    {
                        return SysAttr + i;
                    }
                }
            }

            return SysAttr + Index;
        }

        /// <summary>
        /// Gets the string prepended to the ID to guarantee an ID not used by another type of content.
        /// </summary>
        protected override string PrefixedIDOverride
        {
            get
            {
                // Keeps property IDs apart from other content. Example: ID "x" becomes
                // "property.x", while a table with that ID becomes "table.x".
                return "property." + ID;
            }
        }

        /// <summary>
        /// Returns a new ContentDefinition that encapsulates the logic of merging two provided ones.
        /// </summary>
        /// <param name="other">Content to merge with.</param>
        /// <param name="bag">Product information used to calculate effective Weights.</param>
        /// <returns>Content from two merged definitions.</returns>
        public override ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag)
        {
            var pd = other as PropertyDefinition;
            if (pd == null)
            {
                // Only two property definitions can be merged.
                throw new ArgumentException("Cannot merge a PropertyDefinition with a " + other.GetType().Name);
            }

            PropertyDefinition lighterDef;
            PropertyDefinition heavierDef;
            // Only a strictly heavier other wins. On a tie this instance is treated as the heavier
            // one.
            if (pd.CompareWeightTo(this, bag) > 0)
            {
                heavierDef = pd;
                lighterDef = this;
            }
            else
            {
                heavierDef = this;
                lighterDef = pd;
            }

            // We start with the heavier one...
            PropertyDefinition resultPd = heavierDef;

            // ...and only handle fields that have default values in the constructor.
            if (string.IsNullOrEmpty(heavierDef.Caption) && !string.IsNullOrEmpty(lighterDef.Caption))
            {
                // A definition from the public constructor is copied before being changed, so it
                // is never altered by a merge. A copy from an earlier merge is changed in place.
                if (!resultPd._isCopied)
                {
                    // We don't clone the result unless we need to. This is usually the case, but CreateMerging can be called if we have already merged with TableDefinitions.
                    resultPd = new PropertyDefinition(heavierDef);
                }

                // Caption is the only field taken from the lighter definition, and only when the
                // heavier one's caption is null or empty. Every other field comes from the heavier
                // one.
                resultPd.Caption = lighterDef.Caption;
            }

            // May be heavierDef itself, not a copy, when no caption had to be filled in.
            return resultPd;
        }
    }
}
