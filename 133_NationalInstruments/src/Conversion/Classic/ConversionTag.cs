using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// The conversion tag
    /// </summary>
    public class ConversionTag : ITag
    {
        /// <summary>
        /// Every instance reports this same name.
        /// </summary>
        private const string ConversionTagName = "Conversion";

        /// <summary>
        /// Gets the tag name.
        /// </summary>
        /// <value>
        /// The tag name.
        /// </value>
        public string TagName
        {
            get
            {
                return ConversionTagName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [participates in undo redo].
        /// </summary>
        /// <value>
        /// <c>true</c> if [participates in undo redo]; otherwise, <c>false</c>.
        /// </value>
        public bool ParticipatesInUndoRedo
        {
            get
            {
                // Changes made under this tag are kept out of undo and redo.
                return false;
            }
        }
    }
}
