using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Event args that capture the start/end of running a content
    /// </summary>
    public class ContentStartedOrStoppedRunningEventArgs : RoutedUIEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>>
        public ContentStartedOrStoppedRunningEventArgs(PlatformVisual source, Content pendingContentIfAny, ContentRunningState contentNewState) : base(DebuggingToolViewModel.ContentStartedOrStoppedRunningEvent, source)
        {
            // The content may be null when no content is pending.
            Content = pendingContentIfAny;
            ContentNewRunningState = contentNewState;
        }

        /// <summary>
        /// The new content which will start running
        /// </summary>
        public Content Content { get; private set; }

        /// <summary>
        /// The new state of the content
        /// </summary>
        public ContentRunningState ContentNewRunningState { get; private set; }
    }
}
