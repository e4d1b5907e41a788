using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Sorts the PackageVersion column by version value rather than by its string form.
    /// </summary>
    internal class PackageVersionComparer : IComparer<object>
    {
        /// <summary>
        /// Compare method for the PackageVersion column
        /// </summary>
        /// <param name="x">Version</param>
        /// <param name="y">Version</param>
        /// <returns>Equality of the versions</returns>
        public int Compare(object x, object y)
        {
            if (x is PackageVersion xVersion && y is PackageVersion yVersion)
            {
                return xVersion.CompareTo(yVersion);
            }
            // When either value is not a PackageVersion, such as null, this is logged and -1 is
            // returned, which puts x first. The order is not symmetric, so a sort over mixed
            // values can be inconsistent.
            Log.ReportErrorInternal(2962195547,
                "Tried to compare objects that are not of type PackageVersion");
            return -1;
        }
    }
}
