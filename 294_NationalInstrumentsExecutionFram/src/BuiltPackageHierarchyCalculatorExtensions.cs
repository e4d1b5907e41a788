using System.Collections.Generic;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Some useful Extensions on <see cref="BuiltPackageHierarchyCalculator"/>.
    /// </summary>
    public static class BuiltPackageHierarchyCalculatorExtensions
    {
        /// <summary>
        /// Calculates the bottom-up hierarchy of a <see cref="IBuiltPackage"/>
        /// </summary>
        public static ICollection<IBuiltPackage> CalculateBottomUpHierarchy(
              this BuiltPackageHierarchyCalculator hierarchyCalculator,
              IBuiltPackage topLevelPackage)
        {
            // This is the same as calling the enumerable overload with a one-element array, so the
            // ordering rules are identical.
            return hierarchyCalculator.CalculateBottomUpHierarchy(new IBuiltPackage[] { topLevelPackage });
        }
    }
}
