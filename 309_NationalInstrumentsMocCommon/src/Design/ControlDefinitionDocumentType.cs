using System;

using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Document type for control definitions, used to open files of type "Control Definitions".
    /// In addition to these, control definitions can also be members of Type Definitions;
    /// the type definition opens the control definition instead.
    /// </summary>
    public sealed class ControlDefinitionDocumentType : IDocumentType
    {
        #region IDocumentType Support

        /// <inheritdoc />
        public Document CreateDocument(Envoy envoy)
        {
            // Always throws; control definition documents are opened only through their owning
            // type definition, as returned by SelectAlternateEnvoyForDocument.
            throw new NotSupportedException("Control Definitions cannot create their own documents");
        }

        /// <inheritdoc />
        public Envoy SelectAlternateEnvoyForDocument(Envoy envoy)
        {
            // Checks that the envoy is loaded and refers to a control definition; the casts below
            // rely on that.
            Log.Assert(
                13107286u,
                envoy.ReferenceDefinition is ControlDefinition,
                "The given envoy's definition must be loaded and must be a control definition");

            // Redirects opening to the envoy of the type definition that owns this control
            // definition.
            return ((Element)((ControlDefinition)envoy.ReferenceDefinition).TypeDefinition).ElementServices.ReferencingEnvoy;
        }
        #endregion
    }// class
}
