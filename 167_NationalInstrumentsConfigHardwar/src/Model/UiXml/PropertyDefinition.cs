using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Something in the hardware UI which reflects a sysapi property and is not a command.
    /// </summary>
    public class PropertyDefinition
        : ContentDefinition
    {
        /// <summary>
        /// A flag which indicates if this instance been copied as a result of merging.
        /// </summary>
        private bool _isCopied;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDefinition" /> class.
        /// </summary>
        public PropertyDefinition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDefinition" /> class.
        /// </summary>
        /// <param name="other">The original property definition to copy.</param>
        private PropertyDefinition(PropertyDefinition other)
        {
            // Marks the copy as owned by the merge, so later merges can change it in place without
            // touching the shared original.
            _isCopied = true;

            // DefinitionBase
            this.ID = other.ID;
            this.SysExpert = other.SysExpert;

            // Content Definition
            this.Weight = other.Weight;
            this.Order = other.Order;
            this.Caption = other.Caption;

            // Property Definition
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
        /// Gets or sets the caption of the definition.
        /// </summary>
        public string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tag representing the value of the property if it is no index 0.
        /// </summary>
        public AttributeTag SysAttr
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index in the case that there are multiple properties with the same tag.
        /// </summary>
        /// <value>Index.</value>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the property sys expert.
        /// </summary>
        public string PropertySysExpert
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property is writable.
        /// </summary>
        /// <value><c>true</c> if writable; otherwise, <c>false</c>.</value>
        public bool IsWritable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the visibility of the property.
        /// </summary>
        public PropertyVisibility Visibility
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the property value is calculated asynchronously.
        /// </summary>
        public bool IsDelayed
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a string with command-line wildcard syntax that can be used to map property values to "Unknown".
        /// </summary>
        public string UndefinedIf
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text to display when the value of the property is undefined.
        /// </summary>
        public string PlaceholderText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the expected protocol type for the property. This is used if this property is not present.
        /// </summary>
        public PropertyType ExpectedType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the range info for the property.
        /// </summary>
        /// <value>The range info.</value>
        public RangeInfo RangeInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the format info for the property.
        /// </summary>
        /// <value>The format definition.</value>
        public FormatInfo FormatInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <returns>The type as defined in the property bag, otherwise, the expected type.</returns>
        public PropertyType GetAttributeType(PropertyBag bag)
        {
            return bag.ContainsProperty(this.SysAttr) ? bag[this.SysAttr].Type : this.ExpectedType;
        }

        /// <summary>
        /// Gets the sys attr tag, taking the current configuration of the card into account.
        /// </summary>
        /// <param name="bag">Bag of stuff.</param>
        /// <returns>Property with index adjust.</returns>
        public AttributeTag GetSysAttrWithIndex(PropertyBag bag)
        {
            // With PropertySysExpert set, the offset is the position of the matching loaded
            // driver, not Index; for example a match at DriverProgName0 + 2 gives SysAttr + 2.
            if (!string.IsNullOrEmpty(this.PropertySysExpert))
            {
                // Assumes the bag holds NumberOfDrivers whenever PropertySysExpert is set.
                var numOfLoadedDrivers = (int)bag[AttributeTag.NumberOfDrivers];
                for (var i = 0; i < numOfLoadedDrivers; i++)
                {
                    // Driver names are compared without regard to case.
                    if (this.PropertySysExpert.Equals((string)bag[AttributeTag.DriverProgName0 + i], StringComparison.OrdinalIgnoreCase))
                    {
                        return this.SysAttr + i;
                    }
                }
            }

            // When no driver name matches, or PropertySysExpert is empty, the static Index offset
            // is used instead.
            return this.SysAttr + this.Index;
        }

        /// <summary>
        /// Gets the prefixed ID, as used to index the label cache.
        /// </summary>
        /// <value>The prefixed ID.</value>
        protected override string PrefixedIDOverride
        {
            // The "property." prefix keeps property IDs apart from other definition kinds in the
            // label cache.
            get { return "property." + this.ID; }
        }

        /// <summary>
        /// Merges the provided definition with the current instance and returns the best result.
        /// </summary>
        /// <param name="other">The other instance to merge.</param>
        /// <param name="bag">The property bag to which we need to merge.</param>
        /// <returns>The best of both instances.</returns>
        public override ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag)
        {
            var definitionInput = other as PropertyDefinition;

            if (definitionInput == null)
            {
                // Only definitions of the same kind can be merged.
                throw new ArgumentException("Cannot merge a PropertyDefinition with a " + other.GetType().Name);
            }

            PropertyDefinition high, low;
            // On equal weight this instance wins, so the receiver takes precedence in a tie.
            if (definitionInput.CompareWeightTo(this, bag) > 0)
            {
                high = definitionInput;
                low = this;
            }
            else
            {
                high = this;
                low = definitionInput;
            }

            // The heavier definition is returned unchanged unless it lacks a caption the lighter
            // one has.
            var toReturn = high;
            if (string.IsNullOrEmpty(high.Caption) && !string.IsNullOrEmpty(low.Caption))
            {
                // An uncopied definition may be shared, so it is cloned before its caption is
                // replaced; an existing copy is reused.
                if (!toReturn._isCopied)
                {
                    toReturn = new PropertyDefinition(high);
                }

                toReturn.Caption = low.Caption;
            }

            return toReturn;
        }
    }
}
