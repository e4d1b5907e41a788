using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    ///  Determines if a potential child to insert should be allowed to become a child of a particular owner.
    /// This logic is necessary to break cyclic dependencies between GTypes and their controls.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportControlHierarchyValidator("Panel")]
    public class MocCommonControlHierarchyValidator : IControlHierarchyValidator
    {
        /// <inheritdoc />
        public bool IsValid(Element potentialOwner, UIModel potentialChild, ValriTor childDataType)
        {
            // A child is refused only when inserting it would make the control hierarchy cyclic.
            if (ProducesCyclicControlHierarchy(potentialOwner, potentialChild, childDataType))
            {
                return false;
            }

            return true;
        }

        private static bool ProducesCyclicControlHierarchy(Element potentialOwner,
                                                           UIModel potentialChild,
                                                           ValriTor childDataType)
        {
            // Cyclic typdef relationships that would use the default controls are discouraged by the front panel compiler.
            // This implementation prevents run-time stack overflows when editing types.
            if (potentialOwner.ElementServices.Definition is not GTypeControlDefinition controlDefinition)
            {
                // Owners that are not part of a GType control definition cannot form such a cycle.
                return false;
            }

            if (controlDefinition.ParentScope == null)
            {
                // With no parent scope, dependencies cannot be resolved, so no cycle is reported.
                return false;
            }

            var allControlDefinitionDependencies =
                new List<TypeDefinitionDependency>();

            // Every descendant of the child is scanned, so a cycle reached through nested controls
            // is also found.
            foreach (var childDescendant in potentialChild.GetSelfAndDescendantsBreadthFirst())
            {
                if (childDescendant is IQualifiedSource qualifiedSource)
                {
                    allControlDefinitionDependencies.AddRange(qualifiedSource.Dependencies
                    .OfType<TypeDefinitionDependency>(qualifiedSource)
                    .Where(dependency => dependency.IsControlDefinitionDependency));
                }
            }

            var scope = controlDefinition.GetDependencyResolutionScope();
            // Duplicate dependencies are removed so each target name is resolved once.
            foreach (var controlDependency in allControlDefinitionDependencies.Distinct(TypeDefinitionDependencyComparer.Instance))
            {
                // Check if the target typedef depends on the owner typedef for its control
                if (scope.LocalResolve(controlDependency.TargetName).FirstOrDefault(envoy => (envoy == controlDefinition.ReferencingEnvoy)) != null)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
