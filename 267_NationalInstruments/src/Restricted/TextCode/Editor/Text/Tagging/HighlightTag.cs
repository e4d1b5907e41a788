/*
 * Wraps a CodeHighlightTag as a tagging-framework ITag so that taggers can yield it and the
 * highlight adornment manager can read back the colour and the range-edge flags.
 */
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using NationalInstruments.TextCode.Editor.Text.Tagging;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal class HighlightTag : ITag
    {
        readonly CodeHighlightTag _tag;

        public HighlightTag(CodeHighlightTag tag)
        {
            _tag = tag;
        }

        public CodeHighlightTag CodeHighlightTag
        {
            get
            {
                return _tag;
            }
        }
    }
}
