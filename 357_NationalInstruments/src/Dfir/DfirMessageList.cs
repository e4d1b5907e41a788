using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A collection of messages.
    /// </summary>
    public class DfirMessageList : List<DfirMessage>, IAttributeCopier<DfirMessageList>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DfirMessageList"/>
        /// that contains elements copied from an existing message list.
        /// </summary>
        /// <param name="messages">existing message list to copy attributes from</param>
        public DfirMessageList(IEnumerable<DfirMessage> messages) : base(messages)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DfirMessageList"/>.
        /// </summary>
        public DfirMessageList()
        {
        }

        /// <summary>
        /// get an instance of string type showing
        /// current message list.
        /// </summary>
        /// <returns>A string that represents the current message list</returns>
        public override string ToString()
        {
            // Output is the descriptors in brackets, comma separated: two messages give "[a,b]"
            // and an empty list gives "[]".
            bool isFirst = true;
            StringBuilder builder = new StringBuilder("[");
            
            foreach (DfirMessage message in this)
            {
                if (!isFirst)
                {
                    builder.Append(',');
                }

                builder.Append(message.Descriptor);
                // Cleared after the first element so every later descriptor gets a leading comma
                // and the list never ends with one.
                isFirst = false;

            }

            builder.Append(']');
            return builder.ToString();
        }

        /// <summary>
        /// Copy source's attributes to the destination
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="copyInfo"></param>
        public void CopyAttributeFieldsTo(DfirMessageList destination, NodeCopyInfo copyInfo)
        {
            // Appends without clearing, so entries already in the destination are kept and
            // repeated copies add duplicates.
            destination.AddRange(this);
        }
    }
}
