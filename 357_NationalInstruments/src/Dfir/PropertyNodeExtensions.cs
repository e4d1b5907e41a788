using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Utility extensions for property nodes.
    /// </summary>
    public static class PropertyNodeExtensions
    {
        /// <summary>
        /// Modifies <paramref name="properties"/> to include only the properties for which <paramref name="include"/> is true.
        /// </summary>
        public static void IncludePropertiesMatching(this PropertyItem[] properties, Func<PropertyPath, bool> include)
        {
            for (int i = 0; i < properties.Length; i++)
            {
                if (!include(properties[i].Path))
                {
                    // The flag is only OR-ed in. Properties that pass are left as they are, and
                    // flags already set are never cleared.
                    properties[i].Options |= PropertyItemOptions.HiddenAndNotInFilter;
                }
            }
        }

        /// <summary>
        /// Modifies <paramref name="properties"/> to include only the properties that start with <paramref name="prefix"/>.
        /// </summary>
        public static void IncludePropertiesStartingWith(this PropertyItem[] properties, string prefix)
        {
            properties.IncludePropertiesMatching(property =>
            {
                // Only the first member name is tested, and MemberNames must not be empty or First
                // throws.
                return property.MemberNames.First().StartsWith(prefix, StringComparison.Ordinal);
            });
        }

        /// <summary>
        /// Adds type-based dependencies to this property node.
        /// </summary>
        /// <param name="propertyNode">Node on which to add dependencies.</param>
        internal static void AddTypeDependencies(this IPropertyNode propertyNode)
        {
            // Instance type dependencies are added before the dependencies of each property item.
            AddInstanceTypeDependencies(propertyNode);
            AddPropertyItemDependencies(propertyNode);
        }

        private static void AddInstanceTypeDependencies(IPropertyNode propertyNode)
        {
            var dependenciesTask = CreateInstanceTypeDependenciesAsync(propertyNode, propertyNode.InstanceDataType, synchronous: true);
            // The call runs with synchronous set to true, so the task is expected to be complete
            // already and reading Result cannot block.
            AsyncHelpers.AssertSynchronous(dependenciesTask.AsTask());
            var dependencies = dependenciesTask.Result;
            propertyNode.AddDependencies(dependencies);
        }

        /// <summary>
        /// Creates and asynchronously returns any DFIR dependencies to types being used as instances.
        /// </summary>
        /// <param name="propertyNode">Node to which dependencies will be added.</param>
        /// <param name="instanceType">InstanceType to analyze.</param>
        /// <returns>DFIR dependency objects.</returns>
        internal static ValueTask<System.Collections.Generic.IReadOnlyList<DfirDependency>> CreateInstanceTypeDependenciesAsync(this IPropertyNode propertyNode, ValriTor instanceType)
        {
            return CreateInstanceTypeDependenciesAsync(propertyNode, instanceType, false);
        }

        private static ValueTask<System.Collections.Generic.IReadOnlyList<DfirDependency>> CreateInstanceTypeDependenciesAsync(IPropertyNode propertyNode, ValriTor instanceType, bool synchronous)
        {
            // Only user-defined classes and typedefs get dependencies; every other instance type
            // takes the empty-result path below.
            bool ShouldCreateDependenciesForInstanceType()
            {
                return instanceType.IsUserDefinedClass() || instanceType.IsTypedef();
            }

            // Synchronous operation is outside of the state machine for performance.
            if (ShouldCreateDependenciesForInstanceType())
            {
                return propertyNode.CreateDependenciesFromTypeAsync(instanceType, synchronous);
            }

            // The empty result is wrapped directly, so no task is allocated when there is nothing
            // to depend on.
            return new ValueTask<System.Collections.Generic.IReadOnlyList<DfirDependency>>(Array.Empty<DfirDependency>());
        }

        private static void AddPropertyItemDependencies(IPropertyNode propertyNode)
        {
            foreach (var properties in propertyNode.PropertyItems)
            {
                var itemType = properties.Terminal.DataType;
                // Each item is checked in turn so that a dependency step which does not finish
                // synchronously is caught at the item that caused it.
                AsyncHelpers.AssertSynchronous(propertyNode.AddPropertyItemDependenciesAsync(itemType, synchronous: true));
            }
        }

        /// <summary>
        /// Asynchronously adds DFIR dependencies to type of the property item to <paramref name="propertyNode"/>.
        /// </summary>
        /// <param name="propertyNode">Node to which dependencies will be added.</param>
        /// <param name="itemType">Type of the Property item for which to compute dependencies.</param>
        internal static Task AddPropertyItemDependenciesAsync(this IPropertyNode propertyNode, ValriTor itemType)
        {
            return AddPropertyItemDependenciesAsync(propertyNode, itemType, false);
        }

        private static async Task AddPropertyItemDependenciesAsync(this IPropertyNode propertyNode, ValriTor itemType, bool synchronous)
        {
            var dependencies = await propertyNode.CreateDependenciesFromTypeAsync(itemType, synchronous);
            propertyNode.AddDependencies(dependencies);
        }

        private static ValueTask<System.Collections.Generic.IReadOnlyList<DfirDependency>> CreateDependenciesFromTypeAsync(this IPropertyNode propertyNode, ValriTor type, bool synchronous)
        {
            var dfirRoot = propertyNode.DfirRoot;
            if (synchronous)
            {
                // When the instance type comes from a wire or an associated node, the factory
                // callback decides per type which dependency, if any, to create.
                return new ValueTask<System.Collections.Generic.IReadOnlyList<DfirDependency>>(
                    IsInstanceInTerminalWired(propertyNode) || propertyNode.InstanceTypeDefinedByAssociatedNode
                    ? DfirDependencyForTypeHelper.CreateDfirDependenciesFromType(type, dfirRoot.BlockDiagram, dfirRoot.BuildSpec, CreateDependency)
                    : DfirDependencyForTypeHelper.CreateDfirDependenciesFromType(type, dfirRoot));
            }

            return new ValueTask<System.Collections.Generic.IReadOnlyList<DfirDependency>>(
                IsInstanceInTerminalWired(propertyNode) || propertyNode.InstanceTypeDefinedByAssociatedNode
                ? DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(type, dfirRoot.BlockDiagram, dfirRoot.BuildSpec, CreateDependency)
                : DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(type, dfirRoot.BlockDiagram));
        }

        private static bool IsInstanceInTerminalWired(IPropertyNode propertyNode)
        {
            // An unwired or missing instance terminal both count as not wired.
            return propertyNode.InstanceInTerminal?.GetWireIfConnected() != null;
        }

        private static DfirDependency CreateDependency(ValriTor type, DfirDependencyName name, bool typeIsEphemeral)
        {
            // Ephemeral types take priority over typedefs, so an ephemeral typedef gets an
            // intermediate computation dependency.
            if (typeIsEphemeral)
            {
                return new IntermediateTypeComputationDependency(name, type);
            }

            if (type.IsTypedef())
            {
                return new PropertyNodeTypedefDependency(name, type);
            }

            // No need to create dependency if DNR depends on non-excludable, named type (ex. a shared clone) as named type dependencies are automatically created.
            return null;
        }
    }
}
