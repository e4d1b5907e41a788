/*
 * Defines the tag that carries breakpoint highlight data and the composition-exported provider
 * that builds taggers for it. The tag is a plain data holder. It holds colours, whether the piece
 * includes the start and end of its range, its offsets and a key, and the adornment manager reads
 * these when drawing. The provider imports the user settings. For each code document, it finds the
 * breakpoint manager of the document's content element before constructing a
 * BreakpointHighlightTagger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;

using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using System.Windows.Media;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal class BreakpointHighlightTag : ITag
    {
        /// <summary>
        /// Both flags default to true, which describes a highlight held wholly in one piece and
        /// drawn with both side borders.
        /// </summary>
        private bool _containsBegin = true;
        private bool _containsEnd = true;
        public Color BackgroundHighlight { get; set; }
        public Color BorderHighlight { get; set; }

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

        public int TagBeginOffset { get; set; }

        public int TagEndOffset { get; set; }

        public string Key { get; set; }
    }

    [Export(typeof(ICodeDocumentTaggerProvider))]
    internal class BreakpointHighlightTaggerProvider : ICodeDocumentTaggerProvider
    {
        [ImportingConstructor]
        public BreakpointHighlightTaggerProvider(EditorUserSettingsManager userSettings)
        {
            _userSettings = userSettings;
        }
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
        {
            // The as-cast yields null when CreateTagger declines, or when the tagger is not an
            // ITagger<T> for the requested T.
            return CreateTagger<T>(document) as ITagger<T>;
        }

        /// <summary>
        /// Advertises both tag types, so the provider is consulted for classification tags as well
        /// as breakpoint highlight tags.
        /// </summary>
        public IEnumerable<Type> TagTypes
        {
            get
            {
                yield return typeof(IClassificationTag);
                yield return typeof(BreakpointHighlightTag);
            }
        }

        public EditorUserSettingsManager UserSettings { get { return _userSettings; } }
        protected BreakpointHighlightTagger<T> CreateTagger<T>(ICodeDocument document) where T : ITag
        {
            // A document without text-code content, a content element or a breakpoint manager gets
            // no tagger, and null is returned.
            var contentDoc = document.GetTextCodeContentDocument();
            if (contentDoc == null)
                return null;
            var content = contentDoc.Element;
            var manager = NationalInstruments.TextCode.Text.TextCodeBreakpointManager.GetManager((NationalInstruments.SourceModel.Content)content);
            if (content == null || manager == null)
                return null;

            return new BreakpointHighlightTagger<T>(document, manager, UserSettings, content);
        }

        private readonly EditorUserSettingsManager _userSettings;
    }
}
