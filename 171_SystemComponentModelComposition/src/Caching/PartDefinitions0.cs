/*
 * Supplies the two parameterless part factories whose pointers CachingStub0.GetCatalogIndex lists.
 * Each builds metadata holding only its PartType number. It passes IntPtr.Zero so the part gets no
 * import factory, and it passes a pointer to its own export method in ExportsDefinitions0.
 */
namespace System.ComponentModel.Composition.Caching
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Diagnostics;
    using System.ComponentModel.Composition.Primitives;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Usage", "CA2243:AttributeStringLiteralsShouldParseCorrectly", Justification = "Generated types don't apply")]
    public static class PartDefinitions0
    {
        /// <summary>
        /// The pointer is cast to the exact signature that CreatePartDefinition later calls
        /// through, with one part argument and an ExportDefinition sequence as the result.
        /// </summary>
        public static unsafe ComposablePartDefinition SystemSkinProviderPart()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.Create(
                    "PartType",
                    (object)33554437),
                IntPtr.Zero,
                (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.SystemSkinProviderExports);
        }

        /// <summary>
        /// Identical to SystemSkinProviderPart except for the PartType number and the export method
        /// it points to.
        /// </summary>
        public static unsafe ComposablePartDefinition IdeSkinProviderPart()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.Create(
                    "PartType",
                    (object)33554438),
                IntPtr.Zero,
                (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.IdeSkinProviderExports);
        }
    }
}
