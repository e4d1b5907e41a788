using System.Linq;

// Written new: a component found by its place among the element's components (309's function and type definitions,
// 259's component definitions and exported functions, 295's library entry points keep their icon at index 0 and
// their connector pane at index 1 and read them so).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Element
    {
        /// <summary>
        /// Gets the component at an index when it is of the given type.
        /// </summary>
        /// <typeparam name="T">The type of the component.</typeparam>
        /// <param name="index">The index among the components.</param>
        /// <param name="component">The component, or null when there is none of that type at the index.</param>
        /// <returns>Whether there is a component of that type at the index.</returns>
        public bool TryGetComponent<T>(int index, out T component)
            where T : class
        {
            component = index >= 0 ? Components.ElementAtOrDefault(index) as T : null;
            return component != null;
        }
    }
}
