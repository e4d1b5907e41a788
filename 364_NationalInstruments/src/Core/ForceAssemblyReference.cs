using System;
using System.Buffers;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains a static method <see cref="ForceReferences(Action{Type})"/> to ensure that certain assemblies are referenced and loaded.
    /// </summary>
    /// <remarks>
    /// When importing NuGet packages into SubVIs built into shared libraries, the types in those referenced NuGet packages may
    /// not be loaded yet. <see cref="ForceReferences(Action{Type})"/> forces the NuGet packages to be loaded.
    /// </remarks>
    public static class ForceAssemblyReference
    {
        /// <summary>
        /// Forces the NuGet packages referenced by <see cref="NationalInstruments.Core.CoreProject"/> to be loaded.
        /// </summary>
        /// <param name="action">The method to invoke for each type that forces the assembly to be loaded.</param>
        public static void ForceReferences(Action<Type> action)
        {
            // Each typeof names a type from a separate package assembly (immutable collections,
            // Unsafe, array pooling), so passing it to the action makes that assembly load.
            action.Invoke(typeof(ImmutableDictionary));
            action.Invoke(typeof(Unsafe));
            action.Invoke(typeof(ArrayPool<int>));
        }
    }
}
