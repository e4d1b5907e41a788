using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface implemented by read data node poser classes. 
    /// </summary>
    public interface IReadPoser
    {
        /// <summary>
        /// When a write poser is loaded, and the read poser is not connected, this serializable registry identifier 
        /// reference is used to link the read poser to the write poser. All of the other ports connections are managed
        /// directly by the poser's implementation but that would be problematic to establish proper containership.
        /// </summary>
        IdContainer WritePoserIdentifierFromParse
        {
            // Used only while loading; it links a read poser that has no connection to its write
            // poser by registry identifier.
            get;
        }

        /// <summary>
        /// The IWritePoser implementor that this poser shall use to aquire data.
        /// </summary>
        IWritePoser WritePoser
        {
            // Settable, and mirrors IWritePoser.ReadPoser, so setting one side should keep both
            // sides pointing at each other.
            get;
            set;
        }
    }
}
