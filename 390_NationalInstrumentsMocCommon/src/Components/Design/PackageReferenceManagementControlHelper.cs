using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Helpers for the package reference management control.
    /// </summary>
    internal static class PackageReferenceManagementControlHelper
    {
        /// <summary>
        /// Returns whether the project state of the row matches the set of disabled packages.
        /// </summary>
        /// <param name="rowContent">The row content.</param>
        /// <param name="disabledPackagePath">The paths of the disabled packages.</param>
        internal static bool IsRowContentProjectStateUpToDate(this PackageReferenceItemRowContent rowContent, ISet<string> disabledPackagePath)
        {
            // Paths are compared case-insensitively, so a differently cased path still counts as
            // disabled.
            if (disabledPackagePath.Contains(rowContent.PackagePath, StringComparer.CurrentCultureIgnoreCase))
            {
                // A listed path is up to date only when the row is Disabled; an unlisted path only
                // when it is Enabled.
                return rowContent.ProjectState == PackageReferenceProjectState.Disabled;
            }
            return rowContent.ProjectState == PackageReferenceProjectState.Enabled;
        }
    }
}
