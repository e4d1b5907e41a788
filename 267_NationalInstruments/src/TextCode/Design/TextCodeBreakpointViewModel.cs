using NationalInstruments.MocCommon.Design;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    // Written new (declared in no part): the view model of a text code breakpoint in the debugging lists, which 267's view
    // model provider makes and 223's C breakpoint view model derives from (as 351's VI breakpoint view model does from 309's).

    /// <summary>View model for <see cref="TextCodeBreakpoint"/>.</summary>
    public class TextCodeBreakpointViewModel : BreakpointViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="TextCodeBreakpointViewModel"/> class.</summary>
        /// <param name="breakpoint">The breakpoint.</param>
        public TextCodeBreakpointViewModel(TextCodeBreakpoint breakpoint)
            : base(breakpoint)
        {
        }

        /// <summary>Gets the breakpoint this view model shows.</summary>
        public TextCodeBreakpoint Breakpoint => (TextCodeBreakpoint)Element;
    }
}
