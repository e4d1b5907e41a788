using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Linking
{
    // Written new (declared in no part): 259's component operation service picks, among a qualified source's
    // dependencies, the one its operand must be resolved through before the component's subtype is read.

    /// <summary>The kinds of use a qualified dependency must be resolved for first.</summary>
    [Flags]
    public enum QualifiedDependencyTypes
    {
        /// <summary>No use needs it first.</summary>
        None = 0,

        /// <summary>The operand (the target a component is built or run for) is found through it.</summary>
        Operand = 1,
    }

    /// <summary>Reads the kinds of use of qualified dependencies.</summary>
    public static class QualifiedDependencyTypesExtensions
    {
        /// <summary>Gets whether a dependency must be resolved first for one of the given kinds of use.</summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="dependencyTypes">The kinds of use.</param>
        /// <returns>Whether it must (a dependency that is no <see cref="Dependency"/> names none).</returns>
        public static bool IsRequiredForDependencyType(this IQualifiedDependency dependency, QualifiedDependencyTypes dependencyTypes)
        {
            var kinds = (dependency as Dependency)?.RequiredForDependencyTypes ?? QualifiedDependencyTypes.None;
            return (kinds & dependencyTypes) != 0;
        }
    }
}
