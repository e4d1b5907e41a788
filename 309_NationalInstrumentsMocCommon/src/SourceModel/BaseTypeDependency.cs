using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Dependency from a TypeDefinition to its BaseType.
    /// It is used to generate non-overridable properties on the TypeDefinition
    /// </summary>
    public class BaseTypeDependency : Dependency
    {
        /// <inheritdoc />
        public override string SourcePropertyName
        {
            get
            {
                return "BaseTypeQualifiedName";
            }
        }

        /// <summary>
        /// These properties of the base type are the ones whose changes are reported through this
        /// dependency.
        /// </summary>
        private static readonly IEnumerable<string> _propertiesChangedList = new List<string>
        {
            BasicModelCache.CacheSignaturePropertyName,
            "TypeDefinitionMustOverride",
            "TypeDefinitionMustCallParent",
            MethodCallTargetCache.IconPropertyName,
            "InheritParentTypeAppearanceProperty"
        };

        /// <summary>
        /// Constructor for BacktypeDependency
        /// </summary>
        /// <param name="owningElement">Owning element of the base type dependency</param>
        /// <param name="name">name of the type for the instance</param>
        public BaseTypeDependency(IQualifiedSource owningElement, QualifiedName name) : base(owningElement, owningElement as IDependencyTargetExportChanged, _propertiesChangedList)
        {
            Target = name;
        }
    }

    /// <summary>
    /// Helper class that holds methods to help manage the BaseTypeDependency of a TypeDefinition
    /// </summary>
    public static class BaseTypeSupport
    {
        /// <summary>
        /// Gets the TpeeDefinition's BaseTypeDependency
        /// </summary>
        /// <param name="element">The TypeDefinition to fetch the BaseTypeDependency from</param>
        public static BaseTypeDependency GetBaseTypeTarget(this Element element)
        {
            using (element.AcquireModelReadLock())
            {
                var qs = element as IQualifiedSource;
                // Returns null when the element is not an IQualifiedSource or has no base-type
                // dependency.
                return qs?.Dependencies.FirstOrDefaultOfType<BaseTypeDependency>(qs);
            }
        }

        /// <summary>
        /// Updates a BaseTypeDependency or creates one if there is none on the TypeDefinition
        /// and the argument is a valid type dependency
        /// </summary>
        /// <param name="newDependencyTarget">The target name of the BaseType dependency</param>
        /// <param name="owningElement">Element to have the base type dependency target updated</param>
        public static BaseTypeDependency UpdateBaseTypeDependency(QualifiedName newDependencyTarget, Element owningElement)
        {
            var existingDependency = GetBaseTypeTarget(owningElement);

            if (existingDependency != null && existingDependency.Target == newDependencyTarget)
            {
                return existingDependency;
            }

            BaseTypeDependency newDependency = null;
            // The cast throws when the owning element is not an IQualifiedSource.
            var qualifiedFuncDef = (IQualifiedSource)owningElement;

            if (ShouldAddBaseTypeDependency(newDependencyTarget))
            {
                if (existingDependency != null)
                {
                    newDependency = existingDependency;
                    // An existing dependency is retargeted in place and not replaced.
                    existingDependency.Target = newDependencyTarget;
                }
                else
                {
                    newDependency = new BaseTypeDependency(qualifiedFuncDef, newDependencyTarget);
                    qualifiedFuncDef.Dependencies.Add(qualifiedFuncDef, newDependency);
                }
            }
            else
            {
                if (existingDependency != null)
                {
                    qualifiedFuncDef.Dependencies.Remove(qualifiedFuncDef, existingDependency);
                    // A removed dependency is also deleted, and null is returned because there is
                    // no base type dependency any more.
                    existingDependency.OnDelete();
                }
            }

            return newDependency;
        }

        /// <summary>
        /// Returns whether or not we should add a BaseTypeDependency for a BaeTypeName
        /// </summary>
        public static bool ShouldAddBaseTypeDependency(QualifiedName baseTypeName)
        {
            // If type def's name is empty, no dependency to gobject
            if (baseTypeName.IsEmpty || TargetCommonTypes.GObjectQualifiedName.Equals(baseTypeName))
            {
                return false;
            }
            return true;
        }
    }
}
