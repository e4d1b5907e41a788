using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Written new (319's composition cache exports it for the .gctrl files; no part holds it): the document type of
    /// control definitions, which makes the <see cref="ControlDefinitionDocument"/> of a control definition's envoy.
    /// </summary>
    [ExportDocumentAndFileType(typeof(ControlDefinitionDocument), "{http://www.ni.com/PanelCommon}ControlDefinition", typeof(ControlDefinitionDocumentType), "Control Definition", ".gctrl", UserAddableState.DefaultToUserCreatable)]
    public sealed class ControlDefinitionDocumentType : SourceFileDocumentType
    {
        /// <inheritdoc />
        public override Document CreateDocument(Envoy envoy)
        {
            return new ControlDefinitionDocument { Host = Host };
        }
    }
}
