using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This origin container is intended to be used to set a message origin to
    /// the object that acutally raised the message. This is particularly
    /// useful for situations where messages need to be associated with a
    /// different <see cref="Element"/> than the messages get stored on, e.g.,
    /// raising messages on <see cref="Dfir"/> nodes from some non-DFIR
    /// <see cref="Element"/>. This should be applied just before the
    /// <see cref="IMessageCollection.Add(MessageData)"/> is invoked.
    /// </summary>
    /// <seealso cref="IMessageCollection.Add" />
    public class DfirMessageOriginContainer : MessageOriginContainer
    {
        /// <summary>
        /// Pass the DFIR element the message concerns; the message is still stored on its top-level
        /// element, so this container is what ties the two together.
        /// </summary>
        public DfirMessageOriginContainer(DfirElement origin)
        {
            Origin = origin;
        }

        /// <summary>
        /// The <see cref="DfirElement"/> that got the message (instead of the
        /// top-level <see cref="Element"/> that the messages get stored on).
        /// </summary>
        public DfirElement Origin
        {
            // Set once by the constructor; a later change of origin means creating a new
            // container.
            get;
            private set;
        }
    }
}
