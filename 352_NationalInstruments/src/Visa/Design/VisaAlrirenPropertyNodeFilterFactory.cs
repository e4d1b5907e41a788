using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Visa.Design
{
    /// <summary>
    /// Chooses a property filter per identifier; bus identifiers get a filter that hides the other
    /// buses' properties.
    /// </summary>
    public class VisaAlrirenPropertyNodeFilterFactory : IUdrPropertyNodeFilterFactory
    {
        /// <summary>
        /// The constructor is private, so this is the only instance.
        /// </summary>
        public static readonly IUdrPropertyNodeFilterFactory Singleton = new VisaAlrirenPropertyNodeFilterFactory();

        /// <summary>
        /// List of Connection Type supported by Visa
        /// The standard Bus Types include: GPIB, PXI, Serial, TCP, USB, and VXI
        /// </summary>
        private static readonly IReadOnlyList<string> BusTypes = new List<string>()
        {
            "GPIB ",
            "PXI ",
            "ASRL ",
            "TCP ",
            "USB ",
            "VXI "
        };

        private VisaAlrirenPropertyNodeFilterFactory()
        {
        }

        private class BusFilter : UdrPropertyNodeFilter
        {
            public BusFilter(string identifier) : base(identifier)
            {
            }

            public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
            {
                // Only the first member name of each property is tested.
                properties.IncludePropertiesMatching(prop => ShouldExposeProperty(prop.MemberNames.First(), Identifier));
            }

            private static bool ShouldExposeProperty(string fieldName, string busType)
            {
                // Substring match, so "TCP " also matches any field containing "TCPIP " text with
                // that prefix.
                if (fieldName.Contains(busType))
                    return true; // Always show the bus type for the selected Visa Connection Type

                // Hide the other connection types
                return !BusTypes.Any(item => fieldName.Contains(item));
            }
        }

        /// <summary>
        /// Identifiers must match a BusTypes entry exactly, trailing space included; "GPIB" without
        /// the space gets the generic filter.
        /// </summary>
        public IPropertyNodeFilter CreateFilter(string identifier)
        {
            // Check for Bus Type
            if (BusTypes.Contains(identifier))
                return new BusFilter(identifier);

            return new UdrPropertyNodeFilter(identifier);
        }
    }
}
