using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Core.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Class that represents attribute pair, which are a Name and Value
    /// </summary>
    public struct NIVariantAttributePair : IEquatable<NIVariantAttributePair>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">name of attribute</param>
        /// <param name="value">value of attribute</param>
        public NIVariantAttributePair(string name, NIVariant value) : this()
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public NIVariant Value { get; set; }

        /// <summary>
        /// Checks for equality to another NIVariantAttributePair.
        /// </summary>
        /// <param name="other">The other NIVariantAttributePair.</param>
        /// <returns>True if they are equal.</returns>
        public bool Equals(NIVariantAttributePair other)
        {
            // Names compare ordinally; values use object.Equals so two null values count as equal.
            return string.Equals(Name, other.Name) && object.Equals(Value, other.Value);
        }

        /// <summary>
        /// Checks for equality to another object.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The null check is redundant with the is test but keeps the boxed comparison
            // explicit.
            return obj is NIVariantAttributePair && Equals((NIVariantAttributePair)obj);
        }

        /// <summary> Equals comparator operator </summary>        
        public static bool operator ==(NIVariantAttributePair left, NIVariantAttributePair right)
        {
            // Both arguments are boxed here, so equality goes through the overridden
            // Equals(object) rather than reference comparison.
            return object.Equals(left, right);
        }

        /// <summary> Not Equals comparator operator </summary>        
        public static bool operator !=(NIVariantAttributePair left, NIVariantAttributePair right)
        {
            return !object.Equals(left, right);
        }

        /// <summary>Hash code.</summary>
        public override int GetHashCode()
        {
            // 397 spreads the name hash before xor so swapping name and value hashes does not
            // collide; null parts count as 0.
            return ((Name != null ? Name.GetHashCode() : 0)*397) ^ (Value != null ? Value.GetHashCode() : 0);
        }

        /// <summary>
        /// Generates string representation for this class.
        /// </summary>
        /// <returns>String representation of object.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Value must be non-null here; a pair made with a null value throws on display.
            sb.AppendFormat(CultureInfo.CurrentCulture, "{0} -> {1}", Name, Value.DataDisplayString);
            return sb.ToString();
        }
    }

    /// <summary>
    /// A type to represent an NIVariant 
    /// </summary>
    public class NIVariant : IEquatable<NIVariant>
    {
        private readonly List<NIVariantAttributePair> _variantAttributes;

        /// <summary>
        /// This is a constructor fo the variant type
        /// </summary>
        /// <param name="data">variant data</param> 
        /// <param name="innerType">Variant type</param>
        public NIVariant(object data, ValriTor innerType)
        {
            Data = data;
            InnerType = innerType;
            // Each variant owns its own attribute list; it is never shared between instances.
            _variantAttributes = new List<NIVariantAttributePair>();
        }

        /// <summary>
        /// This is an empty constructor for the Niariant type
        /// </summary>
        public NIVariant()
        {
            Data = null;
            // The default ValriTor is used for an empty variant; IsEmptyVariant relies on it
            // reporting IsVoid.
            InnerType = default(ValriTor);
            _variantAttributes = new List<NIVariantAttributePair>();
        }

        /// <summary>
        /// Holds the variant data
        /// </summary>
        public object Data { get; private set; }

        /// <summary>
        /// The inner type of the Variant, this will be Void if the inner type is empty
        /// </summary>
        public ValriTor InnerType { get; private set; }

        /// <summary>
        /// The number of attribute pairs this variant has.
        /// </summary>
        public int NumberOfAttributePairs
        {
            get
            {
                // LINQ Count on a List returns the list's Count directly.
                return _variantAttributes.Count();
            }
        }

        /// <summary>
        /// Returns a display string for the data held by this variant.
        /// </summary>
        public string DataDisplayString
        {
            get
            {
                if (Data == null)
                    return string.Empty;

                NIVariant innerVariant = Data as NIVariant;
                // Nested variants display recursively, each level wrapped in the localized variant
                // label.
                if (innerVariant != null)
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.NIVariant_VariantLabel, innerVariant.DataDisplayString);

                // 10000 caps how much of the data is rendered into the display string.
                return DataDisplayHelper.DataToDisplayString(Data, 10000);
            }
        }

        /// <summary>
        /// Returns a type string for the inner type of this variant.
        /// </summary>
        public string InnerTypeDisplayString
        {
            get
            {
                return InnerType.ToString();
            }
        }

        /// <summary>
        /// Returns formatted string for the attributes of this variant.
        /// </summary>
        public string AttributesDisplayString
        {
            get
            {
                StringBuilder attributesString = new StringBuilder();
                attributesString.Append(NumberOfAttributePairs);
                // The plural label is used for counts above one, so zero attributes get the
                // singular label.
                attributesString.AppendFormat(CultureInfo.CurrentCulture, " {0}", (NumberOfAttributePairs > 1 ? LocalizedStrings.NIVariant_AttributesLabel : LocalizedStrings.NIVariant_AttributeLabel));
                attributesString.AppendFormat(CultureInfo.CurrentCulture, "{0}\n", ":");
                foreach (NIVariantAttributePair pair in _variantAttributes)
                {
                    attributesString.AppendFormat(CultureInfo.CurrentCulture, "{0}\n", pair);
                }

                return attributesString.ToString();
            }
        }

        /// <summary>
        /// Returns data and attributes strings for this variant
        /// </summary>
        public string DataDisplayAndAttributesString
        {
            get
            {
                StringBuilder variantString = new StringBuilder();
                variantString.AppendFormat(CultureInfo.CurrentCulture,
                    "{0} : {1}\n \n{2}", LocalizedStrings.NIVariant_ValueLabel, DataDisplayString, AttributesDisplayString);
                return variantString.ToString();
            }
        }

        /// <summary>
        /// Returns a collection of all variant attributes 
        /// </summary>
        public IEnumerable<NIVariantAttributePair> VariantAttributes
        {
            get
            {
                return _variantAttributes;
            }
        }

        /// <summary>
        /// Hashes the contents of an NIVariant
        /// </summary>
        /// <returns>The hash of the code</returns>
        public override int GetHashCode()
        {
            int hash = InnerType.GetHashCode();
            // unchecked lets the multiply wrap instead of throwing in checked builds.
            hash = unchecked((hash * 397) ^ (Data != null ? Data.GetHashCode() : 0));
            hash = unchecked(hash * 397);
            var attributeNames = GetAttributeNames();
            // Names are sorted ordinally so the hash does not depend on insertion order, matching
            // the order-insensitive set comparison in Equals.
            System.Array.Sort(attributeNames, StringComparer.Ordinal);
            foreach (string attributeName in attributeNames)
            {
                var attribute = GetAttribute(attributeName);
                // Only attribute values feed the hash, not names; a null value counts as 0.
                hash = unchecked((hash * 397) ^ (attribute != null ? attribute.GetHashCode() : 0));
            }

            return hash;
        }

        /// <summary>
        /// Checks for equality to another NIVariant.
        /// </summary>
        /// <param name="other">The other NIVariant.</param>
        /// <returns>True if they are equal.</returns>
        public bool Equals(NIVariant other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // With attributes sets we are doing pairwise comparisons. Need to make sure there are the same number of attributes in each set. Using ListHelper to remove Resharper
            // potential null reference warnings.

            return InnerType == other.InnerType &&
                Equals(Data, other.Data) &&
                ListHelper.GetLength(_variantAttributes) == ListHelper.GetLength(other._variantAttributes) &&
                new HashSet<NIVariantAttributePair>(_variantAttributes).SetEquals(other._variantAttributes);
        }
    
        /// <summary>
        /// Add an attribute pair (name value pair) to variant, if already exist updates its value
        /// </summary>
        /// <param name="name">Attribute name</param>
        /// <param name="value">Attribute value</param>
        public void AddAttribute(string name, NIVariant value)
        {
            // Names stay unique: an existing name is replaced in place, keeping its position,
            // rather than appended.
            if (HasAttribute(name))
            {
                int index = _variantAttributes.FindIndex(delegate (NIVariantAttributePair attribute) { return attribute.Name == name; });
                _variantAttributes[index] = new NIVariantAttributePair(name, value);
            }
            else
            {
                _variantAttributes.Add(new NIVariantAttributePair(name, value));
            }
        }

        /// <summary>
        /// Gets array of attribute name for given variant
        /// </summary>
        /// <returns>Attribute names in an array of string</returns>
        public string[] GetAttributeNames()
        {
            return _variantAttributes.Select(delegate(NIVariantAttributePair attribute) { return attribute.Name; }).ToArray();
        }

        /// <summary>
        /// Check if variant has an attribute which has a matching name to the given name
        /// </summary>
        /// <param name="name">Attribute Name</param>
        /// <returns>True if the Attribute name exists; else False</returns>
        public bool HasAttribute(string name)
        {
            return _variantAttributes.Exists(delegate(NIVariantAttributePair attribute) { return attribute.Name == name; });
        }

        /// <summary>
        /// Gets attribute which has the given name
        /// </summary>
        /// <param name="name">Attribute name to be gotten</param>
        /// <returns>Value corresponding to the given attribute name</returns>
        public NIVariant GetAttribute(string name)
        {
            // Missing names return null instead of the default pair's Value, which would also be
            // null but hides the intent.
            return HasAttribute(name) ? _variantAttributes.Find(delegate(NIVariantAttributePair attribute) { return attribute.Name == name; }).Value : null;
        }

        /// <summary>
        /// Remove attribute which has the given name
        /// </summary>
        /// <param name="name">attribute to be removed based on name</param>
        public void RemoveAttribute(string name)
        {
            // Removing a name that is not present does nothing.
            _variantAttributes.RemoveAll(delegate(NIVariantAttributePair attribute) { return attribute.Name == name; });
        }

        /// <summary>
        /// Checks for equality to another object.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type match, so a subclass instance never equals a base NIVariant.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((NIVariant)obj);
        }

        /// <summary> Equals comparator operator </summary>        
        public static bool operator ==(NIVariant left, NIVariant right)
        {
            return object.Equals(left, right);
        }

        /// <summary> Not Equals comparator operator </summary>        
        public static bool operator !=(NIVariant left, NIVariant right)
        {
            return !object.Equals(left, right);
        }

        /// <summary>
        /// Generates string representation for this class.
        /// </summary>
        /// <returns>String representation of object.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.CurrentCulture,
                "{0} : {1}\n{2}", LocalizedStrings.NIVariant_TypeLabel, InnerTypeDisplayString, DataDisplayAndAttributesString);
            return sb.ToString();
        }
    }
}
