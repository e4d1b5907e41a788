/*
 * Defines the table column that holds PackageVersion values, labeled with a localized string and
 * ordered by a PackageVersionComparer.
 */
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement.Resources;

namespace NationalInstruments.PackageManagement.Design
{
    internal sealed class PackageVersionColumn : DataColumn
    {
        public PackageVersionColumn()
            : base(XName.Get("PackageVersion", "http://www.vendor.example/PackageManagement"),
                LocalizedStrings.PackagesTable_PackageVersionColumnLabel,
                typeof(PackageVersion),
                true)
        {
            // Cell values reach the comparer as object, so this comparer casts them back and
            // orders them by PackageVersion.
            Comparer = new PackageVersionComparer();
        }      
    }
}
