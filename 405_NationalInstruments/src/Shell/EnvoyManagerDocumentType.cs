using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part of this generation): the document type of files that keep an envoy manager of their
// own (components, libraries, type definitions, shared resource collections), from its derived types in 259, 295, 309
// and 341: the file type's add-new, add-for-file and add-for-stream over its envoy manager, and the document the
// derived type makes for an envoy.
namespace NationalInstruments.Shell
{
    /// <summary>
    /// The document and file type of a file that holds an envoy manager: the derived type makes the document of an envoy.
    /// </summary>
    public abstract class EnvoyManagerDocumentType : EnvoyManagerFileType, IDocumentType
    {
        /// <summary>Gets or sets the composition host the document type was exported from.</summary>
        [Import(AllowDefault = true)]
        public ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public Document CreateDocument(Envoy envoy)
        {
            return CreateDocumentCore(envoy);
        }

        /// <inheritdoc />
        public virtual Envoy SelectAlternateEnvoyForDocument(Envoy envoy) => envoy;

        /// <summary>
        /// Makes the document an envoy of this type is edited in; by default none (a type whose envoys open no document of
        /// their own, as 309's class type definitions).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The document, or null.</returns>
        protected virtual Document CreateDocumentCore(Envoy envoy)
        {
            return null;
        }
    }
}
