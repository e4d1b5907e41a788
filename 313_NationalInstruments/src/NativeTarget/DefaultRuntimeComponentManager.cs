using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Dummy implementation of the runtime component used just for static property.
    /// </summary>
    public class DefaultRuntimeComponentManager : IRuntimeComponentManager
    {
        /// <summary>
        /// Singleton instance of the component manager
        /// </summary>
        public static readonly IRuntimeComponentManager Instance = new DefaultRuntimeComponentManager();

        /// <summary>
        /// Private so Instance is the only instance.
        /// </summary>
        private DefaultRuntimeComponentManager()
        {
        }

        /// <summary>
        /// Gets a component's fully qualified path.
        /// </summary>
        /// <param name="itemCompilableDefinitionName">Name of the item compilable definition.</param>
        /// <returns>A path to the component.</returns>
        public string GetComponentPath(CompilableDefinitionName itemCompilableDefinitionName)
        {
            // An empty path means no component path is known.
            return string.Empty;
        }

        /// <summary>
        /// Determines whether the specified type is an in memory component.
        /// </summary>
        /// <param name="itemName">The type.</param>
        /// <returns>Whether the specified type is an in memory component</returns>
        public bool IsInByReferenceComponent(QualifiedName itemName)
        {
            return false;
        }

        /// <summary>
        /// Method for test purposes
        /// </summary>
        /// <param name="componentName">name of the component</param>
        /// <returns>QualifiedNames of the component found under given component name</returns>
        public Task<IEnumerable<QualifiedName>> FindComponentQualifiedNamesFromSourceAsync(string componentName)
        {
            //we do not need to go out of meta file type system. Just return an empty list here.
            return Task.FromResult(Enumerable.Empty<QualifiedName>());
        }

        /// <summary>
        /// Determines whether is an application component.
        /// </summary>
        /// <param name="componentName">QualifiedName of the component in check</param>
        /// <returns>
        /// Whether the specified component name is an application component
        /// </returns>
        public bool IsApplicationComponent(QualifiedName componentName)
        {
            return false;
        }

        /// <summary>
        /// Method for fetching component metadata
        /// </summary>
        /// <param name="componentName">Name of the component</param>
        /// <returns>Component properties</returns>
        public Task<ComponentProperties> GetComponentPropertiesFromSourceAsync(string componentName)
        {
            // Metadata is always the all-empty default.
            return Task.FromResult(ComponentProperties.Default);
        }

        /// <summary>
        /// Notify the component reference is opened.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="componentReference">Component reference cookie</param>
        public void NotifyComponentReferenceOpened(string componentName, uint componentReference)
        {
        }

        /// <summary>
        /// Notify the component reference is closed.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="componentReference">Component reference cookie</param>
        public void NotifyComponentReferenceClosed(string componentName, uint componentReference)
        {
        }
    }
}
