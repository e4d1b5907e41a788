using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Event arguments for the breakpoint hit event
    /// </summary>
    public class BreakpointHitEventArgs : RoutedUIEventArgs
    {
        private readonly Content _pausedOn;

        public BreakpointHitEventArgs(PlatformVisual source, Content pausedOn)
            : this(source, pausedOn, null)
        { }

        /// <summary>
        /// When state is given, it is attached as a service on the event arguments; a null state
        /// attaches nothing, so the two-argument constructor adds no service.
        /// </summary>
        public BreakpointHitEventArgs(PlatformVisual source, Content pausedOn, object state)
            : base(DebuggingToolViewModel.BreakpointHitEvent, source)
        {
            // The paused-on element is stored once and only exposed through a getter, so it cannot
            // change after the event is raised.
            _pausedOn = pausedOn;
            if (state != null)
                AttachService(state);
        }

        /// <summary>
        /// Element that the breakpoint is paused on
        /// </summary>
        public Content PausedOn
        {
            get
            {
                return _pausedOn;
            }
        }
    }
}
