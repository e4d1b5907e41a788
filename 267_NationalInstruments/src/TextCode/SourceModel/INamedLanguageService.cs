namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>Describes a language for TextCode.</summary>
    public interface INamedLanguageService
    {
        /// <summary>
        /// Gets a string specifying what the implementing language service is relating
        /// to.  For example, if this language service is used to manipulate LabVIEW code, then the language identifier would
        /// be "LabVIEW.LabVIEWCode.v1". see <see cref="LanguageServices.LabVIEWCodeLanguageId"/>.  If you implement a lexer, parser or 
        /// any of the TextCode language services, then they need to return the corresponding
        /// language identifier based on what the service is being used for.
        /// </summary>        
        string LanguageIdentifier { get; }
    }
}
