using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Reflection;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Provides useful extension methods to help working with <see cref="CompositionContainer"/>
    /// </summary>
    public static class CompositionExtensions
    {
        /// <summary>
        /// Extension method on CompositionContainers to instantiate a new instance of either or a new type in MEF or to simply import the part if it exists.
        /// <para>The container will try to get a registered exported value first; but, if that exported value does not
        /// exist, it will just new up an instance of the type and satisfy the imports of the type</para>
        /// </summary>
        /// <typeparam name="T">The Type of Part to create.  i.e. GroupElementView</typeparam>
        /// <param name="container">The <see cref="CompositionContainer"/> to create the new type instance</param>
        /// <returns>The exported instance of the type, or a new instance with its imports satisfied</returns>
        public static T CreateInstance<T>(this CompositionContainer container) where T : class, new()
        {
            // A composition failure such as a cardinality mismatch comes back as null here, so it
            // falls through to building a fresh instance instead of throwing.
            T instance = GetExportedValueOrDefault<T>(container);
            
            if (instance != null)
            {
                return instance;
            }

            // A fresh instance is not registered with the container, so each call on a missing
            // export yields a different object that the container does not track.
            instance = new T();
            // Imports are satisfied once only; recomposition will not update this instance later.
            container.SatisfyImportsOnce(instance);
            return instance;
        }

        /// <summary>
        /// Extension method on CompositionContainers to get an instance from <see cref="CompositionContainer"/> instance or its parent container instances
        /// </summary>
        /// <typeparam name="T">The Type to import</typeparam>
        /// <param name="container">The starting point</param>
        /// <returns>A registered Export from the <see cref="CompositionContainer"/> instance or its parent container instances</returns>
        public static T GetExportedValueOrDefault<T>(CompositionContainer container) where T : class
        {
            T retVal;
            try
            {
                // MEF throws when more than one export matches, even in the OrDefault variant;
                // that case is treated the same as no export.
                retVal = container.GetExportedValueOrDefault<T>();
            }
            catch (ImportCardinalityMismatchException)
            {
                return null;
            }
            catch (CompositionException)
            {
                // Callers cannot tell "no export" from "ambiguous or failed composition", because
                // both return null.
                return null;
            }
            return retVal;
        }

        /// <summary>
        /// Light weight validation hook that looks up the part creation policy of a type
        /// </summary>
        /// <typeparam name="T">The type to validate</typeparam>
        [Conditional("DEBUG")]
        private static void ValidateNonShared<T>()
        {
            // This runs only in DEBUG builds and reads the attribute without acting on it.
            var attr = Attribute.GetCustomAttribute(typeof(T), typeof(PartCreationPolicyAttribute), true);
        }
    }
}
