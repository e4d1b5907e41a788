using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
#if WPFBUILD
using System.Windows;
#else
#endif

namespace NationalInstruments.TextCode.Editor.Text.CodeAssist
{
    /// <summary>
    /// Shows debug values for an entity being debugged
    /// </summary>

    public class DebugInfoContext : QuickInfoContext
    {
        private readonly TextCodeDebugger _debugger;
        private readonly ITextCodeElement _element;
        private PlatformVisual _debugInfoControl;

        /// <summary>
        /// Initializes an instance of <see cref="DebugInfoContext"/> class
        /// </summary>
        /// <param name="debugger">Textcode debugger instance</param>
        /// <param name="requestedOffset">the requested offset where a debug info will be displayed</param>
        /// <param name="selectedRange">selected range on UI</param>
        /// <param name="reader">Textcode token reader</param>
        public DebugInfoContext(TextCodeDebugger debugger, int requestedOffset, DocumentRange selectedRange, ITextCodeTokenReader reader)
            : base(requestedOffset, selectedRange, reader)
        {
            _debugger = debugger;
            var textCodeContentDocument = selectedRange.Snapshot.Document.GetTextCodeContentDocument();
            if (textCodeContentDocument != null)
                _element = textCodeContentDocument.Element as ITextCodeElement;
        }

        /// <summary>
        /// Gets the debugger that provided this context
        /// </summary>
        public TextCodeDebugger Debugger
        {
            get
            {
                return _debugger;
            }
        }
        /// <summary>
        /// Gets the element for this context
        /// </summary>
        public ITextCodeElement Element
        {
            get { return _element; }
        }

        
        /// <inheritdoc/>
        public override object Content
        {
            get
            {
                if (_debugInfoControl == PlatformVisual.NullVisual)
                {
                    var viewModel = new DebugInfoViewModel(this);

                    //if debug value has not been computed and still needs to get content
                    if (String.IsNullOrEmpty(viewModel.DebugValue))
                    {
                        //if the range is zero width, and we are not on an actual path element, we don't need 
                        //to show debug value context
                        if (!SelectedRange.IsZeroWidth)
                        {
                            var requestedPathRange = GetContentRangeFromRequestedOffset();
                            if (!requestedPathRange.IsInvalid)
                            {
                                ContentRange = GetContentRangeFromRequestedOffsetCore();
                            }
                        }
                    }
                    if (!String.IsNullOrEmpty(viewModel.DebugValue))
                        _debugInfoControl = new DebugInfoControl(viewModel);
                }
                return _debugInfoControl.AsPlatformSpecificView;
            }
        }

        public override bool IsEquivalentTo(IQuickInfoContext other)
        {
            if (other == null)
                return false;
            var otherContext = other as DebugInfoContext;
            if (otherContext == null || otherContext.Element != Element)
                return false;
            if (ContentRange == other.ContentRange) return true;

            if (!SelectedRange.IsZeroWidth)
            {
                if (SelectedRange.Contains(RequestedOffset) && GetContentRangeFromSelectedRange() == other.ContentRange)
                    return true;
            }
            return GetContentRangeFromRequestedOffset() == other.ContentRange;
        }
    }
}
