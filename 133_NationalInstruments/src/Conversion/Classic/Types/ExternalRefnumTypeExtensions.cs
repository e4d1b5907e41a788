using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Extensions for ExternalRefnumType
    /// </summary>
    public static class ExternalRefnumTypeExtensions
    {
        /// <summary>
        /// Create the required <see cref="ScheduledDependency"/> for an <see cref="ExternalRefnumType"/>
        /// </summary>
        /// <param name="externalRefnumType">The starting <see cref="ExternalRefnumType"/></param>
        /// <param name="visitor">A <see cref="ITypeDependencyVisitor"/> instance. This class will visit any other types.</param>
        /// <param name="usagePhase">Sets the phase in which the dependency is used.</param>
        /// <returns>An enumeration of scheduled dependency's</returns>
        public static IEnumerable<ScheduledDependency> CreateDependencies(this ExternalRefnumType externalRefnumType, ITypeDependencyVisitor visitor, ConversionPhase usagePhase)
        {
            // Qualified-name dependencies are added first and subtype dependencies after them.
            var dependencies = new List<ScheduledDependency>();

            // This records the dependency on the refnum's own qualified name in the given phase.
            dependencies.AddRange(externalRefnumType.CreateDependenciesOnQualifiedName(usagePhase));
            
            // Tag user-data types can pull in further type dependencies.
            dependencies.AddRange(FindDependenciesOnSubType(visitor, externalRefnumType));

            return dependencies;
        }

        /// <summary>
        /// This returns the dependencies of the tag's user-data type, or an empty sequence when
        /// there is none.
        /// </summary>
        private static IEnumerable<ScheduledDependency> FindDependenciesOnSubType(ITypeDependencyVisitor visitor, ExternalRefnumType externalRefnumType)
        {
            // Find dependencies on the SubType
            BaseType subType = (externalRefnumType.TagType as TagBaseType)?.UserDataType;

            // A missing TagType, a non-TagBaseType tag, or a null UserDataType all end here.
            if (subType == null)
            {
                return Enumerable.Empty<ScheduledDependency>();
            }

            // The visitor walks the subtype's signature, so nested types are reached through it.
            return visitor.FindTypeSignatureDependencies(subType);
        }
    }
}
