using NationalInstruments.TextCode.Text;
using NationalInstruments.Restricted.TextCode.Editor.Text.Tagging;
using System.Windows.Media;

namespace NationalInstruments.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Describes a highlighted range of text and the color used to highlight it
    /// </summary>
    public class CodeHighlightTag
    {

        /// <summary>
        /// Both flags start true, so a new tag counts as fully inside the viewing range until a
        /// caller clears either one.
        /// </summary>
        private bool _containsBegin = true;
        private bool _containsEnd = true;
        /// <summary>
        /// Create an instance of <see cref="CodeHighlightTag"/>
        /// </summary>
        public CodeHighlightTag()
        {
            // Each tag creates its own HighlightTag with a back-reference to itself, and the
            // private setter keeps that pairing fixed for the tag's lifetime.
            InternalTag = new HighlightTag(this);
        }

        /// <summary>
        /// Gets or sets the highlight color of this tag.
        /// </summary>
        public Color Highlight
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the tag begin has been captured by the viewing range
        /// </summary>
        public bool ContainsRangeBegin
        {
            get
            {
                return _containsBegin;
            }
            set
            {
                _containsBegin = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the tag end has been captured by the viewing range
        /// </summary>
        public bool ContainsRangeEnd
        {
            get
            {
                return _containsEnd;
            }
            set
            {
                _containsEnd = value;
            }
        }

        /// <summary>
        /// These are plain integers, so nothing here moves them when the text changes.
        /// </summary>
        public int TagBeginOffset
        {
            get;
            set;
        }

        public int TagEndOffset
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the key that identifies this tag
        /// </summary>
        public string Key
        {
            get;
            set;
        }

        internal HighlightTag InternalTag
        {
            get;
            private set;
        }
    }
}
