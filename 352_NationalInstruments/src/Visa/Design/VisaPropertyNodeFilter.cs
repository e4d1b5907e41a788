/*
 * Supplies the filters offered on a VISA refnum property node, exported as one shared helper.
 * There is one filter that shows every property and six that narrow the list to a single bus. The
 * constructor builds the refnum type. GetFilters returns the same static array whatever arguments
 * it gets, while CreateFilter returns only the show-all filter. A bus filter keeps a property when
 * its first member name contains that bus's prefix, or contains none of the six prefixes.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.VI.SourceModel;
using T = NationalInstruments.DataTypes;

namespace NationalInstruments.Visa.Design
{
    /// <summary>
    /// Provides filters to be applicable to the property node.
    /// </summary>
    [Export(typeof (IPropertyNodeTypeHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VisaPropertyNodeFilter : UdrPropertyNodeTypeHelper
    {
        /// <summary>
        /// Index 0 must remain the show-all filter, because CreateFilter returns _filters[0].
        /// </summary>
        private static readonly IPropertyNodeFilter[] _filters =
        {
            new UdrAllPropertiesPropertyNodeFilter(),
            new BusFilter(StringResources.GpibAlrirenTitle),
            new BusFilter(StringResources.PxiAlrirenTitle),
            new BusFilter(StringResources.SerialAlrirenTitle),
            new BusFilter(StringResources.TcpipAlrirenTitle),
            new BusFilter(StringResources.UsbAlrirenTitle),
            new BusFilter(StringResources.VxiAlrirenTitle)
        };
        private class BusFilter : UdrPropertyNodeFilter
        {
            public BusFilter(string identifier) : base(identifier)
            {
                // An identifier that is not one of the six titles throws KeyNotFoundException from
                // the dictionary indexer.
                _busType = IdToBusTypeDictionary[identifier];
            }
            private static readonly Dictionary<string, string> IdToBusTypeDictionary = new Dictionary<string, string>
                {
                    {StringResources.GpibAlrirenTitle, "GPIB "},
                    {StringResources.PxiAlrirenTitle, "PXI "},
                    {StringResources.SerialAlrirenTitle, "ASRL "},
                    {StringResources.TcpipAlrirenTitle, "TCP "},
                    {StringResources.UsbAlrirenTitle, "USB "},
                    {StringResources.VxiAlrirenTitle, "VXI "}
                };

            private readonly string _busType;

            public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
            {
                // Only the first member name of each property is tested.
                properties.IncludePropertiesMatching(prop => ShouldExposeProperty(prop.MemberNames.First(), _busType));
            }

            private static bool ShouldExposeProperty(string fieldName, string busType)
            {
                // Example: under the GPIB filter, "GPIB Address" is kept by its prefix, "Timeout"
                // is kept because it has no bus prefix, and "USB Serial Number" is hidden.
                return fieldName.Contains(busType) ||
                                !IdToBusTypeDictionary.Any(item => fieldName.Contains(item.Value));
            }
        }

        public VisaPropertyNodeFilter() : base(UdrProjectExtensions.CreateUserDefinedRefnumType(
            new QualifiedName(Runtime.VisaRefnumInformation.GNamespaceIdentifiers.Concat(new[] { "Visa.udr", "Alriren" }).ToList()),
            "Visa", T.RefnumOrTag.VirtualInstrument))
        {
        }

        public override IPropertyNodeFilter CreateFilter(string identifier)
        {
            // A null or empty identifier gets the show-all filter, and any other identifier gets
            // null.
            return string.IsNullOrEmpty(identifier) ? _filters[0] : null;
        }

        public override IEnumerable<IPropertyNodeFilter> GetFilters(T.ValriTor type, bool allFilters)
        {
            return _filters;
        }
    }
}
