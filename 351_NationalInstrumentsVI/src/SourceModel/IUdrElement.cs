using NationalInstruments.Shell;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface implemented by all UDR commands and nodes in order to provide their CLI ID.  This typically
    /// has to match their project item's identifier as well.
    /// </summary>
    public interface IUdrElement
    {
        /// <summary>
        /// The CLI identifier for this UDR element.  Defaults to null.  Most non-custom elements will
        /// populate this with an ordinary identifier kind of string.  e.g. MyProp1Read, TestStepCreate, etc.
        /// This would eventually be passed to the compiler somehow.
        /// </summary>
        string UdrIdentifier { get; set; }
    }
}
