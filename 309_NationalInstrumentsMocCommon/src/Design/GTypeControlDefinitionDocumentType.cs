using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Metadata associated with Cluster Control Definition Documents.
    /// </summary>
    /// <seealso cref="NationalInstruments.Shell.IDocumentType" />
    public sealed class GTypeControlDefinitionDocumentType : IDocumentType
    {
        /// <summary>
        /// Creates a new document of Control Definitions Document type.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>
        /// Initialized document.
        /// </returns>
        public Document CreateDocument(Envoy envoy)
        {
            // Documents of this type are never created here; always throws NotSupportedException.
            throw new NotSupportedException("Control Definitions cannot create their own documents");
        }

        /// <summary>
        /// Selects an alternate envoy for the document based on the alternate document type id.
        /// This is used by documents that share a single model hierarchy but want to present
        /// different views of that model.
        /// </summary>
        /// <param name="envoy">Envoy to be used for this Document.</param>
        /// <returns>The alternate envoy for the document</returns>
        public Envoy SelectAlternateEnvoyForDocument(Envoy envoy)
        {
            // The assert only logs; if the definition is not a GTypeControlDefinition, the cast
            // below throws InvalidCastException.
            NationalInstruments.Core.Log.Assert(13107286, envoy.ReferenceDefinition is GTypeControlDefinition, "The given envoy's definition must be loaded and must be a control definition");

            // Opens the referencing envoy of the owning type definition, so the control definition
            // is shown inside its type document.
            return ((GTypeControlDefinition)envoy.ReferenceDefinition).TypeDefinition.ElementServices.ReferencingEnvoy;
        }
    }
}
