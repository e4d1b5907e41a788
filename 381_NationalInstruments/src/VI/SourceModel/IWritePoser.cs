using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface implemented by write data node poser classes. 
    /// </summary>
    public interface IWritePoser
    {        
        /// <summary>
        /// Read or write poser nodes that need to dynamically relink to new source model elements, such as when they are
        /// in a set or a while loop shift register, implement the associated read or write poser interface. This 
        /// relationship is preserved through the reference preservation system.
        /// </summary>
        IReadPoser ReadPoser
        {
            // Settable, and mirrors IReadPoser.WritePoser; kept through reference preservation so
            // a relinked poser still finds its partner.
            get;
            set;
        }
    }
}
