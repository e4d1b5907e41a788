/*
 * Orders table cells holding PackageVersion values by delegating to PackageVersion.CompareTo.
 */
using System.Collections.Generic;

namespace NationalInstruments.PackageManagement.Design
{
    internal sealed class PackageVersionComparer : IComparer<object>
    {
        public int Compare(object x, object y)
        {
            // The as cast yields null for null or non-PackageVersion values, which sends them to
            // the else branch.
            PackageVersion? packageVersion = x as PackageVersion;
            PackageVersion? otherPackageVersion = y as PackageVersion;

            if (packageVersion != null && otherPackageVersion != null)
            {
                return packageVersion.CompareTo(otherPackageVersion);
            }
            else
            {
                NationalInstruments.Core.Log.ReportErrorInternal(2962195547u, "Tried to compare objects that are not of type PackageVersion");
                // x ranks as smaller here, even when both values are null.
                return -1;
            }
        }
    }
}
