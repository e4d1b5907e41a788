using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// This represents the model of a property defintion in the Uixml xml.
    /// </summary>
    /// <seealso cref="NationalInstruments.Internal.Uixml.ObjectModel.PropertyViewModelBase"/>
    public class PropertyDefinition : ContentDefinition
    {
        /// <summary>
        /// Marks an instance made by the copy constructor; only such copies may be changed in place
        /// during a merge, so shared definitions are never mutated.
        /// </summary>
        private bool _isCopied;

        /// <summary>
        /// Initializes a new instance of PropertyDefinition
        /// </summary>
        public PropertyDefinition()
        { }

        /// <summary>
        /// Copies every field by reference, so RangeInfo and FormatInfo stay shared with the source
        /// definition.
        /// </summary>
        private PropertyDefinition(PropertyDefinition other)
        {
            _isCopied = true;

            ID = other.ID;
            ItemID = other.ItemID;
            SysExpert = other.SysExpert;
            Weight = other.Weight;
            Order = other.Order;
            Caption = other.Caption;
            SysAttr = other.SysAttr;
            Index = other.Index;
            PropertySysExpert = other.PropertySysExpert;
            IsWritable = other.IsWritable;
            Visibility = other.Visibility;
            IsDelayed = other.IsDelayed;
            UndefinedIf = other.UndefinedIf;
            PlaceholderText = other.PlaceholderText;
            ExpectedType = other.ExpectedType;
            RangeInfo = other.RangeInfo;
            FormatInfo = other.FormatInfo;
        }

        /// <summary>
        /// Gets or sets the property caption
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the property sysattr
        /// </summary>
        public AttributeTag SysAttr { get; set; }

        /// <summary>
        /// Gets or sets the property index
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the property sysexpert
        /// </summary>
        public string PropertySysExpert { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property is writable
        /// </summary>
        public bool IsWritable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property is visible
        /// </summary>
        public PropertyVisibility Visibility { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property is delayed
        /// </summary>
        public bool IsDelayed { get; set; }

        /// <summary>
        /// Gets or sets the property undefinedif
        /// </summary>
        public string UndefinedIf { get; set; }

        /// <summary>
        /// Gets or sets the property placeholder text
        /// </summary>
        public string PlaceholderText { get; set; }

        /// <summary>
        /// Gets or sets the expected type
        /// </summary>
        public PropertyType ExpectedType { get; set; }

        /// <summary>
        /// Gets or sets the property rangeinfo
        /// </summary>
        public RangeInfo RangeInfo { get; set; }

        /// <summary>
        /// Gets or sets the property formatinfo
        /// </summary>
        public FormatInfo FormatInfo { get; set; }

        /// <summary>
        /// Gets the attribute type of the sysattr in the given bag, falling back to
        /// <see cref="ExpectedType"/> if the bag doesn't contain it
        /// </summary>    
        public PropertyType GetAttributeType(PropertyBag bag)
        {
            if (bag.ContainsProperty(SysAttr))
            {
                return bag[SysAttr].Type;
            }
            else
            {
                return ExpectedType;
            }
        }

        /// <summary>
        /// Gets the sysattr for the property accounting for any custom indexing
        /// </summary>
        public AttributeTag GetSysAttrWithIndex(PropertyBag bag)
        {
            if (!string.IsNullOrEmpty(PropertySysExpert))
            {
                // Scans driver slots 0 to NumberOfDrivers - 1 for a ProgName matching
                // PropertySysExpert, ignoring case; a match at slot 2 yields SysAttr + 2 and
                // ignores Index.
                int originalNum = (int)bag[AttributeTag.NumberOfDrivers];
                for (int i = 0; i < originalNum; ++i)
                {
                    if (PropertySysExpert.Equals((string)bag[AttributeTag.DriverProgName0 + i],
                        StringComparison.OrdinalIgnoreCase))
                    {
                        return SysAttr + i;
                    }
                }
            }

            // Reached when PropertySysExpert is empty or no driver matches; e.g. Index 3 gives
            // SysAttr + 3.
            return SysAttr + Index;
        }

        /// <summary>
        /// Implements the prefix
        /// </summary>
        protected override string PrefixedIDOverride
        {
            get { return "property." + ID; }
        }

        /// <summary>
        /// Creates a new property definition based off of this instance and the
        /// given input definition.  The one with the higher weight is the one
        /// copied.  The returned object reference may be a reference to this
        /// instance.
        /// </summary>
        public override ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag)
        {
            PropertyDefinition otherProp = other as PropertyDefinition;

            // Also throws when other is null, through other.GetType() in the message.
            if (otherProp == null)
            {
                throw new ArgumentException("Cannot merge a PropertyDefinition with a "
                                            + other.GetType().Name);
            }

            PropertyDefinition highPriority, lowPriority;

            // this because if they're equal, the first one in should be the
            // one with the higher priority
            if (otherProp.CompareWeightTo(this, bag) > 0)
            {
                highPriority = otherProp;
                lowPriority = this;
            }
            else
            {
                highPriority = this;
                lowPriority = otherProp;
            }

            // The result is one of the two inputs unless a caption must be filled in, so callers
            // must not assume a fresh object.
            var ret = highPriority;

            // caption merging
            if (string.IsNullOrEmpty(highPriority.Caption) && !string.IsNullOrEmpty(lowPriority.Caption))
            {
                // avoid a copy unless necessary
                if (!ret._isCopied)
                {
                    ret = new PropertyDefinition(highPriority);
                }

                ret.Caption = lowPriority.Caption;
            }

            return ret;
        }
    }
}
