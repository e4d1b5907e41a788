using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Base class for every definition that will be parsed out of xml.
    /// </summary>
    public abstract class DefinitionBase
    {
        private string _id;

        /// <summary>
        /// Gets the ID of the item.
        /// </summary>
        public string ID
        {
            get { return _id; }
            // Null becomes empty, so ID is never null once it has been set.
            set { _id = value == null ? string.Empty : value; }
        }

        /// <summary>
        /// Gets or sets the ID of the item this definition belongs to.
        /// </summary>
        public string ItemID { get; set; }

        /// <summary>
        /// Gets the value for the item's Sys_Expert.  The item will be a duplicate of the item in ItemsDefinition.xml
        /// </summary>
        public string SysExpert { get; set; }

        /// <summary>
        /// Gets the weight of the item.  The item will be a duplicate of the item in ItemsDefinition.xml
        /// </summary>
        public int Weight { get; set; }

        /// <summary>
        /// Gets the order.  The item will be a duplicate of the item in ItemsDefinition.xml
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Compares the weight to another item.  In order weight takes priority.  If they are the same
        /// break the tie with expert weight.
        /// </summary>
        /// <param name="other">The other definition.</param>
        /// <param name="bag">The bag.</param>
        /// <returns></returns>
        public int CompareWeightTo(DefinitionBase other, PropertyBag bag)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            var diff = 0;

            // A higher Weight wins first, and expert weight only breaks ties.
            diff = Weight.CompareTo(other.Weight);
            if (diff == 0)
            {
                var thisCount = this.GetExpertWeight(bag);
                var otherCount = other.GetExpertWeight(bag);
                diff = thisCount.CompareTo(otherCount);
            }

            return diff;
        }

        /// <summary>
        /// Gets the weight of the expert corresponding to Sys_Expert for this object
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <returns>Weight of the Expert</returns>
        private int GetExpertWeight(PropertyBag bag)
        {
            //Compute Expert weight
            if (!string.IsNullOrEmpty(this.SysExpert))
            {
                // Driver entries sit at consecutive tags from DriverProgName0 and DriverWeight0.
                // The entry at index i gives the name and weight of the same driver.
                var driverCount = (int)bag[AttributeTag.NumberOfDrivers];
                for (var i = 0; i < driverCount; i++)
                {
                    var progId = (string)bag[AttributeTag.DriverProgName0 + i];
                    // The expert name is matched to a driver program name, ignoring case.
                    if (this.SysExpert.Equals(progId, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return (int)bag[AttributeTag.DriverWeight0 + i];
                    }
                }
            }

            // A missing or unmatched expert ranks below every registered driver weight.
            return int.MinValue;
        }
    }
}
