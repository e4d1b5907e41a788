using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A base class for types such as GroupDefinition, PropertyDefinition, etc.
    /// </summary>
    public abstract class DefinitionBase
    {
        /// <summary>
        /// Stays null until ID is first set. After that it is never null, because the setter stores
        /// null as an empty string.
        /// </summary>
        string _id;

        /// <summary>
        /// Holds the name of a group. Each group should have a unique ID in the DTO, including across groups in other
        /// xml files that are merged together.
        /// </summary>
        public string ID { get { return this._id; } set { this._id = value == null ? string.Empty : value; } }

        /// <summary>
        /// If non-null, points to the SystemApi attribute name of the user agent that defines the given definition.
        /// </summary>
        public string SysExpert { get; set; }

        /// <summary>
        /// A copy of the weight of the definition.  This is crucial when merging similar definitions, together.
        /// </summary>
        public int Weight { get; set; }

        /// <summary>
        /// This is the order of definitions in the UI. The priority is weight > order > expert weight. This means if you
        /// want to manually order things as an expert who has a high weight, you'd have to give your order number a very
        /// high value.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Compares the weight of this definition to another definition's weight.
        /// Used when merging definitions from different sources.
        /// </summary>
        /// <param name="other">The definition to compare weights to.</param>
        /// <param name="bag">The SysApi's AttributeBag for the current device.</param>
        /// <returns>
        /// Negative if the weight of 'this' object is less than the weight of the other.
        /// Positive if the weight of 'this' object is greater.
        /// Zero if the weight of this object is equal to the weight of the other.
        /// </returns>
        public int CompareWeightTo(DefinitionBase other, PropertyBag bag)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            // Weight decides first. Expert weight is consulted only when the weights are equal.
            var comp = this.Weight.CompareTo(other.Weight);
            if (comp == 0)
                comp = this.GetExpertWeight(bag).CompareTo(other.GetExpertWeight(bag)); 

            return comp;
        }

        /// <summary>
        /// Looks up the weight of the user agent referenced by this object's SysExpert.
        /// </summary>
        /// <param name="bag">A property bag for retrieving user agent weights.</param>
        /// <returns>
        /// The weight of the user agent whose name matches SysExpert in a case-insensitive comparison.
        /// If SysExpert is empty or no user agent matches, returns int.MinValue.
        /// </returns>
        private int GetExpertWeight(PropertyBag bag)
        {
            if (!String.IsNullOrEmpty(SysExpert))
            {
                // Expects the bag to expose a driver count, with per-driver tags laid out
                // consecutively. Driver n's name and weight sit n tags after the ...0 tags.
                for (int count = (int)bag[AttributeTag.NumberOfDrivers], name = 0; name < count; ++name)
                {
                    var nameOfUserAgent = (string)bag[AttributeTag.DriverProgName0 + name];
                    // The name comparison ignores case, and the first matching driver wins.
                    if (SysExpert.Equals(nameOfUserAgent, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return (int)bag[AttributeTag.DriverWeight0 + name];
                    }
                }
            }

            // Without a SysExpert or a matching driver, the expert weight is int.MinValue. That
            // definition then loses any tie against one whose expert was found, and two such
            // definitions compare equal.
            return int.MinValue;
        }

    }
}
