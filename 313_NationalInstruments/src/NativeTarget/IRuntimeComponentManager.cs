using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Manages the components known to the native runtime.
    /// </summary>
    public interface IRuntimeComponentManager
    {
        /// <summary>
        /// Gets the path of the component containing the given item.
        /// </summary>
        string GetComponentPath(CompilableDefinitionName itemCompilableDefinitionName);

        /// <summary>
        /// Whether the given item lives in a by-reference component.
        /// </summary>
        bool IsInByReferenceComponent(QualifiedName itemName);

        /// <summary>
        /// Finds the qualified names of the components with the given name in source.
        /// </summary>
        Task<IEnumerable<QualifiedName>> FindComponentQualifiedNamesFromSourceAsync(string componentName);

        /// <summary>
        /// Whether the given component is an application component.
        /// </summary>
        bool IsApplicationComponent(QualifiedName componentName);

        /// <summary>
        /// Gets the properties of the component with the given name from source.
        /// </summary>
        Task<ComponentProperties> GetComponentPropertiesFromSourceAsync(string componentName);

        /// <summary>
        /// Notifies that a component reference was opened.
        /// </summary>
        void NotifyComponentReferenceOpened(string componentName, uint componentReference);

        /// <summary>
        /// Notifies that a component reference was closed.
        /// </summary>
        void NotifyComponentReferenceClosed(string componentName, uint componentReference);
    }
}
