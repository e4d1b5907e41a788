using System;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.TextCode.Text;
using System.Runtime.CompilerServices;
#if WPFBUILD
using System.Windows;
#else
#endif

namespace NationalInstruments.TextCode.Editor.Text.CodeAssist
{
    /// <summary>
    /// subclass into a platformspecific custom content to get a quick actions info control
    /// </summary>
    public abstract class QuickInfoContext : IQuickInfoContext, INotifyPropertyChanged
    {
        TextOffsetRange _contentRange = TextOffsetRange.Invalid;

        private readonly DocumentRange _selectedRange;
        private readonly int _offset;
        private readonly ITextCodeTokenReader _reader;

        /// <summary>
        /// Initializes an instance of <see cref="QuickInfoContext"/> class
        /// </summary>
        /// <param name="requestedOffset">the requested offset where a quickinfo content will be displayed</param>
        /// <param name="selectedRange">selected range on UI</param>
        /// <param name="reader">Textcode token reader</param>
        protected QuickInfoContext(int requestedOffset, DocumentRange selectedRange, ITextCodeTokenReader reader)
        {
            _reader = reader;
            _offset = requestedOffset;
            _selectedRange = selectedRange;
        }

        /// <inheritdoc/>
        public int RequestedOffset
        {
            get { return _offset; }
        }

        /// <inheritdoc/>
        public DocumentRange SelectedRange
        {
            get { return _selectedRange; }
        }

        /// <inheritdoc/>
        public ITextCodeTokenReader Reader
        {
            get { return _reader; }
        }

        /// <inheritdoc/>

        public TextOffsetRange ContentRange
        {
            get
            {
                if (_contentRange.IsInvalid)
                    _contentRange = GetContentRange();
                
                return _contentRange;
            }
            set
            {
                ///if the value is different from the current range, range needs to be checked for the validity
                if (value != _contentRange)
                {
                    if (!SelectedRange.Snapshot.SnapshotRange.Contains(value.ToQuaneniaRange()))
                        throw new InvalidOperationException("The given range is not within the document");
                    _contentRange = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc/>
        public abstract object Content
        {
            get;
        }

        /// <inheritdoc/>
        protected virtual TextOffsetRange GetContentRangeFromRequestedOffset()
        {
            return GetContentRangeFromRequestedOffsetCore();
        }

        /// <inheritdoc/>
        protected virtual TextOffsetRange GetContentRangeFromSelectedRange()
        {
            return SelectedRange.TextRange;
        }

        /// <inheritdoc/>
        public virtual bool IsEquivalentTo(IQuickInfoContext other)
        {
            if (other == null)
                return false;
            return ContentRange == other.ContentRange;
        }

        /// <inheritdoc/>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Finds the boundary of the token at the requested offset
        /// </summary>
        /// <returns>Token range</returns>
        protected TextOffsetRange GetContentRangeFromRequestedOffsetCore()
        {
            int originalOffset = Reader.Offset;
            int tokenStart = 0, tokenEnd = 0;
            try
            {
                Reader.Offset = RequestedOffset;
                tokenStart = Reader.Token.StartOffset;
                tokenEnd = Reader.Token.EndOffset;
            }
            finally
            {
                Reader.Offset = originalOffset;
            }
            return new TextOffsetRange(tokenStart, tokenEnd);
        }

        /// <summary>
        /// Gets the range of characters that the context has to cover
        /// </summary>
        /// <returns>Range of the context</returns>
        private TextOffsetRange GetContentRange()
        {
            if (!SelectedRange.IsZeroWidth)
            {
                if (SelectedRange.Contains(RequestedOffset))
                {
                    return GetContentRangeFromSelectedRange();
                }
            }
            return GetContentRangeFromRequestedOffset();
        }
    }
}
