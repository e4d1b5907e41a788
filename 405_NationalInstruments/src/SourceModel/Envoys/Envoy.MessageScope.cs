namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part of this generation declares it): the scope of the messages reported about the envoy's file,
    // which 318's VisualDefinitionDocumentCommands reads for a document's error status.
    public abstract partial class Envoy
    {
        /// <summary>Gets the scope of the messages about the envoy's loaded file (the file itself), or null while it is not loaded.</summary>
        public IMessageGroupScope MessageScope => ReferenceDefinition?.File;
    }
}
