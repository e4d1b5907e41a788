using System.Xml.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The PackageVersion formatted column with correct comparer
    /// </summary>
    internal class PackageVersionColumn : DataColumn
    {
        /// <summary>
        /// Constructor for creating the Package Version column
        /// </summary>
        public PackageVersionColumn()
            : base(XName.Get("PackageVersion", "http://www.vendor.example/GComponent.xsd"),
                LocalizedStrings.SelectPackagesDialog_PackageVersionColumnLabel, typeof(PackageVersion), true)
        {
            // The comparer orders the column by version rather than by its text.
            Comparer = new PackageVersionComparer();
        }
    }
}
