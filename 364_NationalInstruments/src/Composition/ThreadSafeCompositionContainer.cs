using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// A thread-safe wrapper around <see cref="CompositionContainer"/>.
    /// All methods are thread-safe except for Dispose.
    /// </summary>
    public class ThreadSafeCompositionContainer : CompositionContainer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSafeCompositionContainer"/> class.
        /// </summary>
        public ThreadSafeCompositionContainer()
            : base(null, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSafeCompositionContainer"/> class with a default parent.
        /// </summary>
        /// <param name="providers">A list of <see cref="ExportProvider"/> objects to use to satisfy imports that cannot be satisfied
        /// by the <see cref="CompositionContainer"/> itself.</param>
        public ThreadSafeCompositionContainer(params ExportProvider[] providers)
            : base(null, true, providers)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSafeCompositionContainer"/> class with the specified exports or discoverable parts.
        /// </summary>
        /// <param name="catalog">
        /// A <see cref="ComposablePartCatalog"/> containing either a collection of discoverable parts or a collection of exported objects
        /// to include in the composition.
        /// </param>
        /// <param name="providers">A list of <see cref="ExportProvider"/> objects to use to satisfy imports that cannot be satisfied
        /// by the <see cref="CompositionContainer"/> itself.</param>
        public ThreadSafeCompositionContainer(ComposablePartCatalog catalog, params ExportProvider[] providers)
            : base(catalog, true, providers)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSafeCompositionContainer"/> class with a default parent
        /// and specified <see cref="CompositionOptions"/>.
        /// </summary>
        /// <param name="compositionOptions">CompositionOptions to customize behaviors of the CompositionContainer.</param>
        /// <param name="providers">A list of <see cref="ExportProvider"/> objects to use to satisfy imports that cannot be satisfied
        /// by the <see cref="CompositionContainer"/> itself.</param>
        public ThreadSafeCompositionContainer(CompositionOptions compositionOptions, params ExportProvider[] providers)
            : base(compositionOptions | CompositionOptions.IsThreadSafe, providers)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSafeCompositionContainer"/> class with the specified exports or discoverable
        /// parts and specified <see cref="CompositionOptions"/>.
        /// </summary>
        /// <param name="catalog">
        /// A <see cref="ComposablePartCatalog"/> containing either a collection of discoverable parts or a collection of exported objects
        /// to include in the composition.
        /// </param>
        /// <param name="compositionOptions">CompositionOptions to customize behaviors of the CompositionContainer.</param>
        /// <param name="providers">A list of <see cref="ExportProvider"/> objects to use to satisfy imports that cannot be satisfied
        /// by the <see cref="CompositionContainer"/> itself.</param>
        public ThreadSafeCompositionContainer(ComposablePartCatalog catalog, CompositionOptions compositionOptions, params ExportProvider[] providers)
            : base(catalog, compositionOptions | CompositionOptions.IsThreadSafe, providers)
        {
        }
    }
}
