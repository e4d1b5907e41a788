using System;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Contains extensions for <see cref="DistributionCategory"/>
    /// </summary>
    public static class DistributionCategoryExtensions
    {
        /// <summary>
        /// Gets the control file string for a distribution category.
        /// </summary>
        /// <param name="distributionCategory">The distribution category.</param>
        /// <returns>The control file string.</returns>
        public static string GetControlFileString(this DistributionCategory distributionCategory)
        {
            // These strings are written into the package control file, so they must stay fixed and
            // unlocalized; the display text comes from the method below instead.
            switch (distributionCategory)
            {
                case DistributionCategory.Application:
                    return "Application Software";
                case DistributionCategory.Driver:
                    return "Drivers";
                case DistributionCategory.Addon:
                    return "Add-Ons";
                case DistributionCategory.Documentation:
                    return "Documentation";
                case DistributionCategory.Utility:
                    return "Utilities";
                case DistributionCategory.Infrastructure:
                    return "Infrastructure";
                case DistributionCategory.ProgrammingEnvironments:
                    return "Programming Environments";
                case DistributionCategory.Runtime:
                    return "Runtime";
                case DistributionCategory.Feed:
                    return "Feed";
                case DistributionCategory.Library:
                    return "Library";
                case DistributionCategory.Firmware:
                    return "Firmware";
                case DistributionCategory.LabVIEW:
                    return "LabVIEW";
                case DistributionCategory.OtherSoftware:
                    return "Other Software";
                default:
                    // A category with no control-file string throws instead of writing an empty or
                    // wrong value, so every new enum member needs a case here.
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets a display string for a distribution category.
        /// </summary>
        /// <param name="distributionCategory">The distribution category.</param>
        /// <returns>The display string for the distribution category.</returns>
        public static string GetDisplayString(this DistributionCategory distributionCategory)
        {
            // The display string is localized and may change with the UI language, so it must
            // never replace the control-file string.
            return LocalizationHelpers.GetLocalizedEnumString(distributionCategory);
        }
    }
}
