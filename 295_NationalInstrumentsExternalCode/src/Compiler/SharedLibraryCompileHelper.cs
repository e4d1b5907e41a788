/*
 * Stores and reads a SharedLibraryInformation on a DfirRoot as a named sparse attribute. Both
 * extension methods get or create the same token, named from the type's full name, so the value
 * set on a graph is the one later read back from that graph.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.ExternalCode.Compiler
{
    // Represents the information necessary to initialize a shared library during simulation execution.
    // This is stored as a property on a DfirRoot.
    public sealed class SharedLibraryInformation
    {
        /// <summary>
        /// Leaves LibraryPathOrName null and ShouldLibraryBeCopiedOnDeploy false.
        /// </summary>
        public SharedLibraryInformation()
        {
        }

        public SharedLibraryInformation(string libraryPathOrName)
        {
            LibraryPathOrName = libraryPathOrName;
            // Only a rooted path is marked for copying: a path such as "C:\libs\a.dll" gives true,
            // while a bare library name such as "a.dll" gives false.
            ShouldLibraryBeCopiedOnDeploy = Core.IO.LongPath.IsPathRooted(LibraryPathOrName);
        }

        public string LibraryPathOrName { get; }

        public bool ShouldLibraryBeCopiedOnDeploy { get; }
    }
    
    public static class SharedLibraryCompileHelper
    {
        static readonly AttributeDescriptor _tokenName = 
            new AttributeDescriptor(
                typeof(SharedLibraryInformation).ToString(), false);

        public static SharedLibraryInformation GetSharedLibraryInformation(this DfirRoot graph)
        {
            return graph
                .GetOrCreateNamedSparseAttributeToken<SharedLibraryInformation>(_tokenName)
                .GetAttribute(graph);
        }

        public static void SetSharedLibraryInformation(this DfirRoot graph, SharedLibraryInformation attribute)
        {
            graph
                .GetOrCreateNamedSparseAttributeToken<SharedLibraryInformation>(_tokenName)
                .SetAttribute(graph, attribute);
        }
    }
}
